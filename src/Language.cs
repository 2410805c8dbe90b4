/*
 * Fills the in-game pause, game-over and end-screen labels in the stored language. Start calls
 * MenuLanguage once, which reads the language, the death count and the saved total time from
 * PlayerPrefs, formats the time through TotalTimer and then writes every label. Only ENG and ESP
 * are handled; any other stored value, including an unset key, leaves the labels as set in the
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class Language : MonoBehaviour
{
	//GAMEPLAY Objects
	public string cj;
	
	//Pause
	public UnityEngine.UI.Text txtObjects;
	public UnityEngine.UI.Text txtBack;
	public UnityEngine.UI.Text txtPause;
	public UnityEngine.UI.Text txtRestart;
	public UnityEngine.UI.Text txtContinue;
	public UnityEngine.UI.Text txtHome;
	public UnityEngine.UI.Text txtHomeTitle;
	public UnityEngine.UI.Text txtYesHome;
	public UnityEngine.UI.Text txtNoHome;
	public UnityEngine.UI.Text txtLoadingHome;
	public UnityEngine.UI.Text txtRestartTitle;
	public UnityEngine.UI.Text txtYesRestart;
	public UnityEngine.UI.Text txtNoRestart;
	public UnityEngine.UI.Text txtLoadingRestart;
	
	//GAMEOVER
	public UnityEngine.UI.Text txtGameOverTitle;
	public UnityEngine.UI.Text txtHomeGameOver;
	public UnityEngine.UI.Text txtContinueGameOver;
	public UnityEngine.UI.Text txtRestartGameOver;
	public UnityEngine.UI.Text txtLoadingGame;
	public UnityEngine.UI.Text txtRestartGameOverMenu;
	public UnityEngine.UI.Text txtYesRestartGameOverMenu;
	public UnityEngine.UI.Text txtNoRestartGameOverMenu;
	public UnityEngine.UI.Text txtLoadingGameOverRestart;
	public UnityEngine.UI.Text txtLoadingEnd;
	
	//END
	public UnityEngine.UI.Text txtTimer;	
	
	/// <summary>
	/// Total seconds loaded from the TIME key, not this scene's own timer.
	/// </summary>
	private float PlayTimer;
	string strTimer;
	
	public virtual void Start()
	{
		MenuLanguage();
	}
	
	public virtual void Update ()
	{
		
	}
	
	public virtual void MenuLanguage()
	{
		int TheDeath;
		
		cj = PlayerPrefs.GetString("Language");
		// Death count for the game-over title; a missing key reads as 0.
		TheDeath = PlayerPrefs.GetInt("DEAD");
		PlayTimer = PlayerPrefs.GetFloat("TIME");
		
		// Must run before the labels, because txtTimer reads strTimer.
		TotalTimer();
		
		if(cj == "ENG")
		{
			//GAMEPLAY Objects
			txtObjects.text = "OBJECTS";
			txtBack.text = "BACK";
			txtPause.text = "PAUSE";
			txtRestart.text = "RESTART";
			txtContinue.text = "CONTINUE";
			txtHome.text = "HOME";
			txtHomeTitle.text = "HOME?";
			txtYesHome.text = "YES";
			txtNoHome.text = "NO";
			txtLoadingHome.text = "LOADING...";
			txtRestartTitle.text = "RESTART?";
			txtYesRestart.text = "YES";
			txtNoRestart.text = "NO";
			txtLoadingRestart.text = "LOADING...";
			// The death count goes inside the brackets, so 3 gives YOU DIED! (3).
			txtGameOverTitle.text = "YOU DIED! (" + TheDeath + ")";
			txtHomeGameOver.text = "HOME";
			txtContinueGameOver.text = "CONTINUE";
			txtRestartGameOver.text = "RESTART";
			txtLoadingGame.text = "LOADING";
			txtRestartGameOverMenu.text = "RESTART";
			txtYesRestartGameOverMenu.text = "YES";
			txtNoRestartGameOverMenu.text = "NO";
			txtLoadingGameOverRestart.text = "LOADING...";
			txtLoadingEnd.text = "LOADING...";
			//END
			txtTimer.text = "TOTAL TIMER: " + strTimer;
		}
		else if(cj == "ESP")
		{
			//GAMEPLAY Objects
			txtObjects.text = "OBJETOS";
			txtBack.text = "REGRESAR";
			txtPause.text = "PAUSA";
			txtRestart.text = "REINICIAR";
			txtContinue.text = "CONTINUAR";
			txtHome.text = "INICIO";
			txtHomeTitle.text = "¿DESEA SALIR DE EL JUEGO?";
			txtYesHome.text = "SI";
			txtNoHome.text = "NO";
			txtLoadingHome.text = "LEYENDO...";
			txtRestartTitle.text = "¿DESEA REINICIAR EL JUEGO?";
			txtYesRestart.text = "SI";
			txtNoRestart.text = "NO";
			txtLoadingRestart.text = "LEYENDO...";
			txtGameOverTitle.text = "¡HAZ MUERTO! (" + TheDeath + ")";
			txtHomeGameOver.text = "INICIO";
			txtContinueGameOver.text = "CONTINUAR";
			txtRestartGameOver.text = "REINICIAR";
			txtLoadingGame.text = "LEYENDO...";
			txtRestartGameOverMenu.text = "¿DESEA REINICIAR EL JUEGO?";
			txtYesRestartGameOverMenu.text = "SI";
			txtNoRestartGameOverMenu.text = "NO";
			txtLoadingGameOverRestart.text = "LEYENDO...";
			txtLoadingEnd.text = "LEYENDO...";
			//END
			txtTimer.text = "TIEMPO TOTAL: " + strTimer;
		}
	}
	
	/// <summary>
	/// Splits seconds into whole minutes and seconds, each floored and padded to two digits.
	/// Example: 125.7 gives 2 and 5, so "02 : 05 " with a trailing space. Minutes are not wrapped
	/// into hours, so 3725 gives "62 : 05 ".
	/// </summary>
	public virtual void TotalTimer()
    {		
		float m;
		float s;

		m = Mathf.Floor(PlayTimer / 60);
        s = Mathf.Floor(PlayTimer % 60);
		
        strTimer = string.Format("{0:00} : {1:00} ", m, s);
	
    }
}
