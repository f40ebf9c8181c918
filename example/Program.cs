// The start: a short host that plays Unity's part. It builds each scene the scripts load (only the
// objects whose fields they read), runs frames of 0.02 s, and turns typed commands into taps, tilts,
// keys and contacts. Commands: click NAME, slide NAME VALUE, tilt X Y, back, drag DX DY, wait SECONDS,
// enter NAME, hit NAME, show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Each frame's length in seconds; Engine.Frame scales it by Time.timeScale, so while the time
	/// scale is 0, Update still runs with a deltaTime of 0.
	/// </summary>
	private const float Step = 0.02f;

	public static void Main()
	{
		// This must come before the first frame: LoadLevel only records the name, which
		// Engine.Frame then looks up in Engine.scenes, building an empty scene for an unknown
		// name.
		RegisterScenes();
		Application.LoadLevel("MainMenuScene");
		Engine.Frame(Step);
		string line;
		// The quit flag is read after each command's frame, so a Quit during that frame ends the
		// loop before another line is read.
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
			Command(line);
	}

	// One command, then one frame.
	public static void Command(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Find skips inactive objects, so a button inside a hidden dialog gives null until the
		// dialog is shown.
		GameObject target = word.Length > 1 ? GameObject.Find(word[1]) : null;
		GameObject ball = GameObject.Find("Ball");
		switch (word.Length > 0 ? word[0] : "")
		{
			case "click":
				target?.SendMessage("OnClick");
				break;
			case "slide":
				// The value is set before the messages, so handlers on the slider's object already
				// see it.
				target.GetComponent<UISlider>().sliderValue = Number(word[2]);
				target.SendMessage("OnPress");
				target.SendMessage("OnClick");
				break;
			case "tilt":
				// Engine.Frame does not clear the tilt, so it holds until the next tilt command.
				Input.acceleration = new Vector3(Number(word[1]), Number(word[2]), 0);
				break;
			case "back":
				// The key is down for this command's one frame only; Engine.Frame clears keysDown
				// after it.
				Input.keysDown.Add(KeyCode.Escape);
				break;
			case "drag":
				// A drag spans two frames: the frame run here sees the Moved touch, and the
				// command's closing frame sees the Ended touch.
				Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(word[1]), Number(word[2])) } };
				Engine.Frame(Step);
				Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
				break;
			case "wait":
				// The loop stops one short because the command's own frame follows: wait 1 gives
				// 50 frames, 49 here plus one, and anything shorter than a frame still gets one.
				for (int frame = (int)Math.Round(Number(word[1]) / Step); frame > 1; frame--)
					Engine.Frame(Step);
				break;
			case "enter":
				// Engine.Call drops the Collider argument for an OnTriggerEnter declared without
				// parameters.
				target?.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
				break;
			case "hit":
				// Object's bool conversion is false for null or destroyed objects; each side then
				// gets a Collision naming the other.
				if (target && ball)
				{
					target.SendMessage("OnCollisionEnter", new Collision(ball));
					ball.SendMessage("OnCollisionEnter", new Collision(target));
				}
				break;
			case "show":
				GameObject[] active = Engine.objects.Where(go => go.activeInHierarchy).ToArray();
				foreach (GameObject go in active.Where(go => go.GetComponent<UILabel>() != null))
					Console.WriteLine("  " + go.name + ": " + go.GetComponent<UILabel>().text);
				foreach (GameObject go in active.Where(go => go.GetComponent<GUIText>() != null))
					Console.WriteLine("  " + go.name + ": " + go.GetComponent<GUIText>().text);
				// An object counts as tappable when one of its MonoBehaviours has a public
				// OnClick, the method that click reaches.
				Console.WriteLine("  taps: " + string.Join(" ", active.Where(go => go.GetComponents<MonoBehaviour>().Any(b => b.GetType().GetMethod("OnClick") != null)).Select(go => go.name)));
				break;
			default:
				Console.WriteLine("Unknown command: " + line);
				break;
		}
		// Every command ends with a frame, so a scene load asked for by its messages is built,
		// with Awake and Start, before the next command.
		Engine.Frame(Step);
	}

	public static void RegisterScenes()
	{
		Scene("MainMenuScene", () =>
		{
			InitialSetUp setUp = Make<InitialSetUp>("InitialSetUp");
			setUp.btnSecret = Make<btnGo>("btnSecret").transform;
			setUp.btnSecret.GetComponent<btnGo>().goScene = GoScenes.SECRETSCENE;
			RateManager rate = Make<RateManager>("RateManager");
			rate.rateDialog = new GameObject("RateDialog").transform;
			rate.rateButton = Make<btnGo>("btnRate").transform;
			rate.rateButton.GetComponent<btnGo>().goScene = GoScenes.RATE_US;
			Make<btnGo>("btnPlay").goScene = GoScenes.PLAYSCREEN;
			Make<btnGo>("btnSettings").goScene = GoScenes.SETTINGSSCREEN;
			Make<btnGo>("btnStats").goScene = GoScenes.STATS;
			Make<btnGo>("btnCredits").goScene = GoScenes.CREDITS;
			Make<btnGo>("btnTwitter").goScene = GoScenes.TWITTER;
			Make<btnGo>("btnFacebook").goScene = GoScenes.FACEBOOK;
			// The dialog is hidden from the start, so its children btnYes and btnNo stay out of
			// click's reach, with no Awake or Start, until a script shows it.
			GameObject exitDialog = Dialog("ExitDialog");
			btnDialogYesNo yes = Make<btnDialogYesNo>("btnYes", exitDialog);
			yes.buttonMode = ButtonDialogModes.YES;
			yes.dialogBox = exitDialog;
			Make<btnDialogYesNo>("btnNo", exitDialog).dialogBox = exitDialog;
			Make<btnExit>("btnExit").dialogBox = exitDialog;
			btnBackKey back = Make<btnBackKey>("btnBackKey");
			back.backScene = BackScenes.EXIT_APP;
			back.dialogBoxMainMenuScreen = exitDialog;
		});
		Scene("PlayScene", () =>
		{
			Make<adManagerPlayScene>("adManagerPlayScene");
			string[] modes = { "btnEasy", "btnMedium", "btnHard", "btnChallenge", "btnLegend", "btnKids" };
			// The mode comes from the position in the array: btnEasy gets (PlayModes)0 and btnKids
			// gets (PlayModes)5.
			for (int mode = 0; mode < modes.Length; mode++)
				Make<btnPlayModes>(modes[mode]).playMode = (PlayModes)mode;
			Make<btnGo>("btnBack");
			Make<btnBackKey>("btnBackKey");
		});
		LevelsScene("LevelsScene_1_100", 1, 100);
		LevelsScene("LevelsScene_101_200", 101, 200);
		LevelsScene("LevelsScene_201_300", 201, 300);
		LevelsScene("LevelsScene_Legend_20", 1, 20);
		LevelsScene("LevelsScene_Kids", 1, 100);
		Scene("LevelsScene_Challenge", () =>
		{
			Make<AdManager>("AdManager");
			Make<btnGo>("btnStart").goScene = GoScenes.GAME_SCENE;
			Make<btnBackKey>("btnBackKey").backScene = BackScenes.PLAYSCREEN;
		});
		Scene("TutorialScene", () =>
		{
			Make<btnGo>("btnBack").goScene = GoScenes.PLAYSCREEN;
			Make<btnBackKey>("btnBackKey").backScene = BackScenes.PLAYSCREEN;
		});
		Scene("GameScene", GameScene);
		Scene("SettingsScene", () =>
		{
			UISlider slider = Make<UISlider>("Slider");
			slider.sliderValue = 0.5f;
			// BallSensitivity is added to the slider's own object, the one that slide sends
			// OnPress and OnClick to.
			BallSensitivity sensitivity = slider.gameObject.AddComponent<BallSensitivity>();
			sensitivity.slider = slider;
			sensitivity.ball = Ball().transform;
			Make<btnGo>("btnBack");
			Make<btnBackKey>("btnBackKey");
		});
		Scene("StatisticsScene", () => { Make<Stats>("Stats"); Make<btnBackKey>("btnBackKey"); });
		Scene("SecretScene", () => { Make<Secret>("Secret"); Make<btnBackKey>("btnBackKey"); });
		Scene("CreditsScene", () => Make<btnBackKey>("btnBackKey"));
	}

	private static void GameScene()
	{
		LevelCreator creator = Make<LevelCreator>("LevelCreator");
		GameObject wall = new GameObject("wall");
		wall.AddComponent<Renderer>().bounds = new Bounds(Vector3.zero, new Vector3(2, 2, 2));
		creator.mazeBlock = wall.transform;
		creator.starPreFab = Make<Star>("star").transform;
		creator.Obstacle26 = Make<LevelEnd>("exit").transform;
		// Prefab takes these templates out of Engine.objects, so they get no Awake, Start or
		// Update and Find skips them; only their Instantiate copies join the scene.
		Engine.Prefab(wall);
		Engine.Prefab(creator.starPreFab.gameObject);
		Engine.Prefab(creator.Obstacle26.gameObject);
		creator.levelEndDialogBox = EndDialog("LevelEndDialog");
		creator.levelEndDialogBox_Challenge = EndDialog("ChallengeDialog");
		creator.levelEndDialogBox_Legend_20 = EndDialog("LegendDialog");
		creator.levelEndDialogBox_Kids = EndDialog("KidsDialog");
		Ball ball = Ball();
		ball.transform.position = new Vector3(1, 1, 1);
		Make<BallSetUp>("BallSetUp").ball = ball.transform;
		new GameObject("Floor").tag = GlobalData.TAG_MAZE_BOTTOM;
		Make<KillBall>("KillZone");
		Make<TopBar>("TopBar");
		Make<AdManager>("AdManager");
		GameObject pauseDialog = Dialog("PauseDialog");
		Make<btnPauseResume>("btnPause").dialogBox = pauseDialog;
		// btnResume lives in the hidden pause dialog; btnPause, outside it, keeps the default mode
		// PAUSE.
		btnPauseResume resume = Make<btnPauseResume>("btnResume", pauseDialog);
		resume.mode = Modes.RESUME;
		resume.dialogBox = pauseDialog;
		Make<btnGo>("btnRestart", pauseDialog).goScene = GoScenes.GAME_RESTART;
		Make<btnGo>("btnMenu", pauseDialog);
		btnBackKey back = Make<btnBackKey>("btnBackKey");
		back.backScene = BackScenes.EXIT_LEVEL;
		back.dialogBoxGameScreen = pauseDialog;
		QualitySettings quality = Make<QualitySettings>("Quality");
		quality.objGalaxy = new GameObject("Galaxy").transform;
		quality.objFence = new GameObject("Fence").transform;
		Make<ObjectRotate>("Camera").target = new GameObject("Maze").transform;
		Make<Fps>("Fps").gameObject.AddComponent<GUIText>();
	}

	private static void LevelsScene(string name, int first, int last)
	{
		Scene(name, () =>
		{
			Make<AdManager>("AdManager");
			for (int level = first; level <= last; level++)
				Make<LevelButton>("" + level).uiLabelText.text = "" + level;
			Make<btnBackKey>("btnBackKey").backScene = BackScenes.PLAYSCREEN;
		});
	}

	private static LevelEndDialogBox EndDialog(string name)
	{
		LevelEndDialogBox box = Make<LevelEndDialogBox>(name);
		GameObject dialog = box.gameObject;
		// The dialog is hidden at build, so the box's Awake and Start wait until a script
		// activates it.
		dialog.SetActive(false);
		// The order of the names fixes the indices below: parts[3] is starHolders and parts[4] is
		// legendInfo.
		GameObject[] parts = new[] { "star1", "star2", "star3", "starHolders", "legendInfo" }.Select(part => Make<UISprite>(part, dialog).gameObject).ToArray();
		box.star1 = parts[0];
		box.star2 = parts[1];
		box.star3 = parts[2];
		box.starHolders = parts[3];
		box.legendInfo = parts[4].transform;
		Make<btnNextLevel>("btnNext", dialog);
		// Several dialogs have a btnMenu; click btnMenu reaches the first one made among those
		// shown.
		Make<btnGo>("btnMenu", dialog);
		return box;
	}

	private static Ball Ball()
	{
		// The game and settings scenes both make their Ball here; Engine.Frame moves the Rigidbody
		// by its velocity.
		Ball ball = Make<Ball>("Ball");
		ball.tag = GlobalData.TAG_BALL;
		ball.gameObject.AddComponent<Rigidbody>();
		ball.gameObject.AddComponent<Collider>().bounds = new Bounds(Vector3.zero, new Vector3(1, 1, 1));
		ball.gameObject.AddComponent<AudioSource>();
		return ball;
	}

	private static GameObject Dialog(string name)
	{
		GameObject dialog = new GameObject(name);
		dialog.SetActive(false);
		return dialog;
	}

	private static void Scene(string name, Action build)
	{
		// Registering a name again replaces its builder.
		Engine.scenes[name] = () =>
		{
			Console.WriteLine("== " + name);
			build();
		};
	}

	// A named object with the component; each of its label fields gets a label of the field's name.
	private static T Make<T>(string name, GameObject parent = null) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		T component = go.AddComponent<T>();
		// GetFields() sees public fields only, and the type must be exactly UILabel; other label
		// fields stay null.
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(UILabel)))
			field.SetValue(component, Label(field.Name, go));
		return component;
	}

	private static UILabel Label(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<UILabel>();
	}

	/// <summary>
	/// Invariant culture parses 0.5 the same under any locale; non-numeric text throws
	/// FormatException, which nothing here catches.
	/// </summary>
	private static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
