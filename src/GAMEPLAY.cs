/*
 * Runs the in-game difficulty curve and the ending check. Each frame, Update copies the collected
 * count and seven item flags from Player_Items and ends the game once the target is met. It then
 * applies either the NORMAL schedule or a faster one, which sets enemy run speeds, turns on extra
 * ghosts, and sets how long Enemy1TimerCam and SkullTimerCam wait before swapping a static body or
 * skeleton for a live enemy. Update and those helpers share TimerCam1 and TimerCam2, which Update
 * zeroes through Status when the count moves into a new band.
 */
using UnityEngine;

[System.Serializable]
public class GAMEPLAY : MonoBehaviour
{
	public GameObject Player;
	public GameObject Ghost1;
	public GameObject Ghost2;
	public GameObject Ghost3;
	public GameObject Enemy1;
	public GameObject Skull;
	public GameObject Body;
	public GameObject SkeletonStatic;
	public GameObject Cam1;
	public GameObject Cam2;
	public GameObject Cam3;
		
	/// <summary>
	/// Seconds played in this scene while TouchGUI.Dead is false; added to the saved TIME at the
	/// ending.
	/// </summary>
	public float PlayTimer;
	public float TimerCam1;
	public float TimerCam2;
	public float TimerCam3;
	public float TimerGhost1;
	public float TimerSoundsHorror;
	private float SoundsWaitTime;
	/// <summary>
	/// Starting from 0, this becomes 1 when the count enters 4-6 and 2 when it then enters 7-9
	/// (NORMAL only), so each of those band entries zeroes TimerCam1 and TimerCam2 exactly once.
	/// </summary>
	public int Status;
	public GameObject LoadingEnd;
	
	public AudioClip[] AudioHorror;

	public UnityEngine.UI.Text BarSing;	
	
	private int Sings;
	private bool Book;
	private bool Cross;
	private bool Shape;
	private bool Clock;
	private bool Photo;
	private bool ISkull;
	private bool MusicBox;
	private bool Follow;
	private string Difficulty;
	private int TotalSings;
	
	public virtual void Start ()
	{
		// A missing key reads as "" and gets the same count and schedule as NORMAL. Any other stored value
		// leaves TotalSings at 0, so only the seven items gate the ending.
		Difficulty = PlayerPrefs.GetString("Difficulty");
		if(Difficulty == "EASY")
			TotalSings = 12;
		else if(Difficulty == "")
			TotalSings = 16;
		else if(Difficulty == "NORMAL")
			TotalSings = 16;
		else if(Difficulty == "HARD")
			TotalSings = 19;
		
		RandomJumpScare("JumpScareGhost");
		RandomJumpScare("JumpScareGhost2");
		RandomJumpScare("JumpScareGhost3");
	}
	
