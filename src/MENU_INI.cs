/*
 * Runs the main menu. Start fills in ENG and NORMAL when the stored language or difficulty is
 * unset, reads the saved OPTION state to show or hide Continue, then writes the labels. Button
 * handlers hide the main buttons through Menu_Disable, open a panel and restore the buttons on
 * close. New game and continue end in a scene load, and quit ends in Application.Quit. OPTION,
 * DEAD, TIME, Language and Difficulty are the PlayerPrefs keys shared with the gameplay scenes.
 */
using UnityEngine;

[System.Serializable]
public class MENU_INI : MonoBehaviour
{
	//Texts
	public UnityEngine.UI.Text txtPI;
	public UnityEngine.UI.Text txtNewGame;
	public UnityEngine.UI.Text txtContinue;
	public UnityEngine.UI.Text txtConfig;
	public UnityEngine.UI.Text txtHelp;
	public UnityEngine.UI.Text txtCredits;
	public UnityEngine.UI.Text txtQuit;
	public UnityEngine.UI.Text txtMsgQuit;
	public UnityEngine.UI.Text txtMsgNewGame;
	public UnityEngine.UI.Text txtLoading;
	public UnityEngine.UI.Text txtCreditsClose;
	public UnityEngine.UI.Text txtYesNewGame;
	public UnityEngine.UI.Text txtNoNewGame;
	public UnityEngine.UI.Text txtYesQuit;
	public UnityEngine.UI.Text txtNoQuit;
	public UnityEngine.UI.Text txtCloseCredits;
	public UnityEngine.UI.Text txtMenuConfig;
	public UnityEngine.UI.Text txtLanguage;
	public UnityEngine.UI.Text txtDifficulty;
	public UnityEngine.UI.Text txtNormal;
	public UnityEngine.UI.Text txtHard;
	public UnityEngine.UI.Text txtAccept;
	public UnityEngine.UI.Text txtCancel;
	
	
	//Objects
	public GameObject _NewGame;
	public GameObject _Continue;
	public GameObject _Config;
	public GameObject _Help;
	public GameObject _Credits;
	public GameObject _Credits_Info;
	public GameObject _Credits_Info_Esp;
	public GameObject _Credits_Close;
	public GameObject _Quit;
	public GameObject Loading;	
	
	public GameObject MenuConfig;
	public GameObject MenuRestart;
	public GameObject MenuQuit;
	public GameObject MenuHelp;
	public GameObject MenuHelpESP;
	public GameObject MenuHelpENG;
	//Toogles
	public UnityEngine.UI.Toggle tlEng;
	public UnityEngine.UI.Toggle tlEsp;
	public UnityEngine.UI.Toggle tlNormal;
	public UnityEngine.UI.Toggle tlHard;
	
	
	
	//Values	
	string Option;
	public string Language;
	public string Difficulty;
	
	public MENU_INI()
	{
		Language = "";
	}
	
	public virtual void Start()
	{		
		Language = PlayerPrefs.GetString("Language");
		Difficulty = PlayerPrefs.GetString("Difficulty");
		
		if(Language == "")
		{
			Language = "ENG";
			PlayerPrefs.SetString("Language",Language);
			PlayerPrefs.Save();
		}
		
		if(Difficulty == "")
		{
			Difficulty = "NORMAL";
			PlayerPrefs.SetString("Difficulty",Difficulty);
			PlayerPrefs.Save();
		}
		
		
		Option = PlayerPrefs.GetString("OPTION");
		
		btnContinue(true);
		MenuLanguage();
	}
	
	/// <summary>
	/// Continue is always hidden after a new game and follows Disable when progress or a finished
	/// game exists; any other OPTION value, including unset, leaves it as the scene has it.
	/// Menu_Disable goes through here, so reopening the menu never shows Continue for a fresh game.
	/// </summary>
	public virtual void btnContinue(bool Disable)
	{
		if(Option == "NewGame")
			_Continue.SetActive(false);
		
		if(Option == "Continue")
			_Continue.SetActive(Disable);
		
		if(Option == "END")
			_Continue.SetActive(Disable);
	}
	
	public virtual void Update ()
	{
		
	}

