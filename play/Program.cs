// The start of Yeti Crash: does what Unity does for the game and no more. It builds the scenes and prefabs
// in code, as Unity's inspector would wire them, runs the frame loop at a fixed step and reads a player's
// input as commands from standard input (see README). Sprites are blank placeholders with names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using ChartboostSDK;

public static class Program {
	/// <summary>
	/// Depth given to buttons and texts. Lower z is nearer the camera for both Tap and
	/// Physics2D.Raycast, and Make adds it to the parent's z. So a button in a dialog at z -2 sits
	/// at -2.5, in front of the dialog box it lies on.
	/// </summary>
	private const float Button = -0.5f;

	public static void Main(string[] args) {
		// Makes float.Parse in the wait, tilt and hold commands and the 0.00 formatting in Look
		// use a dot on every machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Application.persistentDataPath = ".";
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--data") {
				// The next argument is the folder that PlayerPrefs.txt is kept in.
				Application.persistentDataPath = args[++i];
			} else if (args[i] == "--editor") {
				// Editor mode makes Tap and Press drive the mouse instead of touches, and it turns
				// on LevelExtracter's level JSON output in MainScene.
				Application.isEditor = true;
				Application.platform = RuntimePlatform.WindowsEditor;
			}
		}
		// Created up front so PlayerPrefs can write its file there on the first SetInt.
		Directory.CreateDirectory(Application.persistentDataPath);
		Debug.isDebugBuild = true;
		// Scenes get indexes in the order they are added, starting at 0, and LoadLevel(0) below
		// relies on that.
		Scene("Splash", Splash);
		Scene("Menu", Menu);
		Scene("Main", MainScene);
		Scene("Shop", Shop);
		// Prefabs are registered before the first frame, so Resources.Load finds them from the
		// first scene on.
		Prefabs();
		// LoadLevel only records the request in Engine.loading; the Frame after it builds the
		// Splash scene before the first command is read.
		Application.LoadLevel(0);
		Engine.Frame();
		Vector2 held = new Vector2();
		string line;
		// Reading stops at the end of input or once the game calls Application.Quit.
		while (!Application.Quitting && (line = Console.ReadLine()) != null) {
			// Only the first space splits, so "wait 1.5" gives the command wait and the argument
			// 1.5; with no space the argument is empty.
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1] : string.Empty;
			switch (words[0]) {
			case "wait":
				// Seconds are turned into whole frames, so were Engine.Step 0.02, wait 1 would run
				// 50 frames. The loop stops early if the game quits meanwhile.
				for (int i = (int)Math.Round(float.Parse(arg) / Engine.Step); i > 0 && !Application.Quitting; i--) {
					Engine.Frame();
				}
				break;
			case "tap":
				// While Chartboost.Dismiss returns true, the tap is spent on it and never reaches
				// the game.
				if (!Chartboost.Dismiss()) {
					Tap(arg);
				}
				break;
			case "tilt":
				// Only x is set, and it stays until the next tilt.
				Input.acceleration = new Vector3(float.Parse(arg), 0, 0);
				break;
			case "hold":
				// The point is kept in held so that release lets go where the hold began. Its y is
				// the middle of the screen, 480 with the default height of 960.
				held = new Vector2(float.Parse(arg), Screen.height / 2);
				Press(held, true);
				break;
			case "release":
				// A release with no hold before it lets go at (0, 0).
				Press(held, false);
				break;
			case "key":
				// The key is down for exactly one frame.
				Input.KeyDown = Enum.Parse<KeyCode>(arg);
				Engine.Frame();
				Input.KeyDown = KeyCode.None;
				break;
			case "background":
			case "foreground":
				// Both words share this case, and the flag passed is true only for background; no
				// frame is run.
				Engine.ApplicationPause(words[0] == "background");
				break;
			case "gui":
				// GUI.Button returns true for the button whose text matches, during this one frame
				// only.
				GUI.Pressed = arg;
				Engine.Frame();
				GUI.Pressed = null;
				break;
			case "look":
				Look();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
			}
		}
		if (Application.Quitting) {
			Console.WriteLine("quit");
		}
		// Runs both when input ends and when the game has quit.
		Engine.Quit();
	}

	private static void Scene(string name, Action build) {
		// The scene line is printed just before the builder makes any object, so a transcript
		// shows where each build starts.
		Engine.AddScene(name, () => {
			Console.WriteLine("scene " + name);
			build();
		});
	}

	// A finger taps the screen point of the active object of that name; whatever is in front there gets it.
	private static void Tap(string name) {
		// Ascending z puts the object nearest the camera first, so among several active objects of
		// one name the front one is tapped.
		GameObject target = Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).OrderBy(o => o.transform.position.z).FirstOrDefault();
		if (target == null) {
			Console.WriteLine("nothing to tap named " + name);
			return;
		}
		// With the default 640 by 960 screen and a camera of size 5 at the origin, the half view
		// is 3.33 by 5. So world (2, 4.2) maps to screen (512, 883.2).
		Vector2 point = Camera.main.WorldToScreenPoint(target.transform.position);
		// In the editor a tap takes three frames: mouse down, mouse up, then cleared. On a device
		// it takes two, with a single touch in phase Ended and no Began.
		if (Application.isEditor) {
			Input.mousePosition = point;
			Input.MouseDown = true;
			Engine.Frame();
			Input.MouseDown = false;
			Input.MouseUp = true;
		} else {
			Input.Touches = new[] { new Touch { position = point, phase = TouchPhase.Ended } };
		}
		Engine.Frame();
		// Both kinds of input are cleared and one more frame runs, so the next command starts with
		// nothing pressed.
		Input.MouseUp = false;
		Input.Touches = new Touch[0];
		Engine.Frame();
	}

	// A finger, or in the editor the mouse, held down at a point or let go there.
	private static void Press(Vector2 point, bool down) {
		Input.mousePosition = point;
		if (Application.isEditor) {
			// MouseHeld is what Input.GetButton reads, and MouseUp is what GetMouseButtonUp reads.
			Input.MouseHeld = down;
			Input.MouseUp = !down;
		} else {
			Input.Touches = new[] { new Touch { position = point, phase = down ? TouchPhase.Stationary : TouchPhase.Ended } };
		}
		// Pressing runs no frame, so the held state lasts through any later waits. Letting go runs
		// one frame with the up or ended state, then clears it.
		if (!down) {
			Engine.Frame();
			Input.MouseUp = false;
			Input.Touches = new Touch[0];
		}
	}

	private static void Look() {
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy)) {
			List<string> parts = new List<string>();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.sprite != null) {
				parts.Add("sprite=" + sprite.sprite.name);
			}
			if (o.GetComponent<TextMesh>() != null) {
				parts.Add("text=" + o.GetComponent<TextMesh>().text);
			}
			if (o.GetComponent<AudioSource>() != null) {
				parts.Add("mute=" + o.GetComponent<AudioSource>().mute + " volume=" + o.GetComponent<AudioSource>().volume.ToString("0.00"));
			}
			// Objects with no sprite, text or audio source are skipped, so an object whose
			// renderer has no sprite yet is left out of the listing.
			if (parts.Count == 0) {
				continue;
			}
			Renderer renderer = o.GetComponent<Renderer>();
			if (renderer != null) {
				parts.Add("layer=" + renderer.sortingLayerID + ":" + renderer.sortingOrder);
			}
			// Position is world x and y with two decimals; a negative x scale is reported as
			// flipped.
			parts.Add("at=" + o.transform.position.x.ToString("0.00") + "," + o.transform.position.y.ToString("0.00") + (o.transform.localScale.x < 0 ? " flipped" : ""));
			Console.WriteLine(PathOf(o.transform) + " " + string.Join(" ", parts));
		}
	}

	private static string PathOf(Transform t) {
		// Names run from the root down, joined by slashes, such as Dialog_Pause(Clone)/Resume for
		// a button in an instantiated pause dialog, since only the root copy gets the (Clone)
		// suffix.
		return t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
	}

	private static GameObject Make(string name, Transform parent, float x, float y, float z = 0) {
		GameObject o = new GameObject(name);
		// The parent is set before the position because Transform.parent keeps the world position.
		// Offsets count from the parent's world position, so Star1 at (-1.2, 1.5, Button) in a
		// dialog at (0, 0, -2) lands at (-1.2, 1.5, -2.5).
		o.transform.parent = parent;
		o.transform.position = (parent == null ? new Vector3() : parent.position) + new Vector3(x, y, z);
		return o;
	}

	private static Sprite S(string name) {
		// A null name gives a renderer with no sprite.
		return name == null ? null : new Sprite { name = name };
	}

	private static Sprite[] Sheet(string name, int count) {
		// Frames are named name_0 up to name_(count-1), so Sheet("energy", 10) gives energy_0 to
		// energy_9.
		return Enumerable.Range(0, count).Select(i => S(name + "_" + i)).ToArray();
	}

	private static GameObject Show(GameObject o, string sprite, int layer = 0) {
		SpriteRenderer renderer = o.AddComponent<SpriteRenderer>();
		renderer.sprite = S(sprite);
		renderer.sortingLayerID = layer;
		return o;
	}

	private static GameObject Box(GameObject o, float width = 1, float height = 1) {
		// Physics2D.Raycast finds only objects that carry this box, which is centred on them.
		o.AddComponent<Collider2D>().size = new Vector2(width, height);
		return o;
	}

	private static T Add<T>(Transform parent, string name, float x, float y) where T : ButtonScript {
		// The sprite name comes from the lower-cased object name, so "Mute" shows button_mute;
		// each button is a 1 by 1 box at button depth.
		return Box(Show(Make(name, parent, x, y, Button), "button_" + name.ToLower())).AddComponent<T>();
	}

	private static GameObject Text(Transform parent, string name, float x, float y) {
		GameObject o = Make(name, parent, x, y, Button);
		o.AddComponent<MeshRenderer>();
		o.AddComponent<TextMesh>();
		TextRender layer = o.AddComponent<TextRender>();
		layer.SortingLayerID = 4;
		layer.SortingOrder = 1;
		return o;
	}

	private static Camera NewCamera() {
		return Make("Main Camera", null, 0, 0).AddComponent<Camera>();
	}

	private static void Splash() {
		NewCamera();
		GameObject game = Make("GameController", null, 0, 0);
		GameController controller = game.AddComponent<GameController>();
		// These ids must match the order of the Scene calls in Main: Splash 0, Menu 1, Main 2,
		// Shop 3.
		controller.SceneIdSplash = 0;
		controller.SceneIdMenu = 1;
		controller.SceneIdMain = 2;
		controller.SceneIdShop = 3;
		controller.Energy = game.AddComponent<EnergyManager>();
		controller.Energy.StatusSprites = Sheet("energy", 10);
		controller.MusicScript = game.AddComponent<AudioScript>();
		controller.MusicScript.Source = game.AddComponent<AudioSource>();
		Show(Make("Splash", null, 0, 0, 1), "splash").AddComponent<SplashScreen>();
	}

	private static void Menu() {
		NewCamera();
		Show(Make("Background", null, 0, 0, 5), "menu_background");
		// Level files come in ordinal file-name order, so level10 can come before level2 in the
		// grid.
		TextAsset[] levels = Resources.LoadAll<TextAsset>("Levels");
		for (int i = 0; i < levels.Length; i++) {
			// "level3" gives 3, which serves as the selector's object name, its tap target and its
			// button sprite, button_3.
			string level = levels[i].name.Replace("level", string.Empty);
			// Four to a row, 1.3 apart, so the sixth file (i = 5) goes to (-0.7, 1.2).
			LevelSelector selector = Add<LevelSelector>(null, level, -2 + i % 4 * 1.3f, 2.5f - i / 4 * 1.3f);
			selector.Level = level;
			selector.SpriteClosed = S("level_closed");
			selector.SpriteCurrent = S("level_open");
			selector.SpriteOpen = S("level_finished");
			selector.SpriteGold = S("level_gold");
		}
		ButtonMuteAudio mute = Add<ButtonMuteAudio>(null, "Mute", -2, -4.2f);
		mute.SpriteOn = S("sound_on");
		mute.SpriteOff = S("sound_off");
		Add<ButtonShareGame>(null, "Share", 0, -4.2f);
		Add<InfoScreens>(null, "Info", 2, -4.2f).Storyboards = new[] { "info1", "info2" };
		Show(Make("Energy", null, 2, 4.2f), null).AddComponent<EnergyCircle>();
		Make("DebugTools", null, 0, 0).AddComponent<DebugTools>();
	}

	private static void MainScene() {
		Transform camera = NewCamera().transform;
		GameObject level = Make("LevelController", null, 0, 0);
		level.AddComponent<LevelController>().Factory = level.AddComponent<LevelFactory>();

		GameObject world = Make("World", null, 0, 0);
		Transform objects = Make("Objects", world.transform, 0, 0).transform;
		Transform ground = Make("Ground", world.transform, 0, 0).transform;
		// The finish line is an 8 by 0.2 box, wider than the 6.4 between the walls' centres.
		GameObject finish = Box(Show(Make("FinishLine", world.transform, 0, 0), "finish_line"), 8, 0.2f);
		finish.AddComponent<FinishDetector>();
		WorldRenderer renderer = world.AddComponent<WorldRenderer>();
		renderer.WorldObjectGroup = objects;
		renderer.WorldGroundGroup = ground;
		renderer.FinishLine = finish.transform;
		LevelExtracter extracter = world.AddComponent<LevelExtracter>();
		extracter.WorldObject = objects;
		extracter.WorldGround = ground;
		extracter.OutputLevelJSON = Application.isEditor;
		// Each wall is 0.4 wide and 1010 tall and centred 500 down, so it spans y from 5 to -1005.
		GameObject wallLeft = Box(Make("WallLeft", null, -3.2f, -500), 0.4f, 1010);
		GameObject wallRight = Box(Make("WallRight", null, 3.2f, -500), 0.4f, 1010);

		GameObject rider = Show(Make("Rider", null, 0, 0), "bob", 2);
		// Needed so that the detector boxes added below as children of the rider can fire
		// triggers.
		rider.AddComponent<Rigidbody2D>();
		rider.AddComponent<FollowCamera>().CorrectionY = -2;
		SlidingDown sliding = rider.AddComponent<SlidingDown>();
		sliding.SpritesCollision = Sheet("bob_collision", 6);
		sliding.SpriteRows = 3;
		sliding.SpritesPerRows = 4;
		sliding.DegreeRange = 45;
		sliding.AccelerometerRange = 0.4f;
		sliding.AnimationFPS = 10;
		sliding.CollisionRegionDown = Box(Make("CollisionRegion", rider.transform, 0, 0), 0.5f, 0.5f);
		// The death region watches the Objects group and the bonus region the Ground group. Both
		// are children at the rider's centre, so they move with it.
		sliding.CollisionRegionDown.AddComponent<DeathDetector>().CollisionGroup = objects.gameObject;
		Box(Make("BonusRegion", rider.transform, 0, 0), 0.5f, 0.5f).AddComponent<BonusDetector>().CollisionGroup = ground.gameObject;
		sliding.WallDetector = Box(Make("WallDetector", rider.transform, 0, 0), 0.9f, 0.5f).AddComponent<WallDetector>();
		sliding.WallDetector.WallLeft = wallLeft;
		sliding.WallDetector.WallRight = wallRight;
		GameObject sound = Make("SkiingSound", rider.transform, 0, 0);
		sliding.SkiingSound = sound.AddComponent<AudioScript>();
		sliding.SkiingSound.Source = sound.AddComponent<AudioSource>();

		// Z 5 is the farthest depth in this scene, and -1 is the lowest sorting layer used.
		Show(Make("Background", null, 0, 0, 5), "background", -1).AddComponent<BackgroundScroller>().RepeatingUnits = 10;
		WorldLayerSorting sorting = objects.gameObject.AddComponent<WorldLayerSorting>();
		sorting.PivotGameObject = rider;
		sorting.SortingLayerNormal = 1;
		sorting.SortingLayerAbove = 3;
		// The countdown, time, score and pause button are children of the camera, so they move
		// with it.
		CountDown countDown = Show(Make("CountDown", camera, 0, 1), null, 4).AddComponent<CountDown>();
		countDown.Three = S("countdown_3");
		countDown.Two = S("countdown_2");
		countDown.One = S("countdown_1");
		countDown.Go = S("countdown_go");
		Text(camera, "Time", -2.5f, 4.5f).AddComponent<ShowTime>();
		Text(camera, "Score", 0, 4.5f).AddComponent<ShowScore>();
		Add<ButtonPause>(camera, "Pause", 2.8f, 4.5f);
	}

	private static void Shop() {
		NewCamera();
		Show(Make("Shop", null, 0, 0, 1), "shop");
		Add<ButtonBackToMenu>(null, "Menu", 0, -4);
	}

	private static Transform Dialog(string name) {
		// A dialog is a 6 by 9 box at z -2 showing a sprite named after it in lower case, such as
		// dialog_pause. Its buttons sit half a unit nearer the camera.
		return Box(Show(Make(name, null, 0, 0, -2), name.ToLower()), 6, 9).transform;
	}

	private static void Prefab(Transform root) {
		// The key is Prefabs/ plus the object name, which is the path Resources.Load looks up.
		Engine.AddPrefab("Prefabs/" + root.gameObject.name, root.gameObject);
	}

	// Level sign, high score, stars and pins of the current level.
	private static void LevelInfo(Transform dialog, bool gold) {
		Show(Make("LevelSign", dialog, 0, 3.5f, Button), null).AddComponent<ShowLevelSign>().LevelSignsPath = "Images/LevelSigns";
		Text(dialog, "HighScore", 0, 2.5f).AddComponent<ShowHighScore>();
		for (int i = 0; i < 3; i++) {
			// Stars sit 1.2 apart at x -1.2, 0 and 1.2, with the pins in a row one unit below.
			ShowStars star = Show(Make("Star" + (i + 1), dialog, -1.2f + 1.2f * i, 1.5f, Button), "star_empty").AddComponent<ShowStars>();
			// i + 1 gives the enum values 1 to 3 for both Stars and GearType.
			star.Star = (Stars)(i + 1);
			star.EmptySprite = S("star_empty");
			star.FilledSprite = S("star_filled");
			if (gold) {
				// Only the finish dialog gets the gold animation, 0.1 in front of its star.
				star.GoldAnimator = Show(Make("Gold", star.transform, 0, 0, -0.1f), null).AddComponent<SimpleAnimator>();
				star.GoldAnimator.Sprites = Sheet("star_gold", 4);
				star.GoldAnimator.AnimationFPS = 8;
			}
			ShowPins pin = Show(Make("Pin" + (GearType)(i + 1), dialog, -1.2f + 1.2f * i, 0.5f, Button), "pin_empty").AddComponent<ShowPins>();
			pin.Gear = (GearType)(i + 1);
			pin.EmptySprite = S("pin_empty");
			// The filled pin sprite is named after the gear: pin_gold_ plus the lower-cased
			// GearType name.
			pin.FilledSprite = S("pin_gold_" + pin.Gear.ToString().ToLower());
		}
	}

	private static void AfterRun(Transform dialog) {
		Add<ButtonGoAgain>(dialog, "Again", -2.4f, -3);
		Add<ButtonImprove>(dialog, "Improve", -1.2f, -3);
		Add<ButtonBackToMenu>(dialog, "Menu", 1.2f, -3);
		Add<ButtonGoToShop>(dialog, "Shop", 2.4f, -3);
	}

	// A level object's prefab, registered under its name; its parts are added after.
	private static GameObject Thing(string name, ObjectType type, int layer) {
		// The sprite and the PrefabTracker name both equal the name the prefab is registered
		// under, without the Prefabs/ prefix.
		GameObject o = Show(Make(name, null, 0, 0), name, layer);
		PrefabTracker tracker = o.AddComponent<PrefabTracker>();
		tracker.PrefabName = name;
		tracker.ObjectType = type;
		Prefab(o.transform);
		return o;
	}

	private static SimpleAnimator Animate(GameObject o, int sprites, float fps) {
		SimpleAnimator animator = o.AddComponent<SimpleAnimator>();
		// Frames are named after the object, so Animate(snowman, 4, 8) plays snowman_0 to
		// snowman_3 at 8 frames a second.
		animator.Sprites = Sheet(o.name, sprites);
		animator.AnimationFPS = fps;
		return animator;
	}

	private static void Prefabs() {
		Transform start = Dialog("Dialog_Level_Start");
		LevelInfo(start, false);
		Add<LevelStartButton>(start, "Start", -1, -3);
		Add<DialogCloseButton>(start, "Close", 1, -3);
		Prefab(start);

		Transform locker = Dialog("Dialog_Locker");
		for (int i = 0; i < 3; i++) {
			Add<ButtonSelectGear>(locker, ((GearType)(i + 1)).ToString(), -1.2f + 1.2f * i, 0).Gear = (GearType)(i + 1);
		}
		Prefab(locker);

		Transform pause = Dialog("Dialog_Pause");
		Add<ButtonCloseDialog>(pause, "Resume", -1, 0);
		Add<ButtonBackToMenu>(pause, "Menu", 1, 0);
		Prefab(pause);

		Transform finish = Dialog("Dialog_Finish");
		LevelInfo(finish, true);
		Text(finish, "Score", -1.2f, -0.5f).AddComponent<ShowScore>().Type = ShowScore.ScoreType.Score;
		Text(finish, "TimeBonus", 0, -0.5f).AddComponent<ShowScore>().Type = ShowScore.ScoreType.TimeBonus;
		Text(finish, "Total", 1.2f, -0.5f).AddComponent<ShowScore>().Type = ShowScore.ScoreType.Total;
		AfterRun(finish);
		// Next sits at (0, -3), between Improve and Menu in the row that AfterRun builds.
		Add<ButtonNextLevel>(finish, "Next", 0, -3);
		Add<ButtonShareHighscore>(finish, "Share", 0, -1.7f);
		Prefab(finish);

		Transform collided = Dialog("Dialog_Collided");
		AfterRun(collided);
		Prefab(collided);

		Transform energy = Dialog("Dialog_Out_Of_Energy");
		Add<ButtonGoToShop>(energy, "Shop", -1, 0);
		Add<ButtonBackToMenu>(energy, "Menu", 1, 0);
		Prefab(energy);

		GameObject storyboard = Box(Show(Make("Storyboard", null, 0, 0, -3), null), 7, 10);
		storyboard.AddComponent<ButtonCloseStoryboard>();
		Prefab(storyboard.transform);

		foreach (string gear in new[] { "tube", "skis", "snowboard" }) {
			// Resources.LoadAll<Sprite> finds only the sheets registered here, by their full path;
			// any other path yields an empty array.
			Resources.Sheets["Images/bob_" + gear + "_sliding"] = Sheet("bob_" + gear + "_sliding", 12);
			Resources.Sheets["Images/bob_" + gear + "_finish"] = Sheet("bob_" + gear + "_finish", 8);
		}

		// Obstacles are of Object type on sorting layer 3, with a 1 by 1 box.
		foreach (string obstacle in new[] { "tree", "rock" }) {
			Box(Thing(obstacle, ObjectType.Object, 3));
		}
		Thing("piste", ObjectType.Ground, 0).AddComponent<SpriteSelector>().SpritePath = "Images/Ground/piste";
		Box(Thing("bonus", ObjectType.Ground, 0)).AddComponent<SpriteSelector>().SpritePath = "Images/Ground/bonus";
		GameObject snowman = Box(Thing("snowman", ObjectType.Ground, 3));
		snowman.AddComponent<SnowmanCrashDetector>().Animator = Animate(snowman, 4, 8);
		SimpleAnimator flag = Animate(Thing("flag", ObjectType.Ground, 3), 4, 8);
		flag.RandomRunning = true;
		flag.RandomPauseMin = 1;
		flag.RandomPauseMax = 3;
		GameObject yeti = Box(Thing("yeti", ObjectType.Object, 3));
		YetiSkiing skiing = yeti.AddComponent<YetiSkiing>();
		// The chained assignment gives YetiSkiing and YetiGround one shared animator.
		skiing.Animator = yeti.AddComponent<YetiGround>().Animator = Animate(yeti, 4, 8);
		skiing.WaitingTime = 1;
		skiing.Speed = 12;
		GameObject penguin = Box(Thing("penguin", ObjectType.Object, 3));
		SimpleAnimator walk = Animate(penguin, 3, 6);
		walk.LoopBack = true;
		walk.AnimationRunning = true;
		SimpleMover mover = penguin.AddComponent<SimpleMover>();
		mover.MinX = 1;
		// The penguin moves between x 1 and 2.8, inside the right wall at 3.2.
		mover.MaxX = 2.8f;
		mover.Speed = 1;
		mover.Running = true;
		mover.Loopback = true;
	}
}
