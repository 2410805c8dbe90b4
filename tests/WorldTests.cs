/*
 * Checks the hospital scene's world pieces: the night clock, security cameras, doors, hiding
 * places, zones, ghost detector, glasses, jump scare, frame counter, movers, camera setup and
 * full-screen overlays. Each test starts the scene with the Continue option, drives it through
 * text commands passed to Do, and checks UI text, active objects, fog, the sounds Do reports with
 * a ♪ mark, and the textures logged in GUI.drawn. The Language setting picks the text language, so
 * ESP yields Spanish zone names.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The clocks, cameras, doors, hiding places, zones, detector, glasses and the scene's helpers.</summary>
public class WorldTests
{
	[Fact]
	public void NightClockAddsTenMinutesAMinuteAndRollsTheHourAndStopsWhenFrozen()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"));
		// The clock starts at 11:00 PM and gains ten minutes per real minute; timerLabel counts
		// elapsed minutes and seconds.
		Assert.Equal("HR: 11:00 PM", Text("GUITextTimer"));
		game.Do("wait 60.1");
		Assert.Equal("HR: 11:10 PM", Text("GUITextTimer"));
		Assert.Equal("01 : 00 ", Text("timerLabel"));
		// 60.1 plus 299.8 is 359.9 s, just before the sixth tick, so the clock reads 11:50 PM and
		// the next tick rolls over to 00:00 AM.
		game.Do("wait 299.8");
		Assert.Equal("HR: 11:50 PM", Text("GUITextTimer"));
		Assert.Equal("HR: 00:00 AM", NextClockText(game));
		// Setting the hour directly is taken up by later ticks: 359.8 s after this, the clock
		// shows 09:50 AM, then 10:00 AM.
		Get<TimeNight>("GamePlay").TimerHr = 9;
		game.Do("wait 359.8");
		Assert.Equal("HR: 09:50 AM", Text("GUITextTimer"));
		Assert.Equal("HR: 10:00 AM", NextClockText(game));
		// After _Pause the clock holds for 70 s.
		game.Do("_Pause");
		game.Do("wait 70");
		Assert.Equal("HR: 10:00 AM", Text("GUITextTimer"));
	}

	/// <summary>
	/// Polls in 0.02 s steps until the clock text changes and returns the new text; with no limit
	/// on the loop, call it only while the clock is running.
	/// </summary>
	static string NextClockText(Host.Game game)
	{
		string shown = Text("GUITextTimer");
		while (Text("GUITextTimer") == shown)
			game.Do("wait 0.02");
		return Text("GUITextTimer");
	}

	[Fact]
	public void SecurityCamerasShowTheirViewAndRecBlinksEveryTwoSeconds()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"), ("Language", "ESP"));
		game.Do("Cameras 4");
		// Camera view swaps the starting canvas and left control for the camera canvas, and sets
		// fog to 10 to 15.
		Assert.True(On("CAM_Canvas") && On("Cam4"));
		Assert.False(On("INI_Canvas") || On("Cam0") || On("LeftControl"));
		Assert.Equal(("CAM 4", "QUIRÓFANO"), (Text("TextCamNum"), Text("TextZone")));
		Assert.Equal((10f, 15f), (RenderSettings.fogStartDistance, RenderSettings.fogEndDistance));
		game.Do("enter _CAM3 Player");
		// When the player stands in a camera's zone, that camera shows Camx in place of its own
		// view.
		game.Do("Cameras 3");
		Assert.True(On("Camx"));
		Assert.False(On("Cam3") || On("Cam4"));
		game.Do("Cameras 0");
		Assert.True(On("Cam0") && On("INI_Canvas") && On("LeftControl"));
		Assert.False(On("CAM_Canvas") || On("Camx"));
		// Camera 0 goes back to the normal view with fog 5 to 8.
		Assert.Equal((5f, 8f), (RenderSettings.fogStartDistance, RenderSettings.fogEndDistance));
		game = Start("1_Hospital", ("OPTION", "Continue"));
		game.Do("wait 0.5");
		// REC is shown at 0.5 s, blank at 1.5 s and shown again at 2.5 s, so it is on for one
		// second and off for the next.
		Assert.Equal("(REC)", Text("TextREC"));
		game.Do("wait 1");
		Assert.Equal("", Text("TextREC"));
		game.Do("wait 1");
		Assert.Equal("(REC)", Text("TextREC"));
	}

	[Fact]
	public void APressInsideADoorTogglesItOnceUnlessInANotOpenZone()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"));
		Transform leaf = Get<Open_Door>("Door").OpenObject;
		game.Do("enter Door Mirage");
		Assert.True(On("Icon_Hand"));
		// The door's first press also sets off the jump scare, so the 2.5 s wait lets that finish
		// before the press that really opens it.
		Assert.Contains("♪ SoundOpenDoor", game.Do("_PressButton"));
		game.Do("wait 2.5");
		Assert.Contains("♪ SoundOpenDoor", game.Do("_PressButton"));
		game.Do("wait 1");
		Assert.True(Get<Open_Door>("Door").open);
		// An open leaf sits between 60 and 90 degrees of yaw, a closed one between 0 and 30.
		Assert.InRange(leaf.eulerAngles.y, 60f, 90f);
		Assert.Contains("♪ SoundCloseDoor", game.Do("_PressButton"));
		game.Do("wait 1");
		Assert.False(Get<Open_Door>("Door").open);
		Assert.InRange(leaf.eulerAngles.y, 0f, 30f);
		// Entering notOpen sets OpenZone to true, which hides the hand icon and makes a press do
		// nothing.
		game.Do("enter notOpen Player");
		Assert.False(On("Icon_Hand"));
		Assert.DoesNotContain("♪", game.Do("_PressButton"));
		Assert.False(Get<Open_Door>("Door").open);
	}

	[Fact]
	public void HidingUnderABedMovesThePlayerThroughItsPointsOnlyWithTheStickStill()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"));
		game.Do("enter Bed Mirage");
		// A press made while the stick is off centre does not hide the player.
		game.Do("stick 0.5 0");
		game.Do("_PressButton");
		Assert.Equal("", Get<TouchGUI>("Player").StatusArea);
		game.Do("stick 0 0");
		game = Start("1_Hospital", ("OPTION", "Continue"));
		game.Do("enter Bed Mirage");
		Assert.True(Get<BedHide>("Bed").InsideIcon.activeSelf);
		Assert.Contains("♪ HideDownAudio", game.Do("_PressButton"));
		Assert.Equal("hiddenBed", Get<TouchGUI>("Player").StatusArea);
		Assert.False(On("LeftControl"));
		// The move down takes under 2.2 s and ends exactly on point3; leaving clears the status at
		// once and returns the player to point1.
		game.Do("wait 2.2");
		Assert.Equal(Find("point3").transform.position, Find("Player").transform.position);
		Assert.Contains("♪ HideUpAudio", game.Do("_PressButton"));
		Assert.Equal("", Get<TouchGUI>("Player").StatusArea);
		game.Do("wait 2.2");
		Assert.Equal(Find("point1").transform.position, Find("Player").transform.position);
		Assert.True(On("LeftControl"));
	}

	[Fact]
	public void ClosetsAndZonesMarkThePlayerAndEnemies()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"));
		TouchGUI player = Get<TouchGUI>("Player");
		game.Do("enter Closet Player");
		Assert.Equal("hiddenCloset", player.StatusArea);
		game.Do("exit Closet Player");
		Assert.Equal("", player.StatusArea);
		game.Do("enter _CAM3 Player");
		Assert.Equal("_CAM3", player.Zone);
		game.Do("exit _CAM3 Player");
		Assert.Equal("", player.Zone);
		game.Do("enter notOpen Player");
		Assert.True(player.OpenZone);
		game.Do("exit notOpen Player");
		Assert.False(player.OpenZone);
		game.Do("stay Player Floor2");
		// Floor2 gives the player zone 3; Stair gives an enemy zone 4.
		Assert.Equal(3, player.ZoneTrigger);
		game.Do("stay Ghost2 Stair");
		Assert.Equal(4, Get<ENEMY_2>("Ghost2").ZoneTrigger);
		game.Do("enter HideUnderTrigger Mirage");
		Assert.True(Get<HideUnderTrigger>("HideUnderTrigger").Enter);
		game.Do("exit HideUnderTrigger Mirage");
		Assert.False(Get<HideUnderTrigger>("HideUnderTrigger").Enter);
	}

	[Fact]
	public void DetectorShowsGhostsAndSoundsOnlyWhileSwitchedOn()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"));
		Detector detector = Get<Detector>("Detector");
		AudioSource alarm = Get<AudioSource>("Detector");
		Material screen = Get<Renderer>("ScreenDetector").material;
		game.Do("enter Detector Ghost1");
		game.Do("enter Detector Ghost2");
		Assert.Same(detector.ScreenDetectorGhost, screen.mainTexture);
		// Two ghosts are inside, so the alarm must outlast a non-ghost leaving and one ghost
		// leaving, and stop only when the last ghost leaves.
		Assert.Contains("material=ScreenDetectorGhost", game.Do("show ScreenDetector"));
		Assert.True(alarm.isPlaying && alarm.loop);
		Assert.Same(detector.SoundDetect, alarm.clip);
		foreach (string other in new[] { "Door", "Ghost1" })
		{
			game.Do("exit Detector " + other);
			Assert.Same(detector.ScreenDetectorGhost, screen.mainTexture);
			Assert.True(alarm.isPlaying);
		}
		game.Do("exit Detector Ghost2");
		Assert.Same(detector.ScreenDetectorNotGhost, screen.mainTexture);
		Assert.False(alarm.isPlaying);
		// mDetector toggles vDetector and sets both animators to 1 when off or 2 when on; while
		// off, ghosts still change the screen but the alarm stays silent.
		game.Do("mDetector");
		Assert.False(detector.vDetector);
		Assert.Equal((1, 1), (Get<Animator>("_DetectorAnim").GetInteger("AnimDetector"), Get<Animator>("_DetectorAnim2").GetInteger("EnDetector")));
		game.Do("enter Detector Ghost1");
		Assert.Same(detector.ScreenDetectorGhost, screen.mainTexture);
		Assert.False(alarm.isPlaying);
		game.Do("mDetector");
		Assert.True(detector.vDetector);
		Assert.Equal((2, 2), (Get<Animator>("_DetectorAnim").GetInteger("AnimDetector"), Get<Animator>("_DetectorAnim2").GetInteger("EnDetector")));
	}

	[Fact]
	public void GlassesShowOnlyTheGhostOfTheChosenLens()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"));
		TouchGlasses glasses = Get<TouchGlasses>("TouchGlasses");
		// A touch at 440,280 toggles the glasses; it starts on the white lens, and the touch at
		// 30,30 picks the green one, which shows only EnemyGreen.
		game.Do("touch 440 280 Began");
		Assert.True(On("Glasses") && On("GUIGlassGreenBtn") && On("GUIGlassRedBtn"));
		Assert.Same(glasses.GlassWhite, Get<GUITexture>("Glasses").texture);
		game.Do("touch 440 280 Ended");
		game.Do("touch 30 30 Began");
		Assert.Same(glasses.GlassGreen, Get<GUITexture>("Glasses").texture);
		Assert.True(On("EnemyGreen"));
		Assert.False(On("EnemyRed") || On("EnemyBlue") || On("EnemyYellow"));
		game.Do("touch 440 280 Began");
		Assert.False(On("Glasses") || On("GUIGlassGreenBtn") || On("EnemyGreen"));
	}

	[Fact]
	public void JumpScareHoldsItsDoorOpenThenTurnsItselfOff()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"));
		game.Do("enter Door Mirage");
		game.Do("_PressButton");
		// The first press shows Enemy; after the second, the door is open with JumpScare on at 1.5
		// s and shut with JumpScare off by 2.1 s.
		Assert.True(On("Enemy"));
		game.Do("_PressButton");
		game.Do("wait 1.5");
		Assert.True(Get<Open_Door>("Door").open);
		Assert.True(On("JumpScare"));
		game.Do("wait 0.6");
		Assert.False(Get<Open_Door>("Door").open);
		Assert.False(On("JumpScare"));
	}

	[Fact]
	public void FrameCounterShowsTheRateOrTurnsItselfOffWithoutText()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"));
		Assert.Equal(300, Application.targetFrameRate);
		game.Do("wait 0.6");
		// After a pause and unpause, the shown rate falls between 0 and 60; it is parsed with the
		// invariant culture because the text uses a dot.
		Assert.Equal("60.00", Get<GUIText>("fps").text);
		foreach (string step in new[] { "_Pause", "wait 1", "_UnPause", "wait 0.6" })
			game.Do(step);
		Assert.InRange(float.Parse(Get<GUIText>("fps").text, System.Globalization.CultureInfo.InvariantCulture), 0f, 60f);
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		// Output is captured so the warning from a counter with no GUIText can be checked, and it
		// is restored before the asserts.
		Console.SetOut(printed);
		fps bare = new GameObject("bare").AddComponent<fps>();
		game.Do("wait 0.1");
		Console.SetOut(console);
		Assert.Contains("FramesPerSecond needs a GUIText component!", printed.ToString());
		Assert.False(bare.enabled);
	}

	[Fact]
	public void MoversGoBackAndForthAndFollow()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"));
		Assert.Equal(Find("myObject").transform.position, Find("myObject2").transform.position);
		game.Do("move myObject 1 2 3");
		// myObject2 takes myObject's position as soon as myObject moves.
		Assert.Equal(new Vector3(1, 2, 3), Find("myObject2").transform.position);
		game.Do("wait 2.98");
		// moveatob passes (50,0,10) near 3 s and (50,0,0) three seconds later, about three seconds
		// for each leg.
		Assert.InRange(Vector3.Distance(new Vector3(50, 0, 10), Find("moveatob").transform.position), 0f, 0.1f);
		game.Do("wait 3");
		Assert.InRange(Vector3.Distance(new Vector3(50, 0, 0), Find("moveatob").transform.position), 0f, 0.1f);
	}

	[Fact]
	public void CameraSetupSetsCullDistancesAndDeferredLighting()
	{
		var game = Start("1_Hospital", ("OPTION", "Continue"));
		// Same checks identity: the camera holds CullLayers' own distance array.
		Assert.Same(Get<CullLayers>("CullLayers").Distances, Camera.main.layerCullDistances);
		game.Do("NightVision.RenderingPath_Deffered");
		Assert.Equal(RenderingPath.DeferredLighting, Camera.main.renderingPath);
	}

	[Fact]
	public void OverlaysDrawOverTheWholeScreen()
	{
		Start("1_Hospital", ("OPTION", "Continue"));
		Rect screen = new Rect(0, 0, Screen.width, Screen.height);
		// Each GUI.drawn entry is a texture, rectangle and depth; the eye draws at depth 0 and the
		// mask at -1, both over the whole screen.
		Assert.Contains((Get<eye>("eye").tex, screen, 0), GUI.drawn);
		Assert.Contains((Get<MaskTexture>("MaskTexture").tex, screen, -1), GUI.drawn);
	}
}
