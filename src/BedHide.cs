/*
 * Lets the player hide under a bed. While the object named Mirage is inside this trigger, a hide
 * press reported by TouchGUI makes Update flip status and start MoveTT, which carries the player
 * through point1, point2 and point3 using MoveObject. MovePlayer is shared between Update and the
 * coroutines, and it blocks a second toggle until a move finishes.
 */
using UnityEngine;
using System.Collections;

public class BedHide : MonoBehaviour {
	public GameObject HandButton;
	public AudioClip HideUpAudio;
	public AudioClip HideDownAudio;
	public bool EnterZone;
	
	/// <summary>
	/// 1 while the player is hidden under the bed, 0 while out of it; each accepted press flips it.
	/// </summary>
	public int status;
	public GameObject aPlayer;
	public GameObject MovFoot;
	
	public bool PressButton;
	public bool HandPressButton;
	
	public string PlayerInside;
	public GameObject InsideIcon;
	private float TimerHideBed;
	private Transform PosIni;
	private float height;
	public float PosY = 2;
	
	public GameObject point1; 
	public GameObject point2;
	public GameObject point3;
	private Color NormalColor;
	public float TimeMove = 1;
	private bool MovePlayer;
	
	public GameObject LeftControl;
	
	public void Start (){
	    PosIni = aPlayer.transform;
	}
	
	public void  Update (){
	    // The press flag lives on TouchGUI. MoveObject writes it back to false, so each press is
	    // used up once a move starts.
	    HandPressButton = aPlayer.GetComponent<TouchGUI>().PressButtonHideBed;
	    
	    if (HandPressButton) 
		{
	        var posx = MovFoot.GetComponent<FootStep>().posx;
	        var posy = MovFoot.GetComponent<FootStep>().posy;
	        
	        // A first press counts only while the footstep input is zero on both axes. PressButton
	        // then stays set until OnTriggerExit, so later presses in the zone skip this check.
	        if (EnterZone && !MovePlayer && posx == 0 && posy == 0) {
	        
	            HandButton.SetActive(false);
	            PressButton = true;
				
	        } 
			if (PressButton && !MovePlayer)
				if (status == 1) {
	            
					// StartCoroutine runs MoveTT at once up to its first yield, and MoveObject
					// sets MovePlayer before that yield. So the very next frame already sees a
					// move in progress.
					StartCoroutine(MoveTT(true));
					GetComponent<AudioSource>().PlayOneShot(HideUpAudio); 
					status = 0;
					aPlayer.GetComponent<TouchGUI>().StatusArea = "";
	        } 
				else {              
					GetComponent<AudioSource>().PlayOneShot(HideDownAudio); 
					aPlayer.GetComponent<TouchGUI>().StatusArea = "hiddenBed";
					status = 1;
               		StartCoroutine(MoveTT(false));
             
			}
		}
	}
	
	/// <summary>
	/// Only a collider named Mirage counts; entering hands this bed to TouchGUI so its hide button
	/// can target it.
	/// </summary>
	public void  OnTriggerEnter ( Collider other  ){
	    if (other.gameObject.name == "Mirage") {
	        EnterZone = true;
	        PlayerInside = other.gameObject.name;
	        aPlayer.GetComponent<TouchGUI>().HidenBeb = gameObject;
	        aPlayer.GetComponent<TouchGUI>().HideBedZone = true;
	        InsideIcon.SetActive(true);
	        
	    }
	}
	
	public void  OnTriggerExit ( Collider other  ){
	    if (other.gameObject.name == "Mirage") {
	        EnterZone = false;
	        aPlayer.GetComponent<TouchGUI>().HidenBeb = null;
	        aPlayer.GetComponent<TouchGUI>().HideBedZone = false;                   
	        InsideIcon.SetActive(false);
	        
	        PressButton = false;
			
		}
	}
	
	public IEnumerator MoveTT ( bool Value  ){
	
		Vector3 pointA = point1.transform.position;
		Vector3 pointB = point2.transform.position;
		Vector3 pointC = point3.transform.position;
		
		
		// true climbs out (point3 to point2 to point1) and false hides (point1 to point2 to
		// point3). The CharacterController center is raised to PosY for the legs, and the hide
		// path leaves it raised.
		if (Value == true) 
			{
		            var _centerCharacterController = aPlayer.GetComponent<CharacterController>().center;
		            _centerCharacterController.y = PosY;
		            aPlayer.GetComponent<CharacterController>().center = _centerCharacterController;
			
				yield return StartCoroutine(MoveObject(aPlayer.transform, pointC,pointB, TimeMove));
				
		            var _centerCharacterController1 = aPlayer.GetComponent<CharacterController>().center;
		            _centerCharacterController1.y = 0;
		            aPlayer.GetComponent<CharacterController>().center = _centerCharacterController1;
					yield return StartCoroutine(MoveObject(aPlayer.transform, pointB, pointA, TimeMove));
					LeftControl.SetActive(true);
					MovePlayer = false;
		} else 
			{
		            LeftControl.SetActive(false);
		            var _centerCharacterController = aPlayer.GetComponent<CharacterController>().center;
		            _centerCharacterController.y = PosY;
		            aPlayer.GetComponent<CharacterController>().center = _centerCharacterController;
					yield return StartCoroutine(MoveObject(aPlayer.transform, pointA, pointB, TimeMove));
					yield return StartCoroutine(MoveObject(aPlayer.transform, pointB, pointC, TimeMove));
					MovePlayer = false;
					
			}
	}
	public IEnumerator MoveObject ( Transform thisTransform , Vector3 startPos , Vector3 endPos , float time  ){
	    float i= 0.0f;
	    // Progress grows by deltaTime / time each frame, so time 1 at 60 fps takes about 60
	    // frames. On the last step i can pass 1, but Vector3.Lerp clamps it, so the move ends
	    // exactly on endPos.
	    float rate= 1.0f/time;
	    while (i < 1.0) {
	        i += Time.deltaTime * rate;
	        thisTransform.position = Vector3.Lerp(startPos, endPos, i);
	        MovePlayer = true;
	        
	        HandButton.SetActive(true);
	        HandPressButton = false;
	        aPlayer.GetComponent<TouchGUI>().PressButtonHideBed = HandPressButton;
	        
	        yield return null;
	    }
	}
}