	public virtual void NEW_GAME()
	{		
		// Only existing progress needs the overwrite confirmation; otherwise the game starts at
		// once.
		if(Option == "Continue" || Option == "END")
		{
			Menu_Disable(false);
			MenuRestart.SetActive(true);
		}
		else
			NEW_GAME_YES();
	}
	
	public virtual void NEW_GAME_YES()
	{
		Loading.SetActive(true);
		
		// Resets the shared progress keys before loading, so the death count and total time start
		// again from 0.
		PlayerPrefs.SetString("OPTION", "NewGame");	
		PlayerPrefs.SetInt("DEAD", 0);
		PlayerPrefs.SetFloat("TIME", 0);
		PlayerPrefs.Save();
		Application.LoadLevel("1_Comic");	
	}
	
	public virtual void NEW_GAME_NO()
	{
		Menu_Disable(true);
		MenuRestart.SetActive(false);
	}
	
	public virtual void CONTINUE()
	{
		Loading.SetActive(true);
		
		// A finished game replays the comic scene with OPTION still END; otherwise OPTION becomes
		// Continue and play resumes in the hospital scene.
		if(Option == "END")
		{
			Application.LoadLevel("1_Comic");	
		}
		else
		{
			PlayerPrefs.SetString("OPTION", "Continue");	
			PlayerPrefs.Save();
			Application.LoadLevel("1_Hospital");	
		}
	}
	
	public virtual void CONFIG_INI()
	{
		Menu_Disable(false);
		MenuConfig.SetActive(true);
		
		Language = PlayerPrefs.GetString("Language");
		Difficulty = PlayerPrefs.GetString("Difficulty");
		
		// Normalizes the stored values to the two choices the toggles offer. Anything other than
		// empty or ENG becomes ESP, and anything other than empty or NORMAL, including EASY,
		// becomes HARD. These writes are not followed by Save here.
		if(Language == "" || Language == "ENG")
		{
			Language = "ENG";
			PlayerPrefs.SetString("Language", Language);			
			tlEsp.isOn = false;
			tlEng.isOn = true;
		}
		else
		{
			Language = "ESP";
			PlayerPrefs.SetString("Language", Language);			
			tlEsp.isOn = true;
			tlEng.isOn = false;
		}
		
		if(Difficulty == "" || Difficulty == "NORMAL")
		{
			Difficulty = "NORMAL";
			PlayerPrefs.SetString("Difficulty", Difficulty);			
			tlNormal.isOn = true;
			tlHard.isOn = false;
		}
		else
		{
			Difficulty = "HARD";
			PlayerPrefs.SetString("Difficulty", Difficulty);			
			tlNormal.isOn = false;
			tlHard.isOn = true;
		}
	}	

	public virtual void CONFIG(bool Accept)
	{
		// Accept copies the toggles into PlayerPrefs and saves, while cancel keeps whatever
		// CONFIG_INI wrote; both paths relabel the menu and restore the buttons.
		if(Accept)
		{
			if(tlEng.isOn)
				Language = "ENG";
			else
				Language = "ESP";
			
			if(tlNormal.isOn)
				Difficulty = "NORMAL";
			else
				Difficulty = "HARD";
			
			PlayerPrefs.SetString("Language", Language);
			PlayerPrefs.SetString("Difficulty", Difficulty);
			PlayerPrefs.Save();
		}
		
		MenuLanguage();
		Menu_Disable(true);
		MenuConfig.SetActive(false);
	}
	
	public virtual void HELP()
	{
		Menu_Disable(false);
		MenuHelp_Disable(true);
		
		// One help panel opens for ENG or ESP; any other value opens only the shared MenuHelp
		// object.
		if(Language == "ENG")
			MenuHelpENG.SetActive(true);
		
		if(Language == "ESP")
			MenuHelpESP.SetActive(true);
	}	


	public virtual void HELP_Close()
	{
		MenuHelp_Disable(false);
		
		if(Language == "ENG")
			MenuHelpENG.SetActive(false);
		
		if(Language == "ESP")
			MenuHelpESP.SetActive(false);
		
		Menu_Disable(true);
	}
	
	public virtual void CREDITS()
	{
		Menu_Disable(false);
		Credits_Disable(true);
	}	
	
