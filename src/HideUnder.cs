/*
 * Holds the settings for hiding under a bed: sounds, two sets of three points (A and B), a move
 * time and a button texture.
 */
using UnityEngine;

[System.Serializable]
public class HideUnder : MonoBehaviour
{
	public AudioClip HideUpAudio;
	public AudioClip HideDownAudio;
	
	bool EnterA;
	bool EnterB;
	
	public int status;
	
	public GameObject aPlayer;
	public GameObject MovFoot;
	
	public bool PressButton;
	public string PlayerInside;
	
	private float TimerHideBed;
	
	public Texture IconTexture;
	public GUITexture GUITextureBtn;
	
	Transform PosIni;
	private float height;
	
	private Color NormalColor;
		
	///// A
	bool MovePlayer;
	public GameObject HideUnderA;
	
	public GameObject _point1a;
	public GameObject _point2a;
	public GameObject _point3a;
	
	///// B
	public GameObject HideUnderB;
	
	public GameObject _point1b;
	public GameObject _point2b;
	public GameObject _point3b;
	
	public float TimeMove;
	
	/// <summary>
	/// Sets the default move time before Unity applies any serialized inspector value.
	/// </summary>
	public HideUnder()
	{
		TimeMove = 1;
	}
	
	public virtual void Start ()
	{
		// Transform is a reference type, so PosIni follows the player's live position rather than
		// keeping a snapshot.
		PosIni = aPlayer.transform;
		height = aPlayer.GetComponent<CharacterController>().height;
	}
}
