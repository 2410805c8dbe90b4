using UnityEngine;

/// <summary>
/// Shows a ghost image and loops an alarm while an enemy or a "Sing_Trigger" object is inside the
/// trigger.
/// </summary>
public class Detector : MonoBehaviour {
	public GameObject ScreenDetector;
	public Texture ScreenDetectorGhost;
	public Texture ScreenDetectorNotGhost;
	public AudioClip SoundDetect;
	public bool ClearSing;
	private bool Sings;
	
	private bool EnemyGreen;
	private bool EnemyRed;
	private bool EnemyBlue;
	private bool EnemyYellow;
    
    public bool vDetector = true;
	
	public void Start () {
	}
	
	public void Update () {
		// ClearSing is a one-frame request; it resets the screen and sound, then clears itself.
		if (ClearSing) {
			ScreenDetector.GetComponent<Renderer>().material.mainTexture = ScreenDetectorNotGhost;
			GetComponent<AudioSource>().Stop();
			Sings = false;
			ClearSing = false;	
		}
	}
	
	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "EnemyRed" || other.gameObject.tag == "EnemyGreen"|| other.gameObject.tag == "EnemyBlue"|| other.gameObject.tag == "EnemyYellow" || other.gameObject.name == "Sing_Trigger"){
			ScreenDetector.GetComponent<Renderer>().material.mainTexture = ScreenDetectorGhost;
			// With vDetector off, the screen still changes but no sound plays.
			if (vDetector) {
				GetComponent<AudioSource>().clip = SoundDetect;
				GetComponent<AudioSource>().loop = true;
				GetComponent<AudioSource>().Play();
			}
		}
    }
 
	public void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "EnemyRed" || other.gameObject.tag == "EnemyGreen" || other.gameObject.tag == "EnemyBlue" || other.gameObject.tag == "EnemyYellow" || other.gameObject.name == "Sing_Trigger"){
			ScreenDetector.GetComponent<Renderer>().material.mainTexture = ScreenDetectorNotGhost;
			GetComponent<AudioSource>().Stop();
			ClearSing = true;
		} else {
			ScreenDetector.GetComponent<Renderer>().material.mainTexture = ScreenDetectorNotGhost;
			GetComponent<AudioSource>().Stop();
			ClearSing = true;
		}
	}
}