	public virtual void CREDITS_CLOSE()
	{
		Menu_Disable(true);
		Credits_Disable(false);
	}
	
	public virtual void MenuHelp_Disable(bool Disable)
	{
		MenuHelp.SetActive(Disable);
	}	
	
	/// <summary>
	/// The credits text follows the current language, while the close button is toggled in every
	/// case.
	/// </summary>
	public virtual void Credits_Disable(bool Disable)
	{
		if(Language == "ENG")
			_Credits_Info.SetActive(Disable);
	
		if(Language == "ESP")
			_Credits_Info_Esp.SetActive(Disable);
		
		_Credits_Close.SetActive(Disable);
	}
	
	/// <summary>
	/// Shows or hides all main buttons together; Continue goes through btnContinue so its
	/// saved-state rule still applies.
	/// </summary>
	public virtual void Menu_Disable(bool Disable)
	{
		_NewGame.SetActive(Disable);
		btnContinue(Disable);
		_Config.SetActive(Disable);
		_Help.SetActive(Disable);
		_Credits.SetActive(Disable);
		_Quit.SetActive(Disable);
	}
	
	public virtual void QUIT()
	{
		Menu_Disable(false);
		MenuQuit.SetActive(true);
	}
	
	public virtual void QUIT_YES()
	{
		Loading.SetActive(true);
		
		Application.Quit();
	}
	
	public virtual void QUIT_NO()
	{
		// Clears Loading and the quit dialog before the main buttons return.
		Loading.SetActive(false);
		MenuQuit.SetActive(false);		
		Menu_Disable(true);
	}
	
	public virtual void MenuLanguage()
	{
		// Re-reads the language from PlayerPrefs, which also resets the Language field; a value
		// other than ENG or ESP leaves every label unchanged.
		Language = PlayerPrefs.GetString("Language");
		if(Language == "ENG")
		{
			txtPI.text = "PARANORMAL INVESTIGATION";
			
			txtNewGame.text = "NEW GAME";
			txtContinue.text = "CONTINUE";
			txtConfig.text = "CONFIG";
			txtHelp.text = "HELP";
			txtCredits.text = "CREDITS";
			txtQuit.text = "QUIT";
			
			txtMsgQuit.text = "DO YOU WANT TO QUIT THE GAME?";
			
			txtMsgNewGame.text = "saved progress will be lost, continue?";
			
			txtLoading.text = "LOADING...";
			
			txtYesNewGame.text = "YES";
			txtNoNewGame.text = "NO";
			txtYesQuit.text = "YES";
			txtNoQuit.text = "NO";
			
			txtCloseCredits.text = "CLOSE";
			
			txtMenuConfig.text = "CONFIG";
			txtLanguage.text = "LANGUAGE:";
			txtDifficulty.text = "DIFFICULTY:";
			txtNormal.text = "NORMAL";
			txtHard.text = "HARD";
			txtAccept.text = "ACCEPT";
			txtCancel.text = "CANCEL";
		}
		else if(Language == "ESP")
		{
			txtPI.text = "INVESTIGACIÓN PARANORMAL";
		
			txtNewGame.text = "JUEGO NUEVO";
			txtContinue.text = "CONTINUAR";
			txtConfig.text = "CONFIGURAR";
			txtHelp.text = "AYUDA";
			txtCredits.text = "CREDITOS";
			txtQuit.text = "SALIR";
			
			
			txtMsgQuit.text = "¿DESEAS SALIR DEL JUEGO?";
			
			txtMsgNewGame.text = "¿SE PERDERA EL PROGRESO GUARDADO, DESEA CONTINUAR?";
			
			txtLoading.text = "LEYENDO...";
			
			txtYesNewGame.text = "SI";
			txtNoNewGame.text = "NO";
			txtYesQuit.text = "SI";
			txtNoQuit.text = "NO";
			
			txtCloseCredits.text = "CERRAR";
			
			txtMenuConfig.text = "CONFIGURACIÓN";
			txtLanguage.text = "IDIOMA:";
			txtDifficulty.text = "DIFICULTAD:";
			txtNormal.text = "NORMAL";
			txtHard.text = "DIFÍCIL";
			txtAccept.text = "ACEPTAR";
			txtCancel.text = "CANCELAR";
		}
	}	
}
