/*
 * Lights a detector screen and plays a looping alarm while any enemy-tagged object, or the object
 * named Sing_Trigger, is inside its trigger. Targets counts those overlaps so the screen clears
 * only when the last one leaves. Update carries out the ClearSing reset request.
 */
using UnityEngine;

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
	private int Targets;
    
    /// <summary>
    /// When false, the screen still changes but no alarm sound plays.
    /// </summary>
    public bool vDetector = true;
	
	public void Start () {
	}
	
	public void Update () {
		// ClearSing is a one-frame request; it resets the screen, sound and count, then clears itself.
		if (ClearSing) {
			ScreenDetector.GetComponent<Renderer>().material.mainTexture = ScreenDetectorNotGhost;
			GetComponent<AudioSource>().Stop();
			Sings = false;
			Targets = 0;
			ClearSing = false;	
		}
	}
	
	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "EnemyRed" || other.gameObject.tag == "EnemyGreen"|| other.gameObject.tag == "EnemyBlue"|| other.gameObject.tag == "EnemyYellow" || other.gameObject.name == "Sing_Trigger"){
			// Each overlap adds one, so overlapping entries keep the screen on until all of them
			// exit.
			Targets++;
			ScreenDetector.GetComponent<Renderer>().material.mainTexture = ScreenDetectorGhost;
			if (vDetector) {
				GetComponent<AudioSource>().clip = SoundDetect;
				GetComponent<AudioSource>().loop = true;
				GetComponent<AudioSource>().Play();
			}
		}
    }
 
	public void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "EnemyRed" || other.gameObject.tag == "EnemyGreen" || other.gameObject.tag == "EnemyBlue" || other.gameObject.tag == "EnemyYellow" || other.gameObject.name == "Sing_Trigger"){
			// The screen and alarm stay on while another enemy or sign is still inside.
			if (--Targets > 0) return;
			ScreenDetector.GetComponent<Renderer>().material.mainTexture = ScreenDetectorNotGhost;
			GetComponent<AudioSource>().Stop();
			// Setting ClearSing makes the next Update also zero Targets, so a count that went
			// negative starts again from 0.
			ClearSing = true;
		} else if (Targets <= 0) {
			// A non-target leaving while nothing is counted also resets the screen.
			ScreenDetector.GetComponent<Renderer>().material.mainTexture = ScreenDetectorNotGhost;
			GetComponent<AudioSource>().Stop();
			ClearSing = true;
		}
	}
}
