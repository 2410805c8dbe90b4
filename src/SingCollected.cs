/*
 * Each frame it casts a short ray from the centre of the main camera's view and, by the name of
 * the object hit, lights an on-screen icon, flags the player's TouchGUI as being in a collect zone
 * and passes the hit to a per-item handler. A handler acts only if TouchGUI holds a pending
 * collect press. It then uses up that press, records the item on Player_Items and sets the hit
 * object's SingHit.ActiveParticle. Sing pickups also add to a saved count, shown against a total
 * that Start takes from the saved difficulty.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SingCollected : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// PlayerPrefs.GetString returns an empty string when no difficulty was saved, so the ""
		// case gives the same total as NORMAL. Any other stored string matches no case and leaves
		// TotalSings at 0, so the counter would read, for example, "3/0".
		Difficulty=PlayerPrefs.GetString("Difficulty");
		switch(Difficulty){
		case "EASY":
			TotalSings=12;
		break;
		case "":
			TotalSings=16;
		break;
		case "NORMAL":
			TotalSings=16;
		break;
		case "HARD":
			TotalSings=19;
		break;
		}		
	}
	
	// Update is called once per frame
	void Update () {
	// Viewport point (0.5, 0.5) is the centre of the screen, and the raycast below only reaches 3
	// world units.
	Ray ray= Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
	RaycastHit hit = new RaycastHit();
	// Icons, SingZone, enter and Sing_Hit are reset before the raycast, so they stay set only on
	// frames where the ray still hits a listed object. Looking away clears them on the next frame.
	InsideIcon.SetActive(false);
	IconSing.SetActive(false);
	aPlayer.GetComponent<TouchGUI>().SingZone=false;
	enter=false;
	Sing_Hit=false;
		// Objects are told apart by GameObject name. A name not listed here leaves every flag
		// cleared for this frame.
		if(Physics.Raycast(ray,out hit,3))
		{ var Object=hit.collider.gameObject.name;
			switch (Object){
			case "Sing_Trigger":
					// Sing_Hit is copied from the target before Sings runs, so a pickup already
					// marked as collected is not counted again.
					Sing_Hit=hit.collider.gameObject.GetComponent<SingHit>().Sing_Hit;
					aPlayer.GetComponent<TouchGUI>().SingZone=true;
					IconSing.SetActive(true);
					enter=true;
					Sings(hit);
			break;
			case "Book":
					aPlayer.GetComponent<TouchGUI>().SingZone=true;
					InsideIcon.SetActive(true);
					enter=true;
					Books(hit);
			break;
			case "Cross":
					aPlayer.GetComponent<TouchGUI>().SingZone=true;
					InsideIcon.SetActive(true);
					enter=true;
					Cross(hit);
			break;
			case "Shape":
					aPlayer.GetComponent<TouchGUI>().SingZone=true;
					InsideIcon.SetActive(true);
					enter=true;
					Shape(hit);
			break;
			case "Clock":
					aPlayer.GetComponent<TouchGUI>().SingZone=true;
					InsideIcon.SetActive(true);
					enter=true;
					Clock(hit);
			break;
			case "Photo":
					aPlayer.GetComponent<TouchGUI>().SingZone=true;
					InsideIcon.SetActive(true);
					enter=true;
					Photo(hit);
			break;	
			case "Skull":
					aPlayer.GetComponent<TouchGUI>().SingZone=true;
					InsideIcon.SetActive(true);
					enter=true;
					Skull(hit);
			break;
			case "MusicBox":
					aPlayer.GetComponent<TouchGUI>().SingZone=true;
					InsideIcon.SetActive(true);
					enter=true;
					MusicBox(hit);
			break;			
			}	
		}
	}
	
	/// <summary>
	/// True only in a frame whose raycast hit a listed object. Each handler needs it together with
	/// a pending press.
	/// </summary>
	private bool enter;
	public GameObject aPlayer;
	public bool PressButton;
	public GameObject Detector1;
	public Text TextSings;
	public GameObject InsideIcon;
	public GameObject IconSing;	
	public GameObject HandButton;
	public string PlayerInside;
	private bool Sing_Hit;
	private Color NormalColor;
	private string Difficulty;
	/// <summary>
	/// Denominator shown in TextSings: 12, 16 or 19, depending on the difficulty.
	/// </summary>
	private int TotalSings;	
	
	public virtual void Sings (RaycastHit hit)  {
		
		// PressButton is recomputed on every call, so it reflects only the press state of the
		// current frame.
		if(enter&&aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect==true)
		PressButton=true;
		else PressButton=false;
		
		if(PressButton==true&&Sing_Hit==false)
		{
			int quantity=0;
			// The target is marked first, so any later frame that still hits it reads Sing_Hit as
			// true and skips this block.
			hit.collider.gameObject.GetComponent<SingHit>().Sing_Hit=true;
			hit.collider.gameObject.GetComponent<SingHit>().ActiveParticle=true;
			// The count lives in PlayerPrefs under "Sings" and is saved at once. For example, a
			// stored 4 becomes 5, and on NORMAL the text reads "5/16".
			quantity=PlayerPrefs.GetInt ("Sings");
			quantity++;
			PlayerPrefs.SetInt ("Sings", quantity);
			PlayerPrefs.Save();
			aPlayer.gameObject.GetComponent<Player_Items>().Sings=quantity;
			// Clearing the press flag makes one button press collect one item.
			// TouchGUI._PressButton sets the flag again only on the next press.
			aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect=false;
			Detector1.GetComponent<Detector>().ClearSing=true;
			InsideIcon.SetActive(false);
			IconSing.SetActive(false);
			TextSings.text=""+quantity+"/"+TotalSings;
		}	
	}

	public virtual void Books (RaycastHit hit)  {
		
		if(enter&&aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect==true)
		PressButton=true;
		else PressButton=false;
		
		// Handlers other than Sings set a Player_Items flag instead of a count. The target then
		// goes away once its SingHit handles ActiveParticle.
		if(PressButton==true)
		{
			aPlayer.gameObject.GetComponent<Player_Items>().Book=true;
			hit.collider.gameObject.GetComponent<SingHit>().ActiveParticle=true;
			aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect=false;
			InsideIcon.SetActive(false);
		}	
	}
	
	public virtual void Cross (RaycastHit hit)  {
		
		if(enter&&aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect==true)
		PressButton=true;
		else PressButton=false;
		
		if(PressButton==true)
		{
			aPlayer.gameObject.GetComponent<Player_Items>().Cross=true;
			hit.collider.gameObject.GetComponent<SingHit>().ActiveParticle=true;
			aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect=false;
			InsideIcon.SetActive(false);
		}	
	}
	
	public virtual void Shape (RaycastHit hit)  {
		
		if(enter&&aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect==true)
		PressButton=true;
		else PressButton=false;
		
		if(PressButton==true)
		{
			aPlayer.gameObject.GetComponent<Player_Items>().Shape=true;
			hit.collider.gameObject.GetComponent<SingHit>().ActiveParticle=true;
			aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect=false;
			InsideIcon.SetActive(false);
		}	
	}

	public virtual void Clock (RaycastHit hit)  {
		
		if(enter&&aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect==true)
		PressButton=true;
		else PressButton=false;
		
		if(PressButton==true)
		{
			aPlayer.gameObject.GetComponent<Player_Items>().Clock=true;
			hit.collider.gameObject.GetComponent<SingHit>().ActiveParticle=true;
			aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect=false;
			InsideIcon.SetActive(false);
		}	
	}
	
	public virtual void Photo (RaycastHit hit)  {
		
		if(enter&&aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect==true)
		PressButton=true;
		else PressButton=false;
		
		if(PressButton==true)
		{
			aPlayer.gameObject.GetComponent<Player_Items>().Photo=true;
			hit.collider.gameObject.GetComponent<SingHit>().ActiveParticle=true;
			aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect=false;
			InsideIcon.SetActive(false);
		}	
	}
	
	public virtual void Skull (RaycastHit hit)  {
		
		if(enter&&aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect==true)
		PressButton=true;
		else PressButton=false;
		
		if(PressButton==true)
		{
			aPlayer.gameObject.GetComponent<Player_Items>().Skull=true;
			hit.collider.gameObject.GetComponent<SingHit>().ActiveParticle=true;
			aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect=false;
			InsideIcon.SetActive(false);
		}	
	}

	public virtual void MusicBox (RaycastHit hit)  {
		
		if(enter&&aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect==true)
		PressButton=true;
		else PressButton=false;
		
		if(PressButton==true)
		{
			aPlayer.gameObject.GetComponent<Player_Items>().MusicBox=true;
			hit.collider.gameObject.GetComponent<SingHit>().ActiveParticle=true;
			aPlayer.GetComponent<TouchGUI>().PressButtonSingCollect=false;
			InsideIcon.SetActive(false);
		}	
	}	
	
}
