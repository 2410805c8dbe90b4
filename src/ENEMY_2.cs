/*
 * Runs one enemy as a state machine over eEnemyStatus, moving it with a NavMeshAgent or by setting
 * its position outright, and driving Animator bools to match. Update reads the player's TouchGUI
 * each frame (Dead, ZoneTrigger, StatusArea) to start or refresh a chase and to call KillPlayer
 * within AttackDist. FixedUpdate runs the timed states: shadowing the player, random teleports,
 * searching a hiding spot and pausing at doors. The trigger callbacks set the zone, door and
 * search flags that FixedUpdate later acts on. Enemy_Status is the common entry that sets nav,
 * speed and animation for a state, and Start must fill the waypoint arrays before any of it runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ENEMY_2 : MonoBehaviour
{
	public eEnemyStatus vEnemyStatus;

	public GameObject Player;

	public Animator Anim;

	/// <summary>
	/// Chase radius for Update; Enemy_Status raises it to 2000 while following and restores it from
	/// IniSeeDistance when patrol resumes.
	/// </summary>
	public int seeDistance = 1000;

	public int AttackDist = 5;

	/// <summary>
	/// Written by OnTriggerStay from the floor tag the enemy stands in; 4 (Stair) matches every
	/// player zone.
	/// </summary>
	public int ZoneTrigger;

	public bool EnemyFollow;

	public int EnemyRunSpeed = 3;

	public int EnemyWalkSpeed = 1;

	/// <summary>
	/// Detection radius used by the NearPoint and Teleport states in place of seeDistance.
	/// </summary>
	public int seeDistanceGhost = 3;

	/// <summary>
	/// Bounds for Random.Range with ints, whose upper bound is exclusive, so the defaults give
	/// waits of 8 to 13 seconds.
	/// </summary>
	public int GhostTeleportTimerMax = 14;

	public int GhostTeleportTimerMin = 8;

	public GameObject pointer;

	public GameObject WayPointOut;

	public GameObject DeadScene;

	public GameObject BarMenu;

	public GameObject Joystick;

	public GameObject DeadMenu;

	public GameObject CamMenu;

	public GameObject EnemyDead;

	public bool DeadAnimEnd;

	public AudioClip SoundFollow;

	public GameObject GamePlay;

	private int PlayerZoneTrigger;

	private int IniSeeDistance;

	private NavMeshAgent nav;

	private GameObject[] WayPoints;

	private GameObject[] WayPointsGhost;

	private GameObject[] WayPointsGhost2;

	private GameObject[] WayPointsShadow;

	private eEnemyStatus OriginStatus;

	private eEnemyStatus BeforeStatus;

	/// <summary>
	/// Both start at 1, so 1 &lt; 1 is false and the first PatrollingTimer call picks a waypoint at
	/// once.
	/// </summary>
	private float PatrolTimer = 1f;

	private float PatrolWaitTime = 1f;

	private bool NewWayPoint = true;

	private int Point;

	private float TimerOpen;

	private bool OpenDoorEnter;

	private GameObject Door;

	private float TimerIdle;

	private float TimerTeleport;

	private int RndTimerTeleport;

	private float TimerDead;

	/// <summary>
	/// NearPoint phase flag: true while shadowing the player, false while parked at WayPointOut.
	/// </summary>
	public bool EnemyIn = true;

	public float TimerIn;

	private int RndTimerIn;

	public float TimerOut;

	private int RndTimerOut;

	public float TimerWaitIn;

	public float TimerWaitOut;

	private bool hiddenPlayer;

	private bool SearchPlayer;

	private int i;

	private int IniseeDistanceJumpScare;

	private UnityScript.Lang.Array nearestWaypoints = new UnityScript.Lang.Array();

	private bool Kill;

	/// <summary>
	/// Last frame's EnemyFollow, so the chase sound starts or stops only when the flag changes.
	/// </summary>
	private bool StmpFollow;

	public virtual void Start()
	{
		nav = GetComponent<NavMeshAgent>();
		WayPointsShadow = GameObject.FindGameObjectsWithTag("WayPointShadow");
		WayPointsGhost = GameObject.FindGameObjectsWithTag("WayPointGhost");
		WayPointsGhost2 = GameObject.FindGameObjectsWithTag("WayPointGhost2");
		WayPoints = GameObject.FindGameObjectsWithTag("WayPoint");
		// The starting state is kept so idle, search and door states can return to it later.
		OriginStatus = vEnemyStatus;
		IniSeeDistance = seeDistance;
		NewWayPoint = true;
		Enemy_Status(vEnemyStatus);
	}

	public virtual void Update()
	{
		if (EnemyFollow != StmpFollow)
		{
			if (EnemyFollow)
			{
				GetComponent<AudioSource>().clip = SoundFollow;
				GetComponent<AudioSource>().Play();
			}
			else
			{
				GetComponent<AudioSource>().Stop();
			}
		}
		StmpFollow = EnemyFollow;
		if (Player.GetComponent<TouchGUI>().Dead)
		{
			GetComponent<AudioSource>().Stop();
		}
		PlayerZoneTrigger = Player.GetComponent<TouchGUI>().ZoneTrigger;
		// Patrol states are re-entered every frame, since the patrol routines only advance when
		// called.
		if (vEnemyStatus == eEnemyStatus.PatrollingTimer || vEnemyStatus == eEnemyStatus.PatrollingWayPoint)
		{
			Enemy_Status(vEnemyStatus);
		}
		// Idle is left by re-entering the original state; the patrol routine then sets idle again
		// while the enemy is still waiting at its waypoint.
		if (vEnemyStatus == eEnemyStatus.idle)
		{
			Enemy_Status(OriginStatus);
		}
		// While chasing, each frame's Follow call refreshes the agent's destination to the
		// player's current position.
		if (vEnemyStatus == eEnemyStatus.Follow && EnemyFollow)
		{
			Enemy_Status(eEnemyStatus.Follow);
		}
		else if (!(Vector3.Distance(transform.position, Player.transform.position) > seeDistance))
		{
			// An empty StatusArea means the player is not in a hiding spot, so a hidden player in
			// range is not spotted.
			if (Player.GetComponent<TouchGUI>().StatusArea == string.Empty)
			{
				if (PlayerZoneTrigger == ZoneTrigger || ZoneTrigger == 4)
				{
					if (vEnemyStatus == eEnemyStatus.PatrollingTimer || vEnemyStatus == eEnemyStatus.PatrollingWayPoint || vEnemyStatus == eEnemyStatus.idle)
					{
						if (!EnemyFollow)
						{
							Enemy_Status(eEnemyStatus.Follow);
						}
					}
				}
			}
		}
		// Once the kill has begun, KillPlayer runs its 3 s timer to the end wherever the enemy
		// goes. DeadAnimEnd stops the calls once the menu is up.
		if ((Kill || !(Vector3.Distance(transform.position, Player.transform.position) > AttackDist)) && !DeadAnimEnd)
		{
			KillPlayer();
		}
	}

	public virtual void FixedUpdate()
	{
		if (vEnemyStatus == eEnemyStatus.NearPoint)
		{
			// Same spotting test as Update, but with the smaller seeDistanceGhost radius.
			if (!(Vector3.Distance(transform.position, Player.transform.position) > seeDistanceGhost) 
				&& Player.GetComponent<TouchGUI>().StatusArea == string.Empty 
				&& (PlayerZoneTrigger == ZoneTrigger || ZoneTrigger == 4))
			{
				Enemy_Status(eEnemyStatus.Follow);
			}
			else if (EnemyIn)
			{
				// RndTimerIn starts at 0, so the first step only loads TimerWaitIn and flips to
				// the out phase, and the next step loads TimerWaitOut. With TimerWaitIn 5 and
				// TimerWaitOut 3.7 the enemy then shadows for about 5 s and parks for about 3 s,
				// since the cast truncates.
				if (!(TimerIn < RndTimerIn))
				{
					RndTimerIn = (int)TimerWaitIn;
					TimerIn = 0f;
					EnemyIn = false;
				}
				else
				{
					TeleportFollow();
					TimerIn += Time.deltaTime;
				}
			}
			else if (!(TimerOut < RndTimerOut))
			{
				RndTimerOut = (int)TimerWaitOut;
				EnemyIn = true;
				TimerOut = 0f;
			}
			else
			{
				gameObject.transform.position = WayPointOut.transform.position;
				TimerOut += Time.deltaTime;
			}
		}
		if (vEnemyStatus == eEnemyStatus.Teleport)
		{
			if (!(Vector3.Distance(transform.position, Player.transform.position) > seeDistanceGhost) && Player.GetComponent<TouchGUI>().StatusArea == string.Empty && (PlayerZoneTrigger == ZoneTrigger || ZoneTrigger == 4))
			{
				Enemy_Status(eEnemyStatus.Follow);
			}
			else if (!(TimerTeleport < RndTimerTeleport))
			{
				Teleport();
				RndTimerTeleport = UnityEngine.Random.Range(GhostTeleportTimerMin, GhostTeleportTimerMax);
				TimerTeleport = 0f;
			}
			else
			{
				TimerTeleport += Time.deltaTime;
			}
		}
		if (vEnemyStatus == eEnemyStatus.PatrollingTimer || vEnemyStatus == eEnemyStatus.PatrollingWayPoint || vEnemyStatus == eEnemyStatus.idle || vEnemyStatus == eEnemyStatus.SearchPlayer || vEnemyStatus == eEnemyStatus.OpenDoor)
		{
			// Both flags come from OnTriggerEnter. The enemy waits up to 3 s at the hiding spot,
			// resumes the chase if the player leaves it, or else gives up and returns to its
			// original state.
			if (SearchPlayer && hiddenPlayer)
			{
				if (!(TimerIdle < 3f))
				{
					vEnemyStatus = OriginStatus;
					SearchPlayer = false;
					Enemy_Status(OriginStatus);
					TimerIdle = 0f;
				}
				else if (Player.GetComponent<TouchGUI>().StatusArea == string.Empty)
				{
					// Only the status is set here; EnemyFollow is still true, so Update's Follow
					// branch restores speed and destination next frame.
					vEnemyStatus = eEnemyStatus.Follow;
					SearchPlayer = false;
					hiddenPlayer = false;
					TimerIdle = 0f;
				}
				else
				{
					TimerIdle += Time.deltaTime;
					SearchPlayer = true;
				}
			}
			else if (vEnemyStatus == eEnemyStatus.SearchPlayer)
			{
				vEnemyStatus = eEnemyStatus.Follow;
			}
			// Set by OnTriggerEnter on a closed door. The enemy stands still and plays the open
			// animation for 2 s, then marks the door open and resumes.
			if (OpenDoorEnter)
			{
				if (!(TimerOpen < 2f))
				{
					if (EnemyFollow)
					{
						Enemy_Status(eEnemyStatus.Follow);
					}
					else if (BeforeStatus == eEnemyStatus.PatrollingTimer || BeforeStatus == eEnemyStatus.PatrollingWayPoint || BeforeStatus == eEnemyStatus.Teleport)
					{
						// A chase or patrol interrupted by a door goes back to the original state.
						// Other earlier states leave the status at OpenDoor until OnTriggerStay
						// restores it.
						vEnemyStatus = OriginStatus;
						Enemy_Status(OriginStatus);
					}
					OpenDoorEnter = false;
					TimerOpen = 0f;
					Door.GetComponent<Open_Door>().PressButtonEnemy = true;
					Door.GetComponent<Open_Door>().open = true;
				}
				else
				{
					nav.speed = 0f;
					TimerOpen += Time.deltaTime;
					DisabledAnim();
					AnimOpenDoor(true);
				}
			}
		}
	}

	public virtual void Enemy_Status(eEnemyStatus vStatus)
	{
		if (vStatus == eEnemyStatus.Follow)
		{
			EnemyFollow = true;
			vEnemyStatus = eEnemyStatus.Follow;
			nav.enabled = true;
			nav.speed = EnemyRunSpeed;
			AnimationStatus(vEnemyStatus);
			nav.SetDestination(Player.gameObject.transform.position);
			// Keeps the range check in Update passing while the player runs, until a patrol state
			// restores the initial radius.
			seeDistance = 2000;
			// Zeroing these makes PatrollingTimer pick a fresh waypoint on its next call, and
			// NewWayPoint does the same for PatrollingWayPoint.
			PatrolTimer = 0f;
			PatrolWaitTime = 0f;
			NewWayPoint = true;
		}
		else if (vStatus == eEnemyStatus.PatrollingTimer)
		{
			EnemyFollow = false;
			vEnemyStatus = eEnemyStatus.PatrollingTimer;
			PatrollingTimer();
			nav.enabled = true;
			nav.speed = EnemyWalkSpeed;
			AnimationStatus(vEnemyStatus);
			seeDistance = IniSeeDistance;
		}
		else if (vStatus == eEnemyStatus.PatrollingWayPoint)
		{
			EnemyFollow = false;
			vEnemyStatus = eEnemyStatus.PatrollingWayPoint;
			nav.enabled = true;
			nav.speed = EnemyWalkSpeed;
			PatrollingWayPoint();
			AnimationStatus(vEnemyStatus);
			seeDistance = IniSeeDistance;
		}
		else if (vStatus == eEnemyStatus.NearPoint)
		{
			// Navigation is turned off because these states place the enemy by setting its
			// position directly.
			nav.enabled = false;
			EnemyFollow = false;
			TeleportFollow();
		}
		else if (vStatus == eEnemyStatus.Teleport)
		{
			nav.enabled = false;
			EnemyFollow = false;
			TeleportFollow();
		}
		else if (vStatus == eEnemyStatus.JumpScare)
		{
			nav.enabled = false;
			EnemyFollow = false;
			Teleport();
		}
		else if (vStatus == eEnemyStatus.None)
		{
			nav.enabled = false;
			EnemyFollow = false;
		}
	}

	public virtual void AnimationStatus(eEnemyStatus vStatus)
	{
		// Each case clears every bool first, so exactly one movement animation is on; other states
		// leave the Animator as it is.
		switch (vStatus)
		{
		case eEnemyStatus.Follow:
			DisabledAnim();
			AnimRun(true);
			break;
		case eEnemyStatus.PatrollingTimer:
			DisabledAnim();
			AnimWalk(true);
			break;
		case eEnemyStatus.PatrollingWayPoint:
			DisabledAnim();
			AnimWalk(true);
			break;
		case eEnemyStatus.idle:
			DisabledAnim();
			AnimIdle(true);
			break;
		}
	}

	public virtual void PatrollingTimer()
	{
		// When the wait runs out, a random waypoint and a new wait of 30 to 299 s are picked.
		if (!(PatrolTimer < PatrolWaitTime))
		{
			nav.speed = 1;
			PatrolTimer = 0f;
			Point = UnityEngine.Random.Range(0, WayPoints.Length);
			PatrolWaitTime = UnityEngine.Random.Range(30, 300);
			nav.SetDestination(WayPoints[Point].transform.position);
		}
		else
		{
			// Arriving within 1 unit ends the wait early. With a 120 s wait reached after 40 s,
			// PatrolWaitTime becomes 0 and the next call, via Update's idle branch, picks a new
			// point.
			if (!(Vector3.Distance(transform.position, WayPoints[Point].transform.position) > 1f))
			{
				DisabledAnim();
				AnimIdle(true);
				nav.speed = 0f;
				vEnemyStatus = eEnemyStatus.idle;
				PatrolWaitTime = 0f;
			}
			PatrolTimer += Time.deltaTime;
		}
	}

	public virtual void PatrollingWayPoint()
	{
		if (NewWayPoint)
		{
			nav.speed = 1;
			PatrolTimer = 0f;
			Point = UnityEngine.Random.Range(0, WayPoints.Length);
			nav.SetDestination(WayPoints[Point].transform.position);
			NewWayPoint = false;
		}
		else if (!(Vector3.Distance(transform.position, WayPoints[Point].transform.position) > 1f))
		{
			vEnemyStatus = eEnemyStatus.idle;
			DisabledAnim();
			AnimIdle(true);
			nav.speed = 0f;
			PatrolTimer += Time.deltaTime;
			if (!(PatrolTimer < 10f))
			{
				vEnemyStatus = OriginStatus;
				NewWayPoint = true;
				PatrolTimer = 0f;
			}
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		// Once no door pause is running, staying in a door trigger keeps it open and returns an
		// enemy left in OpenDoor to the chase or its original state.
		if (other.gameObject.tag == "Door" || other.gameObject.name == "navMeshObs")
		{
			if (!OpenDoorEnter)
			{
				other.GetComponent<Open_Door>().open = true;
				if (vEnemyStatus == eEnemyStatus.OpenDoor && EnemyFollow)
				{
					vEnemyStatus = eEnemyStatus.Follow;
					Enemy_Status(vEnemyStatus);
				}
				if (vEnemyStatus == eEnemyStatus.OpenDoor && !EnemyFollow)
				{
					vEnemyStatus = OriginStatus;
					Enemy_Status(vEnemyStatus);
				}
			}
		}
		// Tags not listed leave ZoneTrigger unchanged.
		switch (other.gameObject.tag)
		{
		case "Basement":
			ZoneTrigger = 1;
			break;
		case "Floor1":
			ZoneTrigger = 2;
			break;
		case "Floor2":
			ZoneTrigger = 3;
			break;
		case "Stair":
			ZoneTrigger = 4;
			break;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Door" || other.gameObject.name == "navMeshObs")
		{
			// An already open door needs no pause; a closed one saves the current state and hands
			// the door to FixedUpdate's timer.
			if (other.GetComponent<Open_Door>().open)
			{
				OpenDoorEnter = false;
				other.GetComponent<Open_Door>().PressButtonEnemy = false;
			}
			else
			{
				BeforeStatus = vEnemyStatus;
				vEnemyStatus = eEnemyStatus.OpenDoor;
				OpenDoorEnter = true;
				Door = other.gameObject;
			}
		}
		if (vEnemyStatus == eEnemyStatus.Follow)
		{
			// While chasing a hidden player, the "SearchPlayer" trigger stops the enemy to search
			// and "EnterRoom" sets hiddenPlayer. FixedUpdate's 3 s search needs both.
			if (Player.GetComponent<TouchGUI>().StatusArea == "hiddenCloset" || Player.GetComponent<TouchGUI>().StatusArea == "hiddenBed")
			{
				if (other.gameObject.name == "SearchPlayer")
				{
					SearchPlayer = true;
					vEnemyStatus = eEnemyStatus.SearchPlayer;
					nav.speed = 0f;
					DisabledAnim();
					AnimIdle(true);
				}
				else
				{
					SearchPlayer = false;
				}
				if (other.gameObject.name == "EnterRoom")
				{
					hiddenPlayer = true;
				}
			}
			else
			{
				SearchPlayer = false;
				hiddenPlayer = false;
			}
		}
		// Entering DetectZone starts a chase regardless of range or zone.
		if (other.gameObject.name == "DetectZone" && !EnemyFollow)
		{
			Enemy_Status(eEnemyStatus.Follow);
		}
		if (other.gameObject.name == "DetectZone" && vEnemyStatus == eEnemyStatus.SearchPlayer)
		{
			Enemy_Status(eEnemyStatus.Follow);
		}
	}

	public virtual void TeleportFollow()
	{
		float nearestDistance = float.PositiveInfinity;
		Transform nearest = null;
		nearestWaypoints.Clear();
		// Squared distances keep the same ordering as real distances without a square root.
		// nearestWaypoints collects each new closest waypoint, so its last entry is the one
		// chosen.
		for (int index = 0; index < WayPointsShadow.Length; index++)
		{
			i++;
			Vector3 position = WayPointsShadow[index].transform.position;
			float sqrMagnitude = (position - Player.transform.position).sqrMagnitude;
			Vector3 vector = WayPointsShadow[index].transform.position - pointer.transform.position;
			if (!(sqrMagnitude >= nearestDistance))
			{
				nearest = WayPointsShadow[index].transform;
				nearestWaypoints.Add(nearest);
				nearestDistance = sqrMagnitude;
			}
		}
		gameObject.transform.position = nearest.transform.position;
	}

	public virtual void Teleport()
	{
		// Enemies tagged EnemyYellow jump among WayPointGhost2 points; all others use
		// WayPointGhost.
		if (gameObject.tag == "EnemyYellow")
		{
			int index = UnityEngine.Random.Range(0, WayPointsGhost2.Length);
			gameObject.transform.position = WayPointsGhost2[index].transform.position;
		}
		else
		{
			int index = UnityEngine.Random.Range(0, WayPointsGhost.Length);
			gameObject.transform.position = WayPointsGhost[index].transform.position;
		}
	}

	public virtual void LookPlayer()
	{
		transform.LookAt(Player.transform);
	}

	/// <summary>
	/// Clears all five Animator bools so the caller can set a single one.
	/// </summary>
	public virtual void DisabledAnim()
	{
		AnimAttack(false);
		AnimIdle(false);
		AnimWalk(false);
		AnimRun(false);
		AnimOpenDoor(false);
	}

	public virtual void AnimAttack(bool Value)
	{
		Anim.speed = 1f;
		Anim.SetBool("Attack", Value);
	}

	public virtual void AnimWalk(bool Value)
	{
		Anim.SetBool("Walk", Value);
	}

	public virtual void AnimRun(bool Value)
	{
		Anim.SetBool("Run", Value);
	}

	public virtual void AnimIdle(bool Value)
	{
		Anim.speed = 1f;
		Anim.SetBool("Idle", Value);
	}

	public virtual void AnimOpenDoor(bool Value)
	{
		Anim.speed = 1f;
		Anim.SetBool("Open", Value);
	}

	public virtual void AnimEnemySpeed(float Value)
	{
		Anim.SetFloat("EnemySpeed", Value);
	}

	public virtual void KillPlayer()
	{
		// The first call ends the player's run and shows the death scene; Kill keeps later calls
		// counting even out of range.
		if (!Player.GetComponent<TouchGUI>().Dead)
		{
			Player.GetComponent<TouchGUI>().Dead = true;
			BarMenu.SetActive(false);
			Joystick.SetActive(false);
			Player.SetActive(false);
			CamMenu.SetActive(false);
			DeadScene.SetActive(true);
			EnemyDead.SetActive(true);
			Kill = true;
		}
		if (Kill)
		{
			// After 3 s, the death count and total play time are saved. With TIME stored at 100
			// and PlayTimer at 25, TIME becomes 125. Setting timeScale to 0 then freezes the game
			// under the menu.
			if (!(TimerDead < 3f))
			{
				int deadCount;
				float playTime;
				float savedTime;
				playTime = GamePlay.GetComponent<GAMEPLAY>().PlayTimer;
				deadCount = PlayerPrefs.GetInt("DEAD");
				savedTime = PlayerPrefs.GetFloat("TIME");
				deadCount++;
				playTime = savedTime + playTime;
				PlayerPrefs.SetInt("DEAD", deadCount);
				PlayerPrefs.SetFloat("TIME", playTime);
				PlayerPrefs.Save();
				GamePlay.GetComponent<Language>().MenuLanguage();
				DeadMenu.SetActive(true);
				TimerDead = 0f;
				DeadAnimEnd = true;
				Kill = false;
				Time.timeScale = 0f;
			}
			else
			{
				TimerDead += Time.deltaTime;
			}
		}
	}
}
