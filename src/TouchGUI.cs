/*
 * Switches the background music between a normal clip and a chase clip, depending on whether any
 * of five ENEMY_2 enemies is following. It also serves as the target of two UI buttons. The action
 * button turns zone flags, which other scripts set each frame, into press flags that those scripts
 * use up. The detector button toggles the Detector and its two animators, and trigger tags map the
 * player to a numbered area.
 */
using UnityEngine;

[System.Serializable]
public class TouchGUI : MonoBehaviour {
	
	public GameObject mCamera;
	public Animator _DetectorAnim;
	public Animator _DetectorAnim2;
	public GameObject _Detector;
	public bool Dead;
	public GameObject HidenBeb;
	public string StatusArea;
	public string Zone;
	public int ZoneTrigger;
	public bool PressButtonOpenDoor;
	public bool PressButtonHideBed;
	public bool PressButtonSingCollect;
	public bool OpenDoorZone;
	public bool OpenZone;
	public bool HideBedZone;
	public bool SingZone;	
	public GameObject Icon_Hand;
	public GameObject MovFoot;	
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public bool Follow;
	public bool tmpFollow;
	public AudioClip NormalAudio;
	public AudioClip FollowAudio;
    public UltimateJoystickJAVA moveTouchPad;
    public UltimateJoystickJAVA rotateTouchPad;
    private Color NormalColor;
	
	void Start()
    {	GetComponent<AudioSource>().clip= NormalAudio;
		GetComponent<AudioSource>().Play();
	}
	void Update()
    {
	    if(Enemy1.GetComponent<ENEMY_2>().EnemyFollow ||
		   Enemy2.GetComponent<ENEMY_2>().EnemyFollow ||
		   Enemy3.GetComponent<ENEMY_2>().EnemyFollow ||
		   Enemy4.GetComponent<ENEMY_2>().EnemyFollow ||
		   Enemy5.GetComponent<ENEMY_2>().EnemyFollow)
		{ Follow=true;}
		else { Follow=false;}
		
		// The value is compared with last frame's, so the clip restarts only when the chase state
		// changes. Calling Play every frame would restart the audio from its start every frame.
		if(Follow!=tmpFollow)
		{
			if(Follow==true) GetComponent<AudioSource>().clip=FollowAudio;
			else GetComponent<AudioSource>().clip=NormalAudio;
			GetComponent<AudioSource>().Play();
		}
		tmpFollow=Follow;
	}
	
	public void _PressButton() {
        moveTouchPad.ResetUltimateJoystick();
        rotateTouchPad.ResetUltimateJoystick();
        // Each press flag becomes true only if its zone flag is true at the moment of the press.
        // SingCollected clears PressButtonSingCollect once it acts on it.
        if (HideBedZone==true) PressButtonHideBed=true;
					else  PressButtonHideBed=false;
		if (SingZone==true) PressButtonSingCollect =true;
					else PressButtonSingCollect =false;
		if (Icon_Hand.activeSelf && OpenZone==false) PressButtonOpenDoor=true;
		     else PressButtonOpenDoor=false;
	}
	
	public void mDetector(){ 
        moveTouchPad.ResetUltimateJoystick();
        rotateTouchPad.ResetUltimateJoystick();
		// Each call flips vDetector. Both animators go to state 1 when it is switched off and to
		// state 2 when it is switched on.
		if(_Detector.GetComponent<Detector>().vDetector)
		{
		_DetectorAnim.SetInteger("AnimDetector",1);
		_DetectorAnim2.SetInteger("EnDetector",1);
		_Detector.GetComponent<Detector>().vDetector=false;
		}
		else { 
		_DetectorAnim.SetInteger("AnimDetector",2);
		_DetectorAnim2.SetInteger("EnDetector",2);
		_Detector.GetComponent<Detector>().vDetector=true; }
	}
	
    /// <summary>
    /// Tags map to 1 for Basement, 2 for Floor1, 3 for Floor2 and 4 for Stair. Other tags leave
    /// ZoneTrigger at its last value, and the field is rewritten every physics step while the
    /// player is inside.
    /// </summary>
    void OnTriggerStay(Collider other) {
        switch (other.gameObject.tag) {
        case "Basement":
          ZoneTrigger=1;
          break;
        case "Floor1":
          ZoneTrigger=2;
          break;
        case "Floor2":
          ZoneTrigger=3;
          break;
        case "Stair":
          ZoneTrigger=4;
          break;
      }
    }	
	
}