	public virtual void Update()
	{			
		if(Player.GetComponent<TouchGUI>().Dead == false)
        {
			PlayTimer += Time.deltaTime;
        }
		
		SoundsHorror();
		
		// Reread every frame, so the schedule below always reflects the current Player_Items
		// state.
		Sings = Player.gameObject.GetComponent<Player_Items>().Sings;
		Book = Player.gameObject.GetComponent<Player_Items>().Book;
		Cross = Player.gameObject.GetComponent<Player_Items>().Cross;
		Shape = Player.gameObject.GetComponent<Player_Items>().Shape;
		Clock = Player.gameObject.GetComponent<Player_Items>().Clock;
		Photo = Player.gameObject.GetComponent<Player_Items>().Photo;
		ISkull = Player.gameObject.GetComponent<Player_Items>().Skull;
		MusicBox = Player.gameObject.GetComponent<Player_Items>().MusicBox;
		
		// The ending needs both the count and all seven items. Example: a saved TIME of 120 plus a
		// PlayTimer of 300 stores 420, which the end screen shows as 07 : 00.
		if(Sings >= TotalSings && Book && Cross && Shape && Clock && Photo && ISkull && MusicBox)
		{
			LoadingEnd.SetActive(true);
			Ghost1.SetActive(false);
			Ghost2.SetActive(false);
			Ghost3.SetActive(false);
			Skull.SetActive(false);
			Enemy1.SetActive(false);
			
			float savedTime;
			float totalTime;
			
			savedTime = PlayerPrefs.GetFloat("TIME");
			totalTime = savedTime + PlayTimer;
			
			PlayerPrefs.SetFloat("TIME",totalTime);
			// OPTION END makes the main menu keep Continue visible and send it back to the comic
			// scene.
			PlayerPrefs.SetString("OPTION","END");
			PlayerPrefs.Save();
			Application.LoadLevel("1_Comic");			
		}


		// The bands below test count ranges that do not overlap, so at most one runs per frame; at
		// 20 or more none runs, and the last speeds and enemies stay as they were.
		if(Difficulty == "NORMAL" || Difficulty == "")
		{
			
			if(Book && Cross && Shape && Clock && Photo && ISkull && MusicBox)
			{
				Ghost2.SetActive(true);
				Ghost3.SetActive(true);
			}
			
			Ghost1.SetActive(true);
			Ghost2.SetActive(true);
			
			// Waits in seconds for the cam helpers: 50 for counts 0-3, 40 for 4-6, 20 for 7-9 and
			// 0 from 10 on, where an enemy appears on the first frame its camera is off.
			if(Sings >= 0 && Sings < 4)
			{	
				Enemy1TimerCam(50);
				SkullTimerCam(50);
			}
			
			if(Sings > 3 && Sings < 7)
			{	
				// Runs once on entering the band, so the new 40-second wait starts from zero
				// instead of inheriting time counted earlier.
				if(Status == 0)
				{
					TimerCam1 = 0;
					TimerCam2 = 0;
					Status = 1;					
				}
				Enemy1TimerCam(40);
				SkullTimerCam(40);
			}
			
			if(Sings > 6 && Sings < 10)
			{
				if(Status == 1)
				{
					TimerCam1 = 0;
					TimerCam2 = 0;
					Status = 2;					
				}
				
				Enemy1TimerCam(20);
				SkullTimerCam(20);
			}
			
			if(Sings > 9 && Sings < 12)
			{
				Ghost1.GetComponent<ENEMY_2>().EnemyRunSpeed = 4;
				Ghost2.GetComponent<ENEMY_2>().EnemyRunSpeed = 4;
				Ghost3.GetComponent<ENEMY_2>().EnemyRunSpeed = 4;
				
				Enemy1.GetComponent<ENEMY_2>().EnemyRunSpeed = 3;
				Skull.GetComponent<ENEMY_2>().EnemyRunSpeed = 3;
					
				Enemy1TimerCam(0);
				SkullTimerCam(0);
			}
			
			if(Sings > 11 && Sings < 13)
			{
				Ghost1.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Ghost2.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Ghost3.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				
				Enemy1.GetComponent<ENEMY_2>().EnemyRunSpeed = 4;
				Skull.GetComponent<ENEMY_2>().EnemyRunSpeed = 4;
					
				Enemy1TimerCam(0);
				SkullTimerCam(0);
				Ghost3.SetActive(true);	
				Ghost2.SetActive(true);	
			}
			
			if(Sings > 12 && Sings < 20)
			{

				Ghost1.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Ghost2.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Ghost3.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				
				Enemy1.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Skull.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
					
				Enemy1TimerCam(0);
				SkullTimerCam(0);
				Ghost3.SetActive(true);	
				Ghost2.SetActive(true);	
			}
		
		}
		else
		{
			// Every difficulty other than NORMAL or unset, including EASY and HARD, uses this
			// faster schedule.
			if(Book && Cross && Shape && Clock && Photo && ISkull && MusicBox)
			{
				Ghost2.SetActive(true);
				Ghost3.SetActive(true);	
					
				Enemy1TimerCam(0);
				SkullTimerCam(0);
			}
			Ghost1.SetActive(true);
			Ghost2.SetActive(true);
			
			// Faster waits: 30 for 0-3, 20 for 4-6 and 0 from 7 on. Status only reaches 1 in this
			// schedule, so only entering 4-6 zeroes the timers.
			if(Sings >= 0 && Sings < 4)
			{	
				Enemy1TimerCam(30);
				SkullTimerCam(30);
			}
			
			if(Sings > 3 && Sings < 7)
			{	
				if(Status == 0)
				{
					TimerCam1 = 0;
					TimerCam2 = 0;
					Status = 1;					
				}
				Enemy1TimerCam(20);
				SkullTimerCam(20);
			}
			
			if(Sings > 6 && Sings < 10)
			{
				Enemy1TimerCam(0);
				SkullTimerCam(0);
			}
			
			if(Sings > 9 && Sings < 13)
			{
				Ghost1.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Ghost2.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Ghost3.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				
				Enemy1.GetComponent<ENEMY_2>().EnemyRunSpeed = 4;
				Skull.GetComponent<ENEMY_2>().EnemyRunSpeed = 4;
				Ghost3.SetActive(true);	
				
				Enemy1TimerCam(0);
				SkullTimerCam(0);
			}
			
			if(Sings > 12 && Sings < 16)
			{	
				Ghost1.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Ghost2.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Ghost3.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				
				Enemy1.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Skull.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
					
				Enemy1TimerCam(0);
				SkullTimerCam(0);
				Ghost3.SetActive(true);	
				Ghost2.SetActive(true);	
			}
			
			if(Sings > 15 && Sings < 20)
			{
				Ghost1.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Ghost2.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Ghost3.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				
				Enemy1.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				Skull.GetComponent<ENEMY_2>().EnemyRunSpeed = 5;
				
				Enemy1TimerCam(0);
				SkullTimerCam(0);
				Ghost3.SetActive(true);	
				Ghost2.SetActive(true);	
			}
			
		}
	}
		
		
		
