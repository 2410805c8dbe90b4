/*
 * Checks the game's rules on the 1_Hospital scene: each row of a case table starts the scene from
 * saved key and value pairs, steps it with text commands, then reads UI text, active objects or
 * enemy fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules under the play: difficulty totals, the enemy schedule and the enemies' sight.</summary>
public class RuleTests
{
	[Fact]
	public void EachDifficultyHasItsSignTotalForTheCounterAndTheFinish()
	{
		foreach ((string difficulty, int total) in new[] { ("EASY", 12), ("NORMAL", 16), ("", 16), ("HARD", 19) })
		{
			// Items are saved at 99 and Sings one below the total, so a single press finishes; for
			// EASY that is 11, shown as 11/12.
			var saved = Items.Select(item => (item, (object)99)).Append(("OPTION", "Continue")).Append(("Sings", total - 1)).Append(("Difficulty", difficulty));
			var game = Start("1_Hospital", saved.ToArray());
			UnityEngine.UI.Text counter = Get<UnityEngine.UI.Text>("TextSings");
			Assert.Equal((total - 1) + "/" + total, counter.text);
			game.Aim(Shown("Sings1"));
			game.Do("wait 0.5");
			// Aiming and waiting alone keep the level; only the press fills the counter and loads
			// 1_Comic.
			Assert.Equal("1_Hospital", Application.loadedLevelName);
			game.Do("_PressButton");
			Assert.Equal(total + "/" + total, counter.text);
			game.Do("wait 0.1");
			Assert.Equal("1_Comic", Application.loadedLevelName);
		}
	}

	[Fact]
	public void NormalBringsEnemiesInLaterThanOtherDifficultiesAndWatchedCamerasHoldThemBack()
	{
		// timer is the expected arrival second, checked half a second either side: 40 s for NORMAL
		// with 4 signs, 30 s for HARD with none.
		foreach ((string difficulty, int signs, float timer) in new[] { ("NORMAL", 4, 40f), ("HARD", 0, 30f) })
		{
			var game = Start("1_Hospital", ("OPTION", "Continue"), ("Difficulty", difficulty), ("Sings", signs));
			game.Do("wait " + (timer - 0.5f));
			Assert.False(On("Enemy1"));
			game.Do("wait 1");
			Assert.True(On("Enemy1"));
		}
		// With camera 2 held on NORMAL, Enemy1 is still off after 51 s while Skull_Enemy is
		// active.
		var watched = Start("1_Hospital", ("OPTION", "Continue"), ("Difficulty", "NORMAL"));
		watched.Do("Cameras 2");
		watched.Do("wait 51");
		Assert.False(On("Enemy1"));
		Assert.True(On("Skull_Enemy"));
	}

	[Fact]
	public void MoreSignsMakeTheEnemiesFaster()
	{
		// Speeds rise with signs and difficulty: NORMAL at 10 signs gives ghost 4 and enemy 3,
		// HARD at 10 gives 5 and 4.
		foreach ((string difficulty, int signs, int ghost, int enemy) in new[] { ("NORMAL", 3, 3, 3), ("NORMAL", 10, 4, 3), ("NORMAL", 12, 5, 4), ("NORMAL", 13, 5, 5), ("HARD", 10, 5, 4), ("HARD", 16, 5, 5) })
		{
			Start("1_Hospital", ("OPTION", "Continue"), ("Difficulty", difficulty), ("Sings", signs)).Do("wait 0.05");
			Assert.Equal((ghost, enemy), (Get<ENEMY_2>("Ghost1").EnemyRunSpeed, Get<ENEMY_2>("Enemy1").EnemyRunSpeed));
			Assert.Equal(signs >= 10, On("Enemy1") && On("Skull_Enemy"));
		}
	}

	[Fact]
	public void EnemiesSeeThePlayerInRangeInTheirZoneOrFromTheStairWhenNotHidden()
	{
		// Hiding in the closet or standing 1300 units away blocks sight even in the enemy's own
		// zone.
		foreach ((string enemy, string steps, bool sees) in new[]
		{
			("Ghost1", "stay Player Basement", true),
			("Ghost1", "stay Player Floor1", false),
			("Ghost1", "stay Ghost1 Stair", true),
			("Ghost1", "enter Closet Player;stay Player Basement", false),
			("Ghost1", "move Player 0 0 1500;stay Player Basement", false),
			("Ghost2", "move Ghost2 0 0 202;stay Player Floor2", true),
			("Ghost2", "move Ghost2 0 0 204;stay Player Floor2", false),
		})
		{
			var game = Start("1_Hospital", ("OPTION", "Continue"));
			// Distances are measured from here: Ghost2 at z 202 is 2 units away and sees, at 204
			// it is 4 away and does not.
			game.Do("move Player 0 0 200");
			foreach (string step in steps.Split(';')) game.Do(step);
			game.Do("wait 0.1");
			Assert.Equal(sees, Get<ENEMY_2>(enemy).EnemyFollow);
		}
	}
}
