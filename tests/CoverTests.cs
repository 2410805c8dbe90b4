/*
 * Runs the 1_Cover menu from different saved values and presses its buttons by name. It checks the
 * defaults written on start, the labels in each language, which panels show and hide, what
 * PlayerPrefs holds after each choice, and which level is loaded. Each Start clears the saved
 * values first, so every call begins from only the pairs passed to it.
 */
using UnityEngine;
using Xunit;
using static Play;

public class CoverTests
{
	[Fact]
	public void MenuStartWritesDefaultsAndShowsContinueBySavedOption()
	{
		// With nothing saved, the menu writes ENG and NORMAL and shows English labels.
		Start("1_Cover");
		Assert.Equal("ENG", PlayerPrefs.GetString("Language"));
		Assert.Equal("NORMAL", PlayerPrefs.GetString("Difficulty"));
		Assert.Equal("NEW GAME", Text("txtNewGame"));
		Assert.Equal("CONTINUE", Text("txtContinue"));
		Start("1_Cover", ("Language", "ESP"), ("OPTION", "NewGame"));
		Assert.Equal("JUEGO NUEVO", Text("txtNewGame"));
		// Continue hides when the saved OPTION is NewGame, and shows for both Continue and END.
		Assert.False(On("_Continue"));
		Start("1_Cover", ("OPTION", "Continue"));
		Assert.True(On("_Continue"));
		Start("1_Cover", ("OPTION", "END"));
		Assert.True(On("_Continue"));
	}

