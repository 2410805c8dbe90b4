/*
 * Runs a touch-driven glasses toggle and four colour filter buttons, and is skipped while
 * Time.timeScale is 0. Touching the main button toggles the Glasses overlay, shows or hides the
 * four colour buttons to match, and hides all four coloured enemies. Touching a colour button sets
 * the overlay texture and, through EnemyColors, shows only the enemy of that colour, and only
 * while the glasses are on. ActiveGlass is the state shared between these two paths.
 */
using UnityEngine;

[System.Serializable]
public class TouchGlasses : MonoBehaviour {
	
	public GameObject Glasses;
	public GUITexture GUITextureBtn;
	public GUITexture GUIGlassGreenBtn;
	public GUITexture GUIGlassBlueBtn;
	public GUITexture GUIGlassYellowBtn;
	public GUITexture GUIGlassRedBtn;
	public Camera MainCamera1;
	public GameObject EnemyGreen;
	public GameObject EnemyBlue;
	public GameObject EnemyYellow;
	public GameObject EnemyRed;
	public Texture GlassGreen;
	public Texture GlassBlue;
	public Texture GlassYellow;
	public Texture GlassRed;
	public Texture GlassWhite;
	/// <summary>
	/// Mirrors whether the main button switched Glasses on. EnemyColors passes it to SetActive, so
	/// choosing a colour while the glasses are off keeps every enemy hidden.
	/// </summary>
	private bool ActiveGlass;
	public GhostColor Ghost;
	public bool PressButton;
	
	private Color NormalColor;
	void Start () {
		NormalColor = GUITextureBtn.color;
		GUITextureBtn.color = Color.white;
	}
	// Update is called once per frame

	void Update () 
	{
	if(Time.timeScale!=0)
	{
		// Every touch over the button is checked, and its phase decides the effect. Began toggles,
		// while Stationary, Moved and Ended clear PressButton, so it stays true only on the frame
		// the touch began.
		for(var i = 0; i < Input.touchCount; i++) {                     
			if (GUITextureBtn.HitTest( Input.GetTouch(i).position) )
		{
		if (Input.GetTouch(i).phase == TouchPhase.Began) {
				// Enemies are hidden before the toggle, so turning the glasses either off or on
				// leaves no enemy shown until a colour is picked.
				DeactiveGhost();
                GUITextureBtn.color = Color.grey; 
					if(Glasses.activeSelf==true)
		            {
		               ActiveGlass=false;
		               Glasses.SetActive(false);
		            }
		            else { ActiveGlass=true;
		            Glasses.SetActive(true);
		            // Turning the glasses on resets the overlay to the white texture instead of
		            // keeping the last colour.
		            Glasses.GetComponent<GUITexture>().texture= GlassWhite;
		            }
					PressButton=true;
					GUIGlassGreenBtn.gameObject.SetActive(ActiveGlass);
					GUIGlassBlueBtn.gameObject.SetActive(ActiveGlass);
					GUIGlassYellowBtn.gameObject.SetActive(ActiveGlass);
					GUIGlassRedBtn.gameObject.SetActive(ActiveGlass);
        }
        if (Input.GetTouch(i).phase == TouchPhase.Stationary) {
				PressButton=false;
        }
        if (Input.GetTouch(i).phase == TouchPhase.Moved) {
				PressButton=false;
        }
        if (Input.GetTouch(i).phase == TouchPhase.Ended) {
				PressButton=false;
                GUITextureBtn.color = Color.white; 
            }			
			}
		}
		
		// The colour buttons are polled on every unpaused frame, whatever the main button did,
		// against the same set of touches.
		BlueBtn();
		YellowBtn();
		GreenBtn();
		RedBtn();
	}
		}
	
	public void GreenBtn()
	{
				for(var i = 0; i < Input.touchCount; i++) {                     
			if (GUIGlassGreenBtn.HitTest( Input.GetTouch(i).position) ){
				// A touch that begins on the button turns it white as feedback and applies green.
				// Lifting the touch restores the green tint.
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					GUIGlassGreenBtn.color=Color.white;
					EnemyColors(GhostColor.Green);
				}
				if (Input.GetTouch(i).phase == TouchPhase.Stationary) {
	     		}
				if (Input.GetTouch(i).phase == TouchPhase.Moved) {
				}
				if (Input.GetTouch(i).phase == TouchPhase.Ended) {
					GUIGlassGreenBtn.color=Color.green;
				}	
			}
		}

	
	}
		public void RedBtn()
		{
				for(var i = 0; i < Input.touchCount; i++) {                     
			if (GUIGlassRedBtn.HitTest( Input.GetTouch(i).position) ){
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					GUIGlassRedBtn.color=Color.white;
					EnemyColors(GhostColor.Red);
				}
				if (Input.GetTouch(i).phase == TouchPhase.Stationary) {
	     		}
				if (Input.GetTouch(i).phase == TouchPhase.Moved) {
				}
				if (Input.GetTouch(i).phase == TouchPhase.Ended) {
					GUIGlassRedBtn.color=Color.red;
				}	
			}
		}
		}
		public void BlueBtn()
		{
				for(var i = 0; i < Input.touchCount; i++) {                     
			if (GUIGlassBlueBtn.HitTest( Input.GetTouch(i).position) ){
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					GUIGlassBlueBtn.color=Color.white;
					EnemyColors(GhostColor.Blue);
				}
				if (Input.GetTouch(i).phase == TouchPhase.Stationary) {
	     		}
				if (Input.GetTouch(i).phase == TouchPhase.Moved) {
				}
				if (Input.GetTouch(i).phase == TouchPhase.Ended) {
					GUIGlassBlueBtn.color=Color.blue;
				}	
			}
		}
		}
		public void YellowBtn()
		{
		    for(var i = 0; i < Input.touchCount; i++) {                     
			if (GUIGlassYellowBtn.HitTest( Input.GetTouch(i).position) ){
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					GUIGlassYellowBtn.color=Color.white;
					EnemyColors(GhostColor.Yellow);
				}
				if (Input.GetTouch(i).phase == TouchPhase.Stationary) {
	     		}
				if (Input.GetTouch(i).phase == TouchPhase.Moved) {
				}
				if (Input.GetTouch(i).phase == TouchPhase.Ended) {
					GUIGlassYellowBtn.color=Color.yellow;
				}	
			}
		}
	
	}
		
		public void DeactiveGhost()
		{
			EnemyGreen.SetActive(false);
			EnemyBlue.SetActive(false);
			EnemyYellow.SetActive(false);
			EnemyRed.SetActive(false);
		}
		/// <summary>
		/// The switch reads the parameter, which hides the Ghost field of the same name. The field
		/// is not changed here.
		/// </summary>
		public void EnemyColors(GhostColor Ghost){
			// All enemies are hidden first, so at most one coloured enemy is active after this
			// call.
			DeactiveGhost();
			switch (Ghost)
			{
			case GhostColor.Red:
				Glasses.GetComponent<GUITexture>().texture=GlassRed;
				EnemyRed.SetActive(ActiveGlass);
				break;
			case GhostColor.Yellow:
				Glasses.GetComponent<GUITexture>().texture=GlassYellow;
	            EnemyYellow.SetActive(ActiveGlass);			
			    break;
			case GhostColor.Blue:
				Glasses.GetComponent<GUITexture>().texture=GlassBlue;
	            EnemyBlue.SetActive(ActiveGlass);
					break;
			case GhostColor.Green:
				Glasses.GetComponent<GUITexture>().texture=GlassGreen;
	            EnemyGreen.SetActive(ActiveGlass);			
			    break;	
			}
		}
}
