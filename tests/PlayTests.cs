/*
 * Starts 1_Hospital with chosen saved values, then moves objects, fires trigger events and lets
 * time pass through game.Do. It checks where signs and items are placed, collecting, the finish,
 * the enemy timers, states and chase, and the pause, items and game-over menus. Time.timeScale is
 * read back after the menus, because the frame loop multiplies each step by it and skips
 * FixedUpdate while it is 0.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Signs, items, the finish, the enemies and the menus of 1_Hospital.</summary>
public class PlayTests
{
	/// <summary>
	/// Ghosts are read through their ENEMY_2 component for status, follow flag and animator.
	/// </summary>
	static ENEMY_2 Enemy(string name) => Get<ENEMY_2>(name);

	[Fact]
	public void NewPlacementShowsOneSpotATagAndSavesIt()
	{
		// A saved Sings of 7 is dropped on a new game: the count resets to 0 and OPTION becomes
		// Continue.
		Start("1_Hospital", ("OPTION", "NewGame"), ("Difficulty", "HARD"), ("Sings", 7));
		// Each tag's single spot sits at z = 20 + 10 × the index saved for that tag, so a saved 2
		// puts it at z 40.
		foreach (string tag in Enumerable.Range(1, 19).Select(i => "Sings" + i).Concat(Items))
			Assert.Equal(20 + 10 * PlayerPrefs.GetInt(tag), Shown(tag).transform.position.z);
		Assert.Equal(0, PlayerPrefs.GetInt("Sings"));
		Assert.Equal("Continue", PlayerPrefs.GetString("OPTION"));
		Assert.Equal("0/19", Text("TextSings"));
	}

	[Fact]
	public void ContinuePlacementRestoresSpotsAndHeldItems()
	{
		// On Continue, Sings1 keeps its saved index 1, so its spot is at z 30. A saved 99 marks a
		// sign or item as taken, so Sings3 and Skull show no spot and the Skull is held.
		Start("1_Hospital", ("OPTION", "Continue"), ("Sings", 5), ("Sings1", 1), ("Sings3", 99), ("Skull", 99));
		Assert.Equal(30f, Shown("Sings1").transform.position.z);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Sings3"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Skull"));
		Player_Items items = Get<Player_Items>("Player");
		Assert.True(items.Skull);
		Assert.False(items.Book || items.Cross || items.Shape || items.Clock || items.Photo || items.MusicBox);
		Assert.Equal(5, items.Sings);
		Assert.Equal("5/16", Text("TextSings"));
	}

	[Fact]
	public void CollectingASignUnderTheCrosshairCountsItOnce()
	{
		var game = Start("1_Hospital", ("OPTION", "NewGame"));
		GameObject sign = Shown("Sings1");
		game.Do("enter Detector Sing_Trigger");
		game.Aim(sign);
		// Moving off the sign hides the icon, and a press there counts nothing.
		game.Do("move Player 0 0 0");
		Assert.False(On("IconSing"));
		game.Do("_PressButton");
		Assert.Equal(0, PlayerPrefs.GetInt("Sings"));
		game.Aim(sign);
		Assert.True(On("IconSing"));
		game.Do("wait 0.5");
		Assert.Equal(0, PlayerPrefs.GetInt("Sings"));
		game.Do("_PressButton");
		Assert.Equal(1, PlayerPrefs.GetInt("Sings"));
		Assert.Equal("1/16", Text("TextSings"));
		Assert.False(Get<AudioSource>("Detector").isPlaying);
		Assert.Same(Get<Detector>("Detector").ScreenDetectorNotGhost, Get<Renderer>("ScreenDetector").material.mainTexture);
		// Particles, the sound, the saved 99 and the destroyed sign all come within 0.2 seconds
		// after the press, and the count stays at 1.
		string printed = game.Do("wait 0.2");
		Assert.Contains("+Particles(Clone)", printed);
		Assert.Contains("♪ SoundParticle", printed);
		Assert.Equal(99, PlayerPrefs.GetInt("Sings1"));
		// A destroyed Unity object tests false.
		Assert.False(sign);
		Assert.Equal(1, PlayerPrefs.GetInt("Sings"));
	}

	[Fact]
	public void CollectingAnItemHoldsItWithoutCountingASign()
	{
		var game = Start("1_Hospital", ("OPTION", "NewGame"));
		// An item under the crosshair shows InsideIcon; collecting it saves 99 and removes its
		// spot without raising the sign count.
		game.Aim(Shown("Book"));
		Assert.True(On("InsideIcon"));
		game.Do("_PressButton");
		game.Do("wait 0.2");
		Assert.True(Get<Player_Items>("Player").Book);
		Assert.Equal(99, PlayerPrefs.GetInt("Book"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Book"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sings"));
	}

	[Fact]
	public void TheLastSignWithAllItemsEndsTheRun()
	{
		// With every item saved as 99 and 15 signs counted, Sings1 is the sixteenth of 16.
		var saved = Items.Select(item => (item, (object)99)).Append(("OPTION", "Continue")).Append(("Sings", 15)).Append(("TIME", 100f));
		var game = Start("1_Hospital", saved.ToArray());
		GameObject loadingEnd = Find("LoadingEnd");
		game.Aim(Shown("Sings1"));
		game.Do("wait 1");
		Assert.Equal("1_Hospital", Application.loadedLevelName);
		game.Do("_PressButton");
		game.Do("wait 0.1");
		Assert.True(loadingEnd.activeSelf);
		// TIME started at 100 and grows by the roughly 1.1 seconds played here, so it lands
		// between 101 and 102.
		Assert.InRange(PlayerPrefs.GetFloat("TIME"), 101f, 102f);
		Assert.Equal("END", PlayerPrefs.GetString("OPTION"));
		// The finish saves OPTION as END and loads 1_Comic, which plays the ending story.
		Assert.Equal("1_Comic", Application.loadedLevelName);
	}

	[Fact]
	public void EnemiesComeInAfterTheirCameraTimers()
	{
		var game = Start("1_Hospital", ("OPTION", "NewGame"), ("Difficulty", "NORMAL"));
		foreach (string tag in new[] { "JumpScareGhost", "JumpScareGhost2", "JumpScareGhost3" })
			Shown(tag);
		Assert.True(On("Ghost1") && On("Ghost2") && On("Body") && On("SkeletonStatic"));
		// Enemy1 and Skull_Enemy are still hidden at 49.5 seconds and appear by 50.5, when Body
		// and SkeletonStatic hide, so their timer ends between the two waits.
		game.Do("wait 49.5");
		Assert.False(On("Enemy1") || On("Skull_Enemy"));
		game.Do("wait 1");
		Assert.True(On("Enemy1") && On("Skull_Enemy"));
		Assert.False(On("Body") || On("SkeletonStatic"));
	}

	[Fact]
	public void HorrorClipsPlayOnlyWhileNoEnemyFollows()
	{
		var game = Start("1_Hospital", ("OPTION", "NewGame"));
		// No horror clip plays in the first 9.5 seconds; one plays within the next 5.
		Assert.DoesNotContain("♪ Horror", game.Do("wait 9.5"));
		Assert.Contains("♪ Horror", game.Do("wait 5"));
		// Moving the player away and into the Basement makes Ghost1 follow, and no horror clip
		// plays during 15 seconds of chase.
		game.Do("move Player 0 0 200");
		game.Do("stay Player Basement");
		Assert.True(Enemy("Ghost1").EnemyFollow);
		Assert.DoesNotContain("♪ Horror", game.Do("wait 15"));
		// Hiding in the closet while Ghost1 enters the room and searches ends the chase within 3.5
		// seconds, and horror clips come back within 14.5.
		foreach (string step in new[] { "enter Closet Player", "enter Ghost1 EnterRoom", "enter Ghost1 SearchPlayer", "wait 3.5" })
			game.Do(step);
		Assert.False(Enemy("Ghost1").EnemyFollow);
		Assert.Contains("♪ Horror", game.Do("wait 14.5"));
	}

	[Fact]
	public void AnEnemyThatSeesThePlayerChasesAndKills()
	{
		var game = Start("1_Hospital", ("OPTION", "NewGame"), ("Language", "ENG"));
		// The output of both calls is joined so the follow clip is found whichever frame plays it.
		string printed = game.Do("stay Player Basement") + game.Do("wait 0.1");
		ENEMY_2 ghost = Enemy("Ghost1");
		Assert.True(ghost.EnemyFollow);
		Assert.True(ghost.Anim.GetBool("Run"));
		Assert.Same(ghost.SoundFollow, ghost.GetComponent<AudioSource>().clip);
		Assert.Contains("♪ FollowAudio", printed);
		Assert.Same(Get<TouchGUI>("Player").FollowAudio, Get<AudioSource>("Player").clip);
		// Nine seconds of chase reach the player: it is marked dead, DeadScene and EnemyDead show,
		// Player hides, and DEAD is not yet raised.
		game.Do("wait 9");
		Assert.True(Get<TouchGUI>("Player").Dead);
		Assert.True(On("DeadScene") && On("EnemyDead"));
		Assert.False(On("Player"));
		Assert.Equal(0, PlayerPrefs.GetInt("DEAD"));
		// After the 3.1 second wait, DEAD becomes 1, TIME is saved, the title shows the count and
		// the game stops with timeScale 0.
		game.Do("move Ghost1 0 0 200");
		game.Do("wait 3.1");
		Assert.Equal(1, PlayerPrefs.GetInt("DEAD"));
		Assert.True(PlayerPrefs.GetFloat("TIME") > 5f);
		Assert.Equal("YOU DIED! (1)", Text("txtGameOverTitle"));
		Assert.True(On("DeadMenu"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PatrolTeleportAndNearPointMoveAsTheirStatusSays()
	{
		var game = Start("1_Hospital", ("OPTION", "NewGame"));
		// Ghost2 stays at z -200 through 7.5 seconds, while Ghost3 reaches WayPointShadow2 and
		// then WayPointOut 3 seconds later.
		game.Do("move Player 8 0 0");
		game.Do("move Ghost2 0 0 -200");
		game.Do("wait 7.5");
		Assert.Equal(-200f, Find("Ghost2").transform.position.z);
		Assert.Equal(Find("WayPointShadow2").transform.position, Find("Ghost3").transform.position);
		game.Do("wait 3");
		Assert.Equal(Find("WayPointOut").transform.position, Find("Ghost3").transform.position);
		ENEMY_2 patrol = Enemy("Ghost1");
		// The patrolling ghost stands idle within 1 unit of some WayPoint.
		Assert.Contains(GameObject.FindGameObjectsWithTag("WayPoint"), p => Vector3.Distance(patrol.transform.position, p.transform.position) <= 1f);
		Assert.True(patrol.Anim.GetBool("Idle"));
		Assert.False(patrol.Anim.GetBool("Walk"));
		game.Do("wait 3");
		var ghostSpots = GameObject.FindGameObjectsWithTag("WayPointGhost2").Select(p => p.transform.position).ToHashSet();
		Assert.Contains(Find("Ghost2").transform.position, ghostSpots);
		// With its teleport timer narrowed to between 0 and 1, 100 frames of 0.02 seconds must
		// visit every WayPointGhost2 spot and no other spot.
		Enemy("Ghost2").GhostTeleportTimerMax = 1;
		Enemy("Ghost2").GhostTeleportTimerMin = 0;
		game.Do("wait 13.1");
		var visited = new System.Collections.Generic.HashSet<Vector3>();
		for (int frame = 0; frame < 100; frame++)
		{
			game.Do("wait 0.02");
			visited.Add(Find("Ghost2").transform.position);
		}
		Assert.Equal(ghostSpots, visited);
	}

	[Fact]
	public void AnEnemyStopsAtAClosedDoorThenOpensIt()
	{
		var game = Start("1_Hospital", ("OPTION", "NewGame"));
		// Ghost1 stops at speed 0 to open the door, which opens 0.7 seconds later with its sound.
		// Ghost2 takes the Teleport status instead.
		game.Do("enter Ghost1 Door");
		game.Do("enter Ghost2 Door");
		game.Do("wait 1.5");
		ENEMY_2 ghost = Enemy("Ghost1");
		Assert.Equal(eEnemyStatus.OpenDoor, ghost.vEnemyStatus);
		Assert.True(ghost.Anim.GetBool("Open"));
		Assert.Equal(0f, ghost.GetComponent<NavMeshAgent>().speed);
		Assert.False(Get<Open_Door>("Door").open);
		string printed = game.Do("wait 0.7");
		Assert.True(Get<Open_Door>("Door").open);
		Assert.Contains("♪ SoundOpenDoor", printed);
		Assert.Contains(ghost.vEnemyStatus, new[] { eEnemyStatus.PatrollingWayPoint, eEnemyStatus.idle });
		Assert.Equal(eEnemyStatus.Teleport, Enemy("Ghost2").vEnemyStatus);
	}

	[Fact]
	public void AChasingEnemySearchesAHiddenPlayerThenGivesUpOrChases()
	{
		var game = Start("1_Hospital", ("OPTION", "NewGame"));
		ENEMY_2 ghost = Enemy("Ghost1");
		// Once chased and then hidden, the player is searched for at speed 0 through 2.8 seconds;
		// by 3.2 Ghost1 gives up and the player's clip is back to NormalAudio.
		foreach (string step in new[] { "move Player 0 0 200", "stay Player Basement", "enter Closet Player", "enter Ghost1 EnterRoom", "enter Ghost1 SearchPlayer", "wait 2.8" })
			game.Do(step);
		Assert.Equal(eEnemyStatus.SearchPlayer, ghost.vEnemyStatus);
		Assert.Equal(0f, ghost.GetComponent<NavMeshAgent>().speed);
		game.Do("wait 0.4");
		Assert.False(ghost.EnemyFollow);
		Assert.Contains(ghost.vEnemyStatus, new[] { eEnemyStatus.PatrollingWayPoint, eEnemyStatus.idle });
		Assert.Same(Get<TouchGUI>("Player").NormalAudio, Get<AudioSource>("Player").clip);
		// Leaving the closet one second into a search turns it back into a chase at speed 3.
		foreach (string step in new[] { "exit Closet Player", "enter Closet Player", "enter Ghost1 EnterRoom", "enter Ghost1 SearchPlayer", "wait 1", "exit Closet Player", "wait 0.1" })
			game.Do(step);
		Assert.Equal(eEnemyStatus.Follow, ghost.vEnemyStatus);
		Assert.Equal(3f, ghost.GetComponent<NavMeshAgent>().speed);
	}

	[Fact]
	public void PauseMenuPausesRestartsGoesHomeAndContinues()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"), ("Sings", 5), ("DEAD", 2), ("TIME", 9f));
		// Pausing shows Menu and sets timeScale to 0; each No answer returns to Menu.
		game.Do("_Pause");
		Assert.True(On("Menu"));
		Assert.Equal(0f, Time.timeScale);
		game.Do("_UnPause");
		Assert.False(On("Menu"));
		Assert.Equal(1f, Time.timeScale);
		game.Do("_Restart");
		Assert.True(On("Menu2") && !On("Menu"));
		game.Do("_Restart_No");
		Assert.True(On("Menu") && !On("Menu2"));
		game.Do("_Restart");
		// Restart Yes clears DEAD, TIME and Sings and reloads 1_Hospital, and game goes on driving
		// the reloaded scene.
		game.Do("_Restart_Yes");
		Assert.Equal((0, 0f, 0), (PlayerPrefs.GetInt("DEAD"), PlayerPrefs.GetFloat("TIME"), PlayerPrefs.GetInt("Sings")));
		Assert.Equal("1_Hospital", Application.loadedLevelName);
		game.Do("_Home");
		Assert.True(On("Menu3"));
		game.Do("_Home_No");
		Assert.True(On("Menu") && !On("Menu3"));
		game.Do("_Home");
		// Home Yes loads 1_Cover and leaves OPTION as Continue, which the cover turns into a
		// return to 1_Hospital.
		game.Do("_Home_Yes");
		Assert.Equal("1_Cover", Application.loadedLevelName);
		Assert.Equal("Continue", PlayerPrefs.GetString("OPTION"));
		game = Start("1_Hospital", ("OPTION", "Continue"));
		game.Do("_Pause");
		game.Do("_Continue");
		Assert.Equal((1f, "1_Hospital", "Continue"), (Time.timeScale, Application.loadedLevelName, PlayerPrefs.GetString("OPTION")));
	}

	[Fact]
	public void ItemsMenuShowsTheHeldItems()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"), ("Book", 99), ("MusicBox", 99));
		game.Do("_Enter_Items_Menu");
		Assert.Equal(0f, Time.timeScale);
		// The items menu pauses the game and shows an icon only for each item saved as 99.
		Assert.True(On("Menu4") && On("BookIcon") && On("MusicBoxIcon"));
		Assert.False(On("CrossIcon") || On("SkullIcon"));
		game.Do("_Back_Items_Menu");
		Assert.False(On("Menu4"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void GameOverMenuContinuesOrRestarts()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"), ("DEAD", 4));
		game.Do("_GameOverRestart");
		Assert.True(On("MenuGameOverRestart") && !On("DeadMenu"));
		game.Do("_GameOverRestart_No");
		Assert.True(On("DeadMenu") && !On("MenuGameOverRestart"));
		// These are taken before the press, since the reload at the end of that frame replaces the
		// scene's objects.
		GameObject loading = Find("LoadingGameOverRestart");
		game.Do("_GameOverRestart");
		game.Do("_GameOverRestart_Yes");
		Assert.True(loading.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("DEAD"));
		Assert.Equal("1_Hospital", Application.loadedLevelName);
		loading = Find("LoadingGameOver");
		game.Do("_GameOverContinue");
		Assert.True(loading.activeSelf);
		Assert.Equal("Continue", PlayerPrefs.GetString("OPTION"));
		Assert.Equal("1_Hospital", Application.loadedLevelName);
	}

	[Fact]
	public void InGameTextsFollowTheSavedLanguage()
	{
		Start("1_Hospital", ("OPTION", "Continue"), ("Language", "ESP"), ("DEAD", 2), ("TIME", 3725.4f));
		Assert.Equal("PAUSA", Text("txtPause"));
		Assert.Equal("¡HAZ MUERTO! (2)", Text("txtGameOverTitle"));
		// 3725.4 seconds shows as 62 minutes and 5 seconds, the same as on the ending page in
		// 1_Comic.
		Assert.Equal("TIEMPO TOTAL: 62 : 05 ", Text("txtTimer"));
		Start("1_Hospital", ("OPTION", "Continue"), ("Language", "ENG"), ("DEAD", 2), ("TIME", 3725.4f));
		Assert.Equal("PAUSE", Text("txtPause"));
		Assert.Equal("YOU DIED! (2)", Text("txtGameOverTitle"));
		Assert.Equal("TOTAL TIMER: 62 : 05 ", Text("txtTimer"));
	}
}
