 /*
  * Opens or closes a door, and an optional second leaf, when the TouchGUI open button is pressed
  * while the player is inside the trigger, playing a sound each time. Every frame the leaves ease
  * toward their target rotation, and bolOpenDoor follows open. Other scripts may also set open and
  * PressButtonEnemy.
  */
 using UnityEngine;

[System.Serializable]
public class Open_Door : MonoBehaviour {
	
	public GameObject InsideIcon;
	public AudioClip SoundOpenDoor;
	public AudioClip SoundCloseDoor;
	
	public int smooth = 2;
	public int DoorOpenAngle = 90;
	public Transform OpenObject;
	public Transform OpenObject2;
	public bool open;
	
	private bool PressButton;
	public bool PressButtonEnemy;
	
	private bool enter;
	
	private Vector3 defaultRot;
	private Vector3 openRot;
	
	private Vector3 defaultRot2;
	private Vector3 openRot2;
	
	public GameObject OpenObj;
	
	public GameObject aPlayer;
	
	public bool bolOpenDoor;
	
	public bool notOpenZone;

	void Start () 
	{
		defaultRot = OpenObject.eulerAngles;
		// Only the Y angle is replaced, so with DoorOpenAngle 90 and a start rotation of (0, 10,
		// 0) the open target is (0, 90, 0). This is an absolute yaw, not an offset.
		openRot    = new Vector3(defaultRot.x, DoorOpenAngle, defaultRot.z);
		
		if(OpenObject2 != null)
		{
			defaultRot2 = OpenObject2.eulerAngles;
			openRot2    = new Vector3(defaultRot2.x, DoorOpenAngle, defaultRot2.z);
		}
	}

	void Update () 
	{
		if(aPlayer.GetComponent<TouchGUI>().OpenZone == true && enter == true)
		InsideIcon.SetActive(false);
		
		if(aPlayer.GetComponent<TouchGUI>().OpenZone == false && enter == true)
		InsideIcon.SetActive(true);
		
		PressButton = aPlayer.GetComponent<TouchGUI>().PressButtonOpenDoor;
		
		if(PressButton == true && enter == true && aPlayer.GetComponent<TouchGUI>().OpenZone == false)
		{
			aPlayer.GetComponent<TouchGUI>().OpenDoorZone = true;
			
			if(open)
			{
				GetComponent<AudioSource>().PlayOneShot(SoundCloseDoor);
				open = false;
			}
			else
			{
				GetComponent<AudioSource>().PlayOneShot(SoundOpenDoor);
				open = true;
			}
			// Clearing the flag uses up the press, so one press toggles the door once instead of
			// every frame.
			aPlayer.GetComponent<TouchGUI>().PressButtonOpenDoor = false;
		}
		
		if(open) 
		{
			if(PressButtonEnemy)
			{
				GetComponent<AudioSource>().PlayOneShot(SoundOpenDoor);
				PressButtonEnemy = false;
			}
			bolOpenDoor = true;
			// Each frame the leaf moves a share of the remaining angle, for example 2 × 0.02 = 4%
			// at 50 fps, so the door eases in instead of snapping.
			OpenObject.eulerAngles = Vector3.Slerp(OpenObject.eulerAngles, openRot, Time.deltaTime * smooth);
			if(OpenObject2 != null)
			OpenObject2.eulerAngles = Vector3.Slerp(OpenObject2.eulerAngles, openRot2, Time.deltaTime * smooth);
		}
		else 
		{
			bolOpenDoor = false;
			OpenObject.eulerAngles = Vector3.Slerp(OpenObject.eulerAngles, defaultRot, Time.deltaTime * smooth);
			if(OpenObject2 != null)
			OpenObject2.eulerAngles = Vector3.Slerp(OpenObject2.eulerAngles, defaultRot2, Time.deltaTime * smooth);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Mirage")
		{
			enter = true;
			InsideIcon.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name == "Mirage")
		{
			enter = false;
			aPlayer.GetComponent<TouchGUI>().OpenDoorZone = false;
			InsideIcon.SetActive(false);
		}
	}
}
