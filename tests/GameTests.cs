// One test a job of shared/JOBS.md, then the rules they rest on; each runs the example's levels through the
// stand-in's frames. Levels.Run and Click move the kart along the track as the example does; Frames don't.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads a level afresh with Levels.Start or Demo, which empties the objects and
/// coroutines. Time.time, Application.quit, GUI.color and the static fields of Collector and
/// settings still carry over from test to test. So times are checked as spans after the load, and
/// scores are compared with the value read before. Tests that check quitting clear Application.quit
/// first, and checks on GUI.color read what the last OnGUI left in it.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Throws if no active object has that name, since Find then gives null.
	/// </summary>
	static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

	/// <summary>
	/// The menu script is taken right after the load and before any frame, then the level runs the
	/// given seconds.
	/// </summary>
	static startscreen Demo(float seconds)
	{
		Levels.Start("demoscene");
		startscreen start = Get<startscreen>("StartScreenManager");
		Levels.Run(seconds);
		return start;
	}

	static void Frames(float seconds)
	{
		// There is no 0.001 s margin as in Levels.Run, so Frames(1.57f) runs 101 frames of 1/64 s,
		// which is 1.578 s.
		for (float end = Time.time + seconds; Time.time < end;) Engine.Frame();
	}

	// The level loads after the first span of game time, and by the end of the second.
	static void Loads(string level, float notBefore, float by)
	{
		// Both spans count from now, so Loads(level, 5.4f, 0.2f) wants the load after 5.4 s and by
		// 5.6 s; Run(0) runs no frame, so a notBefore of 0 only checks the level isn't loaded yet.
		Levels.Run(notBefore);
		Assert.NotEqual(level, Application.loadedLevelName);
		Levels.Run(by);
		Assert.Equal(level, Application.loadedLevelName);
	}

	static void StepWhile(System.Func<bool> condition)
	{
		// Gives up after 1000 frames, 15.625 s, without failing; the asserts after it catch a
		// condition that never changed.
		for (int i = 0; i < 1000 && condition(); i++) Levels.Step();
	}

	[Fact]
	public void J1_SplashFadesOutThenHalfInThenLoadsDemoscene()
	{
		Levels.Start("splash");
		GUITexture texture = Get<GUITexture>("Splash");
		// The spans add up, so the checks fall about 0.3, 1.7 and 3.1 s after the load, each
		// rounded up to whole frames.
		Levels.Run(0.3f);
		Assert.Equal(1, texture.color.a);
		Levels.Run(1.4f);
		Assert.Equal(0, texture.color.a);
		Levels.Run(1.4f);
		Assert.Equal(0.5f, texture.color.a);
		Loads("demoscene", 0, 0.2f);
	}

	[Fact]
	public void J2_StereoCamerasTurnOnAndTheRideStartsAfterTwoTenths()
	{
		startscreen start = Demo(0.1f);
		Assert.False(start.divecamera1.active || start.divecamera2.active || start.monocamera.active);
		Assert.True(start.startscreencamera.active);
		// The ride starts between 0.1 and 0.3 s after the load.
		Levels.Run(0.2f);
		Assert.True(start.divecamera1.active && start.divecamera2.active);
		Assert.False(start.monocamera.active || start.startscreencamera.active);
		AnimationState state = start.loopingcoaster.animation["Default Take"];
		float time = state.time;
		Levels.Run(0.1f);
		Assert.True(state.time > time);
	}

	[Fact]
	public void J3_ClickFlashesTheItemAndOpensItsPage()
	{
		startscreen start = Demo(0.5f);
		TextMesh play = Get<TextMesh>("Play");
		Levels.Click(310, 300);
		Assert.Equal(Color.red, play.color);
		Assert.Equal("PlayPage", start.currentPageName);
		Levels.Run(0.3f);
		Assert.Equal(Color.black, play.color);
		Assert.InRange(start.startscreencamera.transform.position.x, -1, -0.0001f);
	}

	[Fact]
	public void J4_PlayOnPlayPageStartsTheGame_NotTheClickThatOpensIt()
	{
		startscreen start = Demo(0.5f);
		// (400,500) aims at y 6.7 at z 10, above every item, so it hits nothing; by 0.5 s the ride
		// runs, so this empty click brings the menu back, as J7 checks.
		Levels.Click(400, 500);
		Levels.Run(0.3f);
		// The first Play click only opens PlayPage, so the menu camera stays on.
		Levels.Click(310, 300);
		Levels.Run(0.3f);
		Assert.True(start.startscreencamera.active);
		Levels.Click(310, 300);
		Levels.Run(0.3f);
		Assert.True(start.divecamera1.active && start.divecamera2.active);
		Assert.False(start.startscreencamera.active);
		Assert.True(start.loopingcoaster.animation["Default Take"].enabled);
	}

	[Fact]
	public void J5_3dModeTogglesTheHookAndTheNextPlayUsesThatMode()
	{
		startscreen start = Demo(0.5f);
		GameObject hook = start.hook_3dmode;
		Levels.Click(400, 500);
		Levels.Run(0.3f);
		Levels.Click(310, 300);
		// 3dmode turns off, on and off again; with 3D off, Play on the open PlayPage starts the
		// ride on the mono camera.
		Levels.Click(400, 210);
		Assert.False(start.mode_3d || hook.active);
		Levels.Click(400, 210);
		Assert.True(start.mode_3d && hook.active);
		Levels.Click(400, 210);
		Levels.Click(310, 300);
		Levels.Run(0.3f);
		Assert.True(start.monocamera.active);
		Assert.False(start.divecamera1.active || start.divecamera2.active || start.startscreencamera.active);
	}

	[Fact]
	public void J6_ExitOnExitPageQuits_NotTheClickThatOpensIt()
	{
		Application.quit = false;
		startscreen start = Demo(0.5f);
		Levels.Click(490, 300);
		Assert.Equal("ExitPage", start.currentPageName);
		Assert.False(Application.quit);
		Levels.Click(490, 300);
		Assert.True(Application.quit);
	}

	[Fact]
	public void J7_ClickDuringTheRideBringsTheMenuBackAndHoldsTheRide()
	{
		// Cleared so that the 60 read below must come from the level's scripts.
		Application.targetFrameRate = 0;
		startscreen start = Demo(0.5f);
		Assert.Equal(60, Application.targetFrameRate);
		AnimationState state = start.loopingcoaster.animation["Default Take"];
		Levels.Click(400, 500);
		Assert.True(settings.show_controls);
		Levels.Run(0.1f);
		Assert.False(start.startscreencamera.active);
		Levels.Run(0.2f);
		Assert.True(start.startscreencamera.active);
		Assert.False(start.divecamera1.active || start.divecamera2.active || start.monocamera.active);
		// The ride is held from here, so its animation time stays put for 0.5 s.
		float time = state.time;
		Levels.Run(0.5f);
		Assert.Equal(time, state.time);
	}

	[Fact]
	public void J8_ACoinScoresRaisesThePitchPlaysAndGoesHalfASecondLater()
	{
		Demo(0.1f);
		int score = Collector.score;
		Assert.Equal(3, Collector.cointotal);
		// Coin1, at Track(3), about (12, 3.5, -20), is the first coin on the kart's way.
		StepWhile(() => Collector.score == score);
		GameObject coin = GameObject.Find("Coin1");
		Assert.Equal(score + 1, Collector.score);
		Assert.Equal(1.05f, coin.audio.pitch, 0.0001f);
		Assert.True(coin.audio.isPlaying && coin.animation["explode_bubble"].enabled);
		Levels.Run(0.4f);
		Assert.NotNull(GameObject.Find("Coin1"));
		Levels.Run(0.2f);
		Assert.Null(GameObject.Find("Coin1"));
		Assert.Equal("TotalScore: " + Collector.score + " / 3", Collector.scoreText);
	}

	[Fact]
	public void J9_TheEndlevelGateKeepsScoresStopsTheMusicAndLoadsTheIntermission()
	{
		Demo(0.1f);
		AudioSource music = GameObject.Find("SettingsObject").audio, gate = GameObject.Find("Gate").audio;
		// The music stops when the kart reaches the gate at Track(10), (40, 10, -20).
		StepWhile(() => music.isPlaying);
		Assert.True(gate.isPlaying);
		Assert.Equal(Collector.score, Collector.score_lastlevel);
		Assert.Equal(3, Collector.cointotal_lastlevel);
		Loads("loading_intermission", 5.4f, 0.2f);
	}

	[Fact]
	public void J10_TheExitToSystemGateStopsTheMusicPlaysAndQuits()
	{
		Application.quit = false;
		Demo(0.1f);
		GameObject gate = GameObject.Find("Gate");
		// Renamed and untagged, the same gate no longer counts as Endlevel.
		gate.name = "ExitToSystem";
		gate.tag = "Untagged";
		StepWhile(() => !Application.quit);
		Assert.True(Application.quit && gate.audio.isPlaying);
		Assert.False(GameObject.Find("SettingsObject").audio.isPlaying);
	}

	[Fact]
	public void J11_TheIntermissionLoadsTheLevelThatTheLevelsMenuScheduled()
	{
		Demo(0.1f);
		Menu menu = Get<Menu>("SettingsObject");
		menu.StartCoroutine(menu.loadingScreen());
		Loads("loading_intermission", 2.9f, 0.2f);
		Levels.Run(5.7f);
		Assert.InRange(GUI.color.a, 0.4f, 0.7f);
		// level2 comes from programmed_nextlevel set in Levels.Layout; nothing is laid out for it,
		// so only its name is checked.
		Loads("level2", 0, 0.4f);
	}

	[Fact]
	public void J12_OverlaysStartOpaqueAndFadeIn_FadeinOutLoadsMenu_MenuQuits()
	{
		Levels.Start("loading_intermission");
		Levels.Run(0.1f);
		Assert.InRange(GUI.color.a, 0.95f, 0.99f);
		Application.quit = false;
		Get<Menu>("Intermission").exitToSystem();
		Assert.True(Application.quit);
		// Levels.Layout only logs an unknown level such as overlay, so the test builds the object
		// itself.
		Levels.Start("overlay");
		FadeinOut fade = Levels.Make("Overlay").AddComponent<FadeinOut>();
		Levels.Run(1);
		Assert.InRange(GUI.color.a, 0.65f, 0.75f);
		fade.StartCoroutine(fade.loadingScreen());
		Levels.Run(2.9f);
		Assert.True(GUI.color.a > 0.8f);
		Loads("menu", 0, 0.2f);
	}

	[Fact]
	public void J13_TheRidesSpeedFollowsTheKartsHeight()
	{
		Demo(0.3f);
		GameObject kart = GameObject.Find("Kart");
		AnimationState state = GameObject.Find("Loopingcoaster").animation["Default Take"];
		foreach (var (height, speed) in new[] { (10f, 0.6f), (0f, 3.6f), (5f, 2.1f) })
		{
			// Engine.Frame, not Levels.Step, keeps the kart at the height set here; the speeds fit
			// 3.6 - 0.3 × height.
			kart.transform.position = new Vector3(0, height, -20);
			Engine.Frame();
			Assert.Equal(speed, state.speed, 0.0001f);
		}
		float time = state.time;
		// With the kart still at height 5, the next frame moves the time on by deltaTime × 2.1.
		Engine.Frame();
		Assert.Equal(time + Time.deltaTime * 2.1f, state.time, 0.0001f);
	}

	[Fact]
	public void J14_ACoinSwingsToItsDistanceAndBackWhileItTurns()
	{
		Levels.Start("demoscene");
		Transform coin = GameObject.Find("Coin3").transform;
		float y = coin.position.y, start = Time.time;
		// 1.57 and 3.14 s are near π/2 and π, and the 101 frames run 1.578 s, within the 0.01
		// tolerance.
		Frames(1.57f);
		Assert.Equal(y + 0.5f, coin.position.y, 0.01f);
		Assert.Equal((Time.time - start) * 2, coin.eulerAngles.y, 0.0001f);
		Frames(1.57f);
		Assert.Equal(y, coin.position.y, 0.01f);
	}

	[Fact]
	public void MenuRules_AReleaseAloneStartsNothing_AnItemWithoutPageKeepsThePage()
	{
		startscreen start = Demo(0.5f);
		Input.mousePosition = new Vector3(400, 500, 0);
		// Engine.Frame clears released after one frame, and a release with no press leaves the
		// ride running.
		Input.released = true;
		Levels.Run(0.3f);
		Assert.False(start.startscreencamera.active);
		Levels.Click(490, 300);
		// 3dmode has no page, so ExitPage stays open while mode_3d changes.
		Levels.Click(400, 210);
		Assert.Equal("ExitPage", start.currentPageName);
		Assert.True(start.mode_3d);
	}

	[Fact]
	public void LevelRules_ACoinCountsOnce_ScoreCarriesOverAndCointotalIsRecounted_StartToPlayEndsTheLevel()
	{
		Levels.Start("demoscene");
		// Untagged, Coin3 drops out of the count, which leaves cointotal at 2.
		GameObject.Find("Coin3").tag = "Untagged";
		int score = Collector.score;
		GameObject.Find("Kart").transform.position = GameObject.Find("Coin1").transform.position;
		// The kart sits on Coin1 for the whole 0.4 s, but entering is heard once, so the score
		// rises by one.
		Frames(0.4f);
		Assert.Equal(score + 1, Collector.score);
		Assert.Equal(2, Collector.cointotal);
		// Reloading recounts cointotal to 3, while score_lastlevel keeps the score carried over.
		Levels.Start("demoscene");
		GameObject gate = GameObject.Find("Gate");
		gate.name = "StartToPlay";
		gate.tag = "Untagged";
		GameObject.Find("Kart").transform.position = gate.transform.position;
		Engine.Frame();
		Assert.Equal(3, Collector.cointotal);
		Assert.Equal(score + 1, Collector.score_lastlevel);
		Assert.True(gate.audio.isPlaying);
		Frames(5.6f);
		Assert.Equal("loading_intermission", Application.loadedLevelName);
	}
}