	public virtual void SoundsHorror()
	{
		Follow = Ghost1.GetComponent<ENEMY_2>().EnemyFollow || Ghost2.GetComponent<ENEMY_2>().EnemyFollow || Ghost3.GetComponent<ENEMY_2>().EnemyFollow || Enemy1.GetComponent<ENEMY_2>().EnemyFollow || Skull.GetComponent<ENEMY_2>().EnemyFollow;
			
		if(Follow == false)
		{
			// With both values at their default of 0, the first clip plays on the first quiet
			// frame. After that, the integer Range gives a wait of 10 to 14 seconds, since its
			// upper bound is exclusive. Any following enemy zeroes the timer, so the wait restarts
			// after a chase.
			if(TimerSoundsHorror >= SoundsWaitTime)
			{
				TimerSoundsHorror = 0;
				SoundsWaitTime = Random.Range(10, 15);
				GetComponent<AudioSource>().PlayOneShot(AudioHorror[Random.Range(0,AudioHorror.Length)]);
			}
			else
				TimerSoundsHorror += Time.deltaTime;
		}
		else
			TimerSoundsHorror = 0;
	}
	
	/// <summary>
	/// Counts seconds while Skull is inactive, zeroing the count on any frame Cam1 is active. When
	/// the count passes SkullTimer, the static skeleton is hidden and Skull is activated, which
	/// also stops the counting; with 50 at 60 frames per second, that needs about 3000 frames in a
	/// row with Cam1 off.
	/// </summary>
	public virtual void SkullTimerCam(float SkullTimer)
    {
		if(Skull.activeSelf == false)
		{
			TimerCam1 += Time.deltaTime;
		
			if(Cam1.activeSelf == true)
				TimerCam1 = 0;
			
			if(TimerCam1 > SkullTimer)
			{
				SkeletonStatic.SetActive(false);
				Skull.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Same pattern as SkullTimerCam, using TimerCam2 and Cam2 and swapping Body for Enemy1.
	/// </summary>
	public virtual void Enemy1TimerCam (float Enemy1Timer)
    {
		if(Enemy1.activeSelf == false)
		{
			TimerCam2 += Time.deltaTime;	
			
			if(Cam2.activeSelf == true)
				TimerCam2 = 0;
				
			if(TimerCam2 > Enemy1Timer)
			{
				Enemy1.SetActive(true);
				Body.SetActive(false);
			}
		}
	}
		
	/// <summary>
	/// Hides every active object with the tag, then reactivates one picked by the integer Range,
	/// whose upper bound is exclusive, so any index from 0 to Length-1 can win.
	/// </summary>
	public virtual void RandomJumpScare(string TagJumpScare)
	{
		GameObject[] JumpScareGhost;			
		int Random;
		
		JumpScareGhost = GameObject.FindGameObjectsWithTag(TagJumpScare);
    	for(int v = 0; v < JumpScareGhost.Length; v ++)
        	JumpScareGhost[v].SetActive(false);	
				
		Random = UnityEngine.Random.Range(0, JumpScareGhost.Length);
		JumpScareGhost[Random].SetActive(true);
	}

}