	[Fact]
	public void NewGameStartsAtOnceOrAsksOverSavedProgress()
	{
		// With no OPTION saved, New Game goes straight to the comic and resets DEAD and TIME to
		// zero.
		Start("1_Cover", ("DEAD", 3), ("TIME", 50f)).Do("NEW_GAME");
		Assert.Equal("1_Comic", Application.loadedLevelName);
		Assert.Equal("NewGame", PlayerPrefs.GetString("OPTION"));
		Assert.Equal(0, PlayerPrefs.GetInt("DEAD"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("TIME"));

		// With a finished run saved as END, New Game first asks on MenuRestart; No brings the main
		// buttons back.
		var game = Start("1_Cover", ("OPTION", "END"));
		game.Do("NEW_GAME");
		Assert.True(On("MenuRestart"));
		Assert.False(On("_NewGame"));
		game.Do("NEW_GAME_NO");
		Assert.False(On("MenuRestart"));
		Assert.True(On("_NewGame"));
		game.Do("NEW_GAME");
		game.Do("NEW_GAME_YES");
		Assert.Equal("1_Comic", Application.loadedLevelName);
		Assert.Equal("NewGame", PlayerPrefs.GetString("OPTION"));
	}

	[Fact]
	public void ContinueGoesToTheHospitalOrReplaysTheEnding()
	{
		Start("1_Cover", ("OPTION", "Continue")).Do("CONTINUE");
		Assert.Equal("1_Hospital", Application.loadedLevelName);
		Assert.Equal("Continue", PlayerPrefs.GetString("OPTION"));
		// END replays the ending in 1_Comic and keeps OPTION as END.
		Start("1_Cover", ("OPTION", "END")).Do("CONTINUE");
		Assert.Equal("1_Comic", Application.loadedLevelName);
		Assert.Equal("END", PlayerPrefs.GetString("OPTION"));
	}

	[Fact]
	public void ConfigSavesTheTogglesOnAcceptAndKeepsThemOnCancel()
	{
		var game = Start("1_Cover", ("Language", "ESP"), ("Difficulty", "HARD"));
		game.Do("CONFIG_INI");
		Assert.True(On("MenuConfig"));
		Assert.True(Get<UnityEngine.UI.Toggle>("tlEsp").isOn && Get<UnityEngine.UI.Toggle>("tlHard").isOn);
		Assert.False(Get<UnityEngine.UI.Toggle>("tlEng").isOn || Get<UnityEngine.UI.Toggle>("tlNormal").isOn);
		// The toggles are switched to English and Normal, and CONFIG true accepts them, so both
		// values are saved and the labels turn English.
		foreach (string tap in new[] { "tlEng.isOn true", "tlEsp.isOn false", "tlNormal.isOn true", "tlHard.isOn false", "CONFIG true" })
			game.Do(tap);
		Assert.Equal("ENG", PlayerPrefs.GetString("Language"));
		Assert.Equal("NORMAL", PlayerPrefs.GetString("Difficulty"));
		Assert.Equal("NEW GAME", Text("txtNewGame"));
		Assert.False(On("MenuConfig"));
		Assert.True(On("_NewGame"));
		// CONFIG false cancels: the Spanish choice is dropped and ENG stays saved.
		foreach (string tap in new[] { "CONFIG_INI", "tlEng.isOn false", "tlEsp.isOn true", "CONFIG false" })
			game.Do(tap);
		Assert.Equal("ENG", PlayerPrefs.GetString("Language"));
		Assert.False(On("MenuConfig"));
	}

	[Fact]
	public void ConfigShowsAnyOtherLanguageAsEspAndAnyOtherDifficultyAsHard()
	{
		// FRA is shown and saved as ESP, and EASY as HARD, while ENG and NORMAL keep their own
		// toggles.
		Start("1_Cover", ("Language", "FRA"), ("Difficulty", "EASY")).Do("CONFIG_INI");
		Assert.True(Get<UnityEngine.UI.Toggle>("tlEsp").isOn && Get<UnityEngine.UI.Toggle>("tlHard").isOn);
		Assert.Equal("ESP", PlayerPrefs.GetString("Language"));
		Assert.Equal("HARD", PlayerPrefs.GetString("Difficulty"));
		Start("1_Cover", ("Language", "ENG"), ("Difficulty", "NORMAL")).Do("CONFIG_INI");
		Assert.True(Get<UnityEngine.UI.Toggle>("tlEng").isOn && Get<UnityEngine.UI.Toggle>("tlNormal").isOn);
	}

	[Fact]
	public void HelpAndCreditsShowInTheSavedLanguageAndClose()
	{
		var game = Start("1_Cover", ("Language", "ESP"));
		game.Do("HELP");
		// Help opens only the Spanish page and hides the main buttons until it is closed; Credits
		// works the same way with its own buttons.
		Assert.True(On("MenuHelp") && On("MenuHelpESP"));
		Assert.False(On("MenuHelpENG") || On("_NewGame"));
		game.Do("HELP_Close");
		Assert.False(On("MenuHelp") || On("MenuHelpESP"));
		Assert.True(On("_NewGame"));
		game.Do("CREDITS");
		Assert.True(On("_Credits_Info_Esp") && On("_Credits_Close"));
		Assert.False(On("_Credits_Info") || On("_Quit"));
		game.Do("CREDITS_CLOSE");
		Assert.False(On("_Credits_Info_Esp") || On("_Credits_Close"));
		Assert.True(On("_Quit"));
	}

	[Fact]
	public void QuitAsksThenEndsTheGame()
	{
		var game = Start("1_Cover");
		// No only hides the question; Yes shows Loading and ends the game.
		game.Do("QUIT");
		Assert.True(On("MenuQuit"));
		game.Do("QUIT_NO");
		Assert.False(On("MenuQuit"));
		game.Do("QUIT");
		game.Do("QUIT_YES");
		Assert.True(On("Loading"));
		Assert.True(game.Ended);
	}

	[Fact]
	public void UiSoundsPlayTheirClip()
	{
		var game = Start("1_Cover");
		// Do returns what the frame printed, and a played clip appears there as ♪ followed by its
		// name.
		Assert.Contains("♪ Sound1", game.Do("Sounds 1"));
		Assert.Contains("♪ Sound2", game.Do("Sounds 2"));
		Assert.Contains("♪ Sound3", game.Do("Sounds 3"));
	}

	[Fact]
	public void ResolutionIsSetTo480By320FullScreen()
	{
		Start("1_Cover");
		// The stub's screen starts at 800 by 480, so these values come from the scene's scripts.
		Assert.Equal((480, 320, true), (Screen.width, Screen.height, Screen.fullScreen));
	}
}
