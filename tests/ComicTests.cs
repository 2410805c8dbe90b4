/*
 * Drives the 1_Comic scene from chosen saved values and presses its page buttons by name. It
 * checks the page counter, which page and language layer is shown, when Prev and Next hide, and
 * which level Close loads.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ComicTests
{
	[Fact]
	public void NewGameStoryPagesOneToFiveInEnglishWhenNoLanguageIsSaved()
	{
		var game = Start("1_Comic", ("OPTION", "NewGame"));
		Assert.Equal("ENG", PlayerPrefs.GetString("Language"));
		Assert.Equal("1/5", Text("PageNumber"));
		Assert.True(On("P1") && On("P1_TXT_ENG"));
		Assert.False(On("btnPrev"));
		// Four Next presses go from page 1 to 5; Next hides on the last page as Prev does on the
		// first.
		for (int i = 0; i < 4; i++) game.Do("Next");
		Assert.Equal("5/5", Text("PageNumber"));
		Assert.False(On("btnNext"));
		game.Do("Prev");
		Assert.Equal("4/5", Text("PageNumber"));
		Assert.True(On("btnNext") && On("P4") && On("btnPrev"));
		for (int i = 0; i < 3; i++) game.Do("Prev");
		Assert.Equal("1/5", Text("PageNumber"));
		Assert.False(On("btnPrev"));
		// These are taken before Close, because the level load at the end of that frame clears the
		// scene's objects and builds the next scene.
		var loading = Find("Loading");
		var loadingText = Get<UnityEngine.UI.Text>("LoadingTxt");
		game.Do("Close");
		Assert.True(loading.activeSelf);
		Assert.Equal("LOADING...", loadingText.text);
		Assert.Equal("1_Hospital", Application.loadedLevelName);
	}

	[Fact]
	public void EndingStoryShowsResultsOnItsLastPage()
	{
		var game = Start("1_Comic", ("OPTION", "END"), ("Language", "ESP"), ("Difficulty", "HARD"), ("TIME", 3725.4f), ("DEAD", 2));
		Assert.Equal("1/5", Text("PageNumber"));
		Assert.True(On("P6") && On("P6_TXT_ESP"));
		Assert.False(On("btnPrev"));
		for (int i = 0; i < 4; i++) game.Do("Next");
		Assert.Equal("5/5", Text("PageNumber"));
		Assert.False(On("btnNext"));
		Assert.Equal("MODO:  DIFÍCIL", Text("P10_TXTMode_ESP"));
		// 3725.4 seconds is 62 minutes and 5.4 seconds, shown as "62 : 05 " with the fraction
		// dropped.
		Assert.Equal("TIEMPO:  62 : 05 ", Text("P10_TXTTime_ESP"));
		Assert.Equal("MUERTES:  2", Text("P10_TXTDeaths_ESP"));
		game.Do("Prev");
		Assert.True(On("btnNext"));
		game.Do("Close");
		Assert.Equal("1_Cover", Application.loadedLevelName);
	}
}
