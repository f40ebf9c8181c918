/*
 * Checks play in GameScene and the settings: ball control by tilt and keys, bounce sounds, the top
 * bar, losing the ball, the next-level button, pause, the back key, sensitivity and quality. Each
 * case sets GlobalData or Application.platform, loads a scene and sends text commands. It compares
 * labels, velocities, ES2 saves and the loaded scene name. The sensitivity cases fit a ball speed
 * of 4000 times the setting, kept between 200 and 4000.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void TiltRollsTheBallAndTheKeysOnlyInTheEditor()
	{
		Load("GameScene");
		// The game scene saves 0.5 as the default sensitivity.
		Assert.Equal(0.5f, ES2.Load<float>(GlobalData.KEY_BALL_SENSITIVITY));
		Rigidbody ball = Find<Rigidbody>("Ball");
		Run("tilt 0.5 0.25");
		// Tilt (0.5, 0.25) gives velocity (0.4, 0, 0.2), and a tilt of 0.004 either way gives
		// none.
		Assert.Equal("(0.4, 0.0, 0.2)", ball.velocity.ToString());
		Run("tilt 0.004 -0.004");
		Assert.Equal(Vector3.zero, ball.velocity);
		// A held arrow key is ignored outside the editor and gives −4 on x in WindowsEditor.
		Input.keysHeld.Add("left");
		Run("wait 0");
		Assert.Equal(Vector3.zero, ball.velocity);
		Application.platform = RuntimePlatform.WindowsEditor;
		Run("wait 0");
		Assert.Equal("(-4.0, 0.0, 0.0)", ball.velocity.ToString());
		// With the ball raised to y 5, the tilt leaves the velocity as the key set it.
		ball.transform.position = new Vector3(1, 5, 1);
		Run("tilt 0.5 0.5");
		Assert.Equal("(-4.0, 0.0, 0.0)", ball.velocity.ToString());

		ES2.Save(0.75f, GlobalData.KEY_BALL_SENSITIVITY);
		Load("GameScene");
		// Sensitivity 0.75 gives speed 4000 × 0.75 = 3000.
		Assert.Equal(3000, Find<Ball>("Ball").speed);
	}

	[Fact]
	public void ABouncePlaysTheSoundByTheSpeedButNotOnTheFloorNorWithEffectsOff()
	{
		Load("GameScene");
		AudioSource sound = Find<AudioSource>("Ball");
		Find<Rigidbody>("Ball").velocity = new Vector3(30, 0, 0);
		// Turning sound effects off silences a bounce, and the floor never makes one, so nothing
		// has played yet.
		GlobalData.IS_SOUNDFX_ON = 0;
		Run("hit KillZone");
		GlobalData.IS_SOUNDFX_ON = 1;
		Run("hit Floor");
		Assert.False(sound.isPlaying);
		// Volume by speed: silent below 20, then 0.02 at 20, 0.04 at 25, 0.06 at 39, 0.08 at 40
		// and 0.1 at 55.
		foreach (var (speed, volume) in new[] { (19, 0), (20, 0.02f), (25, 0.04f), (39, 0.06f), (40, 0.08f), (55, 0.1f) })
		{
			Find<Rigidbody>("Ball").velocity = new Vector3(0, 0, speed);
			Run("hit KillZone");
			Assert.Equal(volume, sound.volume);
		}
		Assert.True(sound.isPlaying);
	}

	[Fact]
	public void TheTopBarShowsTimeStarsAndLevelInEachModeAndStopsWhenPaused()
	{
		Load("GameScene");
		TimeScript clock = Make<TimeScript>("clock");
		clock.uiLabelText = Make<UILabel>("lblClock");
		// The scene's clock and the one made here both stop while paused, so 1 s of play and 1 s
		// of pause read 1.0.
		Run("wait 1;click btnPause;wait 1");
		Assert.Equal(new[] { "Time: 1.0", "Time: 1.0" }, new[] { Text("lblTime"), Text("lblClock") });
		Assert.InRange(GlobalData.LEVEL_FINISH_TIME, 0.99f, 1.01f);
		GlobalData.CURRENT_LEVEL = 3;
		GlobalData.BEST_CHALLENGE_NUMBER = 4;
		GlobalData.CURRENT_BEST_CHALLENGE_NUMBER = 2;
		GlobalData.CURRENT_LEVEL_MAD_RANK = 7;
		GlobalData.CURRENT_LEVEL_KIDS = 9;
		string[] stars = { "Stars: 0/3", "Your Best: 4", "You are a Legend!", "Hello Kids!" };
		string[] levels = { "Level: 3", "Current: 2", "Level: 7", "Level: 9" };
		// Modes 3 to 6: a normal mode shows stars and level, challenge shows its best and current
		// run, and legend and kids show a greeting and their own level.
		for (int mode = 3; mode <= 6; mode++)
		{
			GlobalData.CURRENT_PLAY_MODE = mode;
			Run("wait 0");
			Assert.Equal(new[] { stars[mode - 3], levels[mode - 3] }, new[] { Text("lblStars"), Text("lblLevel") });
		}
	}

	[Fact]
	public void LosingTheBallCountsAFailureAddsThePlayTimeAndRestarts()
	{
		Load("MainMenuScene");
		Load("GameScene");
		GameObject ball = GameObject.Find("Ball");
		// After 3 s of play the ball falls, so it is destroyed and the clock reset. The second
		// fall right after adds a failure but no seconds, giving totals of 2 and 3.
		Run("wait 3;enter KillZone");
		Assert.False(ball);
		Assert.Equal("Time: 0.0", Text("lblTime"));
		Run("enter KillZone");
		Assert.Equal(2, ES2.Load<int>(GlobalData.KEY_NUMBER_OF_FAILURES));
		Assert.Equal(3, ES2.Load<int>(GlobalData.KEY_TOTAL_GAME_PLAY_TIME));

		// A self-destruction time of 10 keeps the bug bullet past the 3 s wait. Its hit counts as
		// a loss: failures become 3 and play time 3 + 3 = 6.
		Make<BugBullet>("bugBullet").selfDestructionTime = 10;
		Run("wait 3;hit bugBullet");
		Assert.Equal(3, ES2.Load<int>(GlobalData.KEY_NUMBER_OF_FAILURES));
		Assert.Equal(6, ES2.Load<int>(GlobalData.KEY_TOTAL_GAME_PLAY_TIME));
		Assert.Equal("Time: 0.0", Text("lblTime"));

		DummyBall dummy = Make<DummyBall>("dummy");
		dummy.gameObject.AddComponent<Rigidbody>();
		dummy.gameObject.AddComponent<Collider>();
		ball = GameObject.Find("Ball");
		// A hit on the dummy ball destroys the ball and resets the clock without counting a
		// failure.
		Run("wait 1;hit dummy");
		Assert.False(ball);
		Assert.Equal("Time: 0.0", Text("lblTime"));
		Assert.Equal(3, ES2.Load<int>(GlobalData.KEY_NUMBER_OF_FAILURES));
	}

	[Fact]
	public void NextLevelGoesOnInEachModeAndEndsAtTheLastLevel()
	{
		// At the last level of a mode the button leaves that mode and keeps the level: 300 goes to
		// SecretScene, and legend 20 and kids 100 go to MainMenuScene. Challenge mode 4 loads
		// nothing, so CreditsScene stays.
		foreach (var (mode, level, scene, next) in new[] { (1, 7, "GameScene", 8), (3, 300, "SecretScene", 300), (5, 3, "GameScene", 4),
			(5, 20, "MainMenuScene", 20), (6, 5, "GameScene", 6), (6, 100, "MainMenuScene", 100), (4, 9, "CreditsScene", 9) })
		{
			Load("CreditsScene");
			GlobalData.CURRENT_PLAY_MODE = mode;
			GlobalData.CURRENT_LEVEL = GlobalData.CURRENT_LEVEL_MAD_RANK = GlobalData.CURRENT_LEVEL_KIDS = level;
			Make<btnNextLevel>("btnNext").lblNextButton = Make<UILabel>("lblNext");
			Run("wait 0");
			// The label reads Secret from level 300 on.
			Assert.Equal(level >= 300 ? "Secret" : "Next Level", Text("lblNext"));
			Run("click btnNext");
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(next, mode == 5 ? GlobalData.CURRENT_LEVEL_MAD_RANK : mode == 6 ? GlobalData.CURRENT_LEVEL_KIDS : GlobalData.CURRENT_LEVEL);
		}
	}

	[Fact]
	public void PauseStopsTheClockAndShowsTheDialogAndResumeUndoesIt()
	{
		Load("GameScene");
		Run("click btnPause");
		// Pause sets game status and timeScale to 0 and shows PauseDialog; Resume sets both back
		// to 1 and hides it.
		Assert.Equal(new[] { 0, 0f }, new[] { GlobalData.CURRENT_GAME_STATUS, Time.timeScale });
		Assert.NotNull(GameObject.Find("PauseDialog"));
		Run("click btnResume");
		Assert.Equal(new[] { 1, 1f }, new[] { GlobalData.CURRENT_GAME_STATUS, Time.timeScale });
		Assert.Null(GameObject.Find("PauseDialog"));
	}

	[Fact]
	public void TheBackKeyGoesBackOnAndroidAndInTheEditorOnly()
	{
		// Back goes from PlayScene to the menu and from TutorialScene to PlayScene; on the main
		// menu it opens the exit dialog instead.
		foreach (var (from, to) in new[] { ("PlayScene", "MainMenuScene"), ("TutorialScene", "PlayScene") })
		{
			Load(from);
			Run("back");
			Assert.Equal(to, Application.loadedLevelName);
		}
		Load("MainMenuScene");
		Run("back");
		Assert.NotNull(GameObject.Find("ExitDialog"));

		Application.platform = RuntimePlatform.WindowsEditor;
		Load("GameScene");
		// In the editor, back pauses the game; with the dialog hidden, a second back leaves it
		// hidden.
		Run("back");
		Assert.Equal(new[] { 0, 0f }, new[] { GlobalData.CURRENT_GAME_STATUS, Time.timeScale });
		GameObject dialog = GameObject.Find("PauseDialog");
		dialog.SetActive(false);
		Run("back");
		Assert.False(dialog.activeSelf);

		Application.platform = RuntimePlatform.IPhonePlayer;
		// An EXIT_DIRECT back key is ignored on iPhone and quits on Android.
		Make<btnBackKey>("exitKey").backScene = BackScenes.EXIT_DIRECT;
		Run("back");
		Assert.False(Application.isQuitting);
		Application.platform = RuntimePlatform.Android;
		Run("back");
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void TheSensitivitySliderSetsTheBallSpeedWithinItsBoundsAndIsSaved()
	{
		Load("SettingsScene");
		Assert.Equal(0.5f, ES2.Load<float>(GlobalData.KEY_BALL_SENSITIVITY));
		Assert.Equal(2000, Find<Ball>("Ball").speed);
		// 1.05 is capped at speed 4000, 0 is raised to 200, and 0.6 gives 2400. Each value is
		// saved exactly as given, 1.05 included.
		foreach (var (value, speed) in new[] { (1.05f, 4000), (0.6f, 2400), (0, 200) })
		{
			Run("slide Slider " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			Assert.Equal(speed, Find<Ball>("Ball").speed, 2);
			Assert.Equal(value, ES2.Load<float>(GlobalData.KEY_BALL_SENSITIVITY));
		}
		ES2.Save(0.8f, GlobalData.KEY_BALL_SENSITIVITY);
		Load("SettingsScene");
		// A saved 0.8 is shown on the slider and gives speed 3200.
		Assert.Equal(0.8f, Find<UISlider>("Slider").sliderValue);
		Assert.Equal(3200, Find<Ball>("Ball").speed, 2);
	}

	[Fact]
	public void QualitySettingsShowOrHideTheGalaxyAndTheFence()
	{
		foreach (int galaxy in new[] { 0, 1 })
		{
			// First galaxy off with fence on, then the reverse; each object is in the scene only
			// when its setting is 1.
			GlobalData.IS_GALAXY_ON = galaxy;
			GlobalData.IS_FENCE_ON = 1 - galaxy;
			Load("GameScene");
			Assert.Equal(galaxy == 1, GameObject.Find("Galaxy") != null);
			Assert.Equal(galaxy == 0, GameObject.Find("Fence") != null);
		}
	}
}
