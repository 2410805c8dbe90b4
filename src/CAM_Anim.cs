/*
 * Drives a camera view mode: Cameras switches between the player's own view (0) and fixed cameras
 * 1 to 10, setting camera objects, fog range, on-screen controls and the two canvases. Meanwhile
 * FixedUpdate blinks a REC label. For numbers 0 to 10, each case starts from CamerasDisabled, so
 * only one camera object is left active afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class CAM_Anim : MonoBehaviour {

	public string Language;
	
	public GameObject aPlayer;    
	public GameObject CamDetector;
	public GameObject Camx;
	public GameObject Cam0;
	public GameObject Cam1;
	public GameObject Cam2;
	public GameObject Cam3;
	public GameObject Cam4;
	public GameObject Cam5;
	public GameObject Cam6;
	public GameObject Cam7;
	public GameObject Cam8;
	public GameObject Cam9;
	public GameObject Cam10;
	public GameObject CAM_Canvas;
	public GameObject INI_Canvas;
	public Text TextREC;
	public Text TextCamNum;
	public Text TextZone;
	
	private Texture Textures;
	private float TimerFrame;
	
	public GameObject RightControl;
	public GameObject LeftControl;
	public GameObject PutControl;
	public GameObject Canvas_Joystick;
	public UltimateJoystickJAVA moveTouchPad;
	public UltimateJoystickJAVA rotateTouchPad;
	
	public void Start (){
		// Read once. A stored value other than "ENG" or "ESP" leaves TextZone unchanged for every
		// camera except 10.
		Language = PlayerPrefs.GetString("Language");
	}
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed step. The label shows "(REC)" for the
	/// first second of each two-second cycle and is blank for the second.
	/// </summary>
	public void FixedUpdate (){
		if (TimerFrame >= 0)
			if (TimerFrame < 1) {
				TextREC.text = "(REC)";
			}
		if (TimerFrame >= 1)
			if (TimerFrame < 2) {
				TextREC.text = "";
			}
		
		TimerFrame += Time.deltaTime;
		
		// Wraps the cycle; any time beyond 2 is discarded rather than carried into the next cycle.
		if (TimerFrame >= 2) {
			TimerFrame = 0; 
		}
	}
	
	/// <summary>
	/// CamNum picks the view; a value with no case, below 0 or above 10, changes nothing.
	/// </summary>
	public void Cameras (int CamNum){
		switch (CamNum)
		{
			case 10:
				CAMS_Active();
				RenderSettings.fogStartDistance = 10;
				RenderSettings.fogEndDistance = 15;
			    // When TouchGUI's Zone names this camera, the alternate Camx object is shown
			    // instead of Cam10. Each camera case repeats this test with its own "_CAMn"
			    // string.
			    if (aPlayer.GetComponent<TouchGUI>().Zone=="_CAM10")Camx.SetActive(true); else Cam10.SetActive(true);
				TextCamNum.text = "CAM10";
				// CAM10 uses the same zone text for both languages.
				if (Language == "ESP" || Language == "ENG") TextZone.text = "MORGUE";
			break;
			case 9: 
				CAMS_Active();
				RenderSettings.fogStartDistance = 6;
				RenderSettings.fogEndDistance = 10;
			    if (aPlayer.GetComponent<TouchGUI>().Zone=="_CAM9")Camx.SetActive(true); else Cam9.SetActive(true);
				TextCamNum.text = "CAM 9";
				if (Language == "ENG") TextZone.text = "NURSERY";
				if (Language == "ESP") TextZone.text = "CUNEROS";
			break;
			case 8: 
				CAMS_Active();
				RenderSettings.fogStartDistance = 10;
				RenderSettings.fogEndDistance = 15;
			    if (aPlayer.GetComponent<TouchGUI>().Zone=="_CAM8")Camx.SetActive(true); else Cam8.SetActive(true);
				TextCamNum.text = "CAM 8";
				if (Language == "ENG") TextZone.text = "HALLWAY ROOMS 300-305";
				if (Language == "ESP") TextZone.text = "PASILLO CUARTOS 300-305";
			break;
			case 7:
				CAMS_Active();
				RenderSettings.fogStartDistance = 10;
				RenderSettings.fogEndDistance = 15;
			    if (aPlayer.GetComponent<TouchGUI>().Zone=="_CAM7")Camx.SetActive(true); else Cam7.SetActive(true);
				TextCamNum.text = "CAM 7";
				if (Language == "ENG") TextZone.text = "RECEPTION 2";
				if (Language == "ESP") TextZone.text = "RECEPCIÓN 2";
			break;
			case 6: 
				CAMS_Active();
				RenderSettings.fogStartDistance = 10;
				RenderSettings.fogEndDistance = 15;
			    if (aPlayer.GetComponent<TouchGUI>().Zone=="_CAM6")Camx.SetActive(true); else Cam6.SetActive(true);
				TextCamNum.text = "CAM 6";
				if (Language == "ENG") TextZone.text = "HALLWAY ROOMS 400-402";
				if (Language == "ESP") TextZone.text = "PASILLO CUARTOS 400-402";
			break;
			case 5: 
				CAMS_Active();
			    // Camera 5 sets no fog distances, so it keeps whatever the previously selected
			    // view set.
			    if (aPlayer.GetComponent<TouchGUI>().Zone=="_CAM5")Camx.SetActive(true); else Cam5.SetActive(true);
				TextCamNum.text = "CAM 5";
				if (Language == "ENG") TextZone.text = "BASEMENT";
				if (Language == "ESP") TextZone.text = "BODEGA";
			    
			break;
			case 4: 
				CAMS_Active();
				RenderSettings.fogStartDistance = 10;
				RenderSettings.fogEndDistance = 15;
			    if (aPlayer.GetComponent<TouchGUI>().Zone=="_CAM4")Camx.SetActive(true); else Cam4.SetActive(true);
				TextCamNum.text = "CAM 4";
				if (Language == "ENG") TextZone.text = "OPERATING ROOM";
				if (Language == "ESP") TextZone.text = "QUIRÓFANO";
			break;
			case 3: 
				CAMS_Active();
				RenderSettings.fogStartDistance = 10;
				RenderSettings.fogEndDistance = 15;
			    if (aPlayer.GetComponent<TouchGUI>().Zone=="_CAM3")Camx.SetActive(true); else Cam3.SetActive(true);
				TextCamNum.text = "CAM 3";
				if (Language == "ENG") TextZone.text = "DOCTOR'S OFFICE";
				if (Language == "ESP") TextZone.text = "CONSULTORIO MÉDICO";
			break;
			case 2: 
				CAMS_Active();
				RenderSettings.fogStartDistance = 10;
				RenderSettings.fogEndDistance = 15;
			    if (aPlayer.GetComponent<TouchGUI>().Zone=="_CAM2")Camx.SetActive(true); else Cam2.SetActive(true);
				TextCamNum.text = "CAM 2";
				if (Language == "ENG") TextZone.text = "HALLWAY ROOMS 100-104";
				if (Language == "ESP") TextZone.text = "PASILLO CUARTOS 100-104";
			break;
			case 1: 
				CAMS_Active();
				TextCamNum.text = "CAM 1";
				if (Language == "ENG") TextZone.text = "RECEPTION";
				if (Language == "ESP") TextZone.text = "RECEPCIÓN";
				INI_Canvas.SetActive(false);
				RenderSettings.fogStartDistance = 10;
				RenderSettings.fogEndDistance = 15;
			    if (aPlayer.GetComponent<TouchGUI>().Zone=="_CAM1")Camx.SetActive(true); else Cam1.SetActive(true);
				
				break;
			// Returns to the player's own view: the tighter 5 to 8 fog range, Cam0 with the
			// detector, and the canvases swapped back.
			case 0: 
				RenderSettings.fogStartDistance = 5;
				RenderSettings.fogEndDistance = 8;
				CamerasDisabled();
				Cam0.SetActive(true);
			    CamDetector.SetActive(true);
				// While StatusArea is "hiddenBed", the left control stays off, matching the hidden
				// state.
				if (aPlayer.GetComponent<TouchGUI>().StatusArea=="hiddenBed") LeftControl.SetActive(false);
				else LeftControl.SetActive(true);
				RightControl.SetActive(true);
				rotateTouchPad.ResetUltimateJoystick();
				moveTouchPad.ResetUltimateJoystick();
				CAM_Canvas.SetActive(false);
				INI_Canvas.SetActive(true);
			break;
		}
	}
	
	/// <summary>
	/// Common first step for cameras 1 to 10. It clears every camera and the detector, shows the
	/// camera canvas and hides both on-screen control objects.
	/// </summary>
	public void CAMS_Active (){
		CamerasDisabled();
        INI_Canvas.SetActive(false);
        CAM_Canvas.SetActive(true);
        moveTouchPad.ResetUltimateJoystick();
        rotateTouchPad.ResetUltimateJoystick();
		LeftControl.SetActive(false);
		RightControl.SetActive(false);
	}
	
	/// <summary>
	/// Deactivates the detector and all twelve camera objects; each caller then activates the one
	/// it wants.
	/// </summary>
	public void CamerasDisabled (){
	    CamDetector.SetActive(false);
        Camx.SetActive(false);
        Cam0.SetActive(false);
        Cam1.SetActive(false);
        Cam2.SetActive(false);
        Cam3.SetActive(false);
        Cam4.SetActive(false);
        Cam5.SetActive(false);
        Cam6.SetActive(false);
        Cam7.SetActive(false);
        Cam8.SetActive(false);
        Cam9.SetActive(false);
        Cam10.SetActive(false);
	}
}
