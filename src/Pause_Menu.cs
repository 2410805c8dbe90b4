/*
 * Drives the pause, restart, home, items and game-over menus from UI buttons. It does this by
 * toggling panel GameObjects and setting Time.timeScale, and before any scene change it writes
 * PlayerPrefs keys. Pausing and opening the items menu reset both touch pads and freeze time at 0,
 * and unpausing or leaving sets it back to 1. The confirmation panels for restart (Menu2) and home
 * (Menu3) replace Menu, and their "No" handlers swap it back. The game-over handlers show their
 * own loading panel, then reuse _Continue or _Restart_Yes.
 */
using UnityEngine;

[System.Serializable]
public class Pause_Menu : MonoBehaviour
{

	public GameObject aPlayer;

	public GameObject Menu;
	public GameObject Menu2;
	public GameObject Menu3;
	public GameObject Menu4;

	public GameObject Book;
	public GameObject Cross;
	public GameObject Shape;
	public GameObject Clock;
	public GameObject Photo;
	public GameObject Skull;
	public GameObject MusicBox;

	public GameObject LoadingRestart;
	public GameObject LoadingHome;

	public GameObject LoadingGameOver;
	public GameObject LoadingGameOverRestart;
	public GameObject MenuGameOver;
	public GameObject MenuGameOverRestart;

	public UltimateJoystickJAVA moveTouchPad;
	public UltimateJoystickJAVA rotateTouchPad;	

	public Pause_Menu()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void _Continue()
	{
		// Time.timeScale is global and survives a scene load, so it is set back to 1 first to keep
		// the loaded scene from starting frozen.
		Time.timeScale = 1f;
		PlayerPrefs.SetString("OPTION", "Continue");
		PlayerPrefs.Save();
		Application.LoadLevel("1_Hospital");
	}

	public virtual void _Pause()
	{
		// The touch pads are reset before time stops at 0, which halts time-scaled movement until
		// a handler sets it back to 1.
		moveTouchPad.ResetUltimateJoystick();
		rotateTouchPad.ResetUltimateJoystick();
		Menu.SetActive(true);
		Time.timeScale = 0;
	}

	public virtual void _UnPause()
	{
		Menu.SetActive(false);
		Time.timeScale = 1f;
	}

	public virtual void _Restart()
	{
		Menu2.SetActive(true);
		Menu.SetActive(false);
	}

	public virtual void _Restart_Yes()
	{
		// Starting over writes NewGame and zeroes DEAD and TIME, and one Save call writes them all
		// before 1_Hospital loads.
		LoadingRestart.SetActive(true);
		Time.timeScale = 1f;
		PlayerPrefs.SetString("OPTION", "NewGame");
		PlayerPrefs.SetInt("DEAD", 0);
		PlayerPrefs.SetFloat("TIME", 0);
		PlayerPrefs.Save();
		Application.LoadLevel("1_Hospital");
	}

	public virtual void _Restart_No()
	{
		Menu2.SetActive(false);
		Menu.SetActive(true);
	}

	public virtual void _Enter_Items_Menu()
	{
		moveTouchPad.ResetUltimateJoystick();
		rotateTouchPad.ResetUltimateJoystick();
		Time.timeScale = 0;
		// Each true flag on Player_Items shows its matching icon, and a false flag leaves that
		// icon as it was.
		if (aPlayer.GetComponent<Player_Items>().MusicBox)
		{
			MusicBox.SetActive(true);
		}
		if (aPlayer.GetComponent<Player_Items>().Clock)
		{
			Clock.SetActive(true);
		}
		if (aPlayer.GetComponent<Player_Items>().Cross)
		{
			Cross.SetActive(true);
		}
		if (aPlayer.GetComponent<Player_Items>().Book)
		{
			Book.SetActive(true);
		}
		if (aPlayer.GetComponent<Player_Items>().Shape)
		{
			Shape.SetActive(true);
		}
		if (aPlayer.GetComponent<Player_Items>().Skull)
		{
			Skull.SetActive(true);
		}
		if (aPlayer.GetComponent<Player_Items>().Photo)
		{
			Photo.SetActive(true);
		}
		Menu4.SetActive(true);
	}

	public virtual void _Back_Items_Menu()
	{
		// Only Menu4 is hidden, and time resumes at 1.
		Time.timeScale = 1f;
		Menu4.SetActive(false);
	}

	public virtual void _Home()
	{
		Menu3.SetActive(true);
		Menu.SetActive(false);
	}

	public virtual void _Home_Yes()
	{
		LoadingHome.SetActive(true);
		Time.timeScale = 1f;
		// Going home keeps OPTION at Continue, then loads 1_Cover instead of 1_Hospital.
		PlayerPrefs.SetString("OPTION", "Continue");
		PlayerPrefs.Save();
		Application.LoadLevel("1_Cover");
	}

	public virtual void _Home_No()
	{
		Menu.SetActive(true);
		Menu3.SetActive(false);
	}

	public virtual void _GameOverContinue()
	{
		// This loading panel is shown in addition to anything _Continue does.
		LoadingGameOver.SetActive(true);
		_Continue();
	}

	public virtual void _GameOverRestart()
	{
		MenuGameOver.SetActive(false);
		MenuGameOverRestart.SetActive(true);
	}

	public virtual void _GameOverRestart_Yes()
	{
		// _Restart_Yes also turns on LoadingRestart, so both loading panels end up active.
		LoadingGameOverRestart.SetActive(true);
		_Restart_Yes();
	}

	public virtual void _GameOverRestart_No()
	{
		MenuGameOver.SetActive(true);
		MenuGameOverRestart.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
