// The player: does Unity's part for the scripts in src/. It builds each scene's objects in code,
// opens MainMenu and turns typed commands into button presses, collisions and frames.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Console = System.Console;
using Math = System.Math;

/// <summary>
/// Keeps no scene state of its own: the scenes, objects, pending load and clock all live in
/// SceneManager's static fields, so only one Player works at a time and building a new one starts
/// the run over.
/// </summary>
public class Player {
	/// <summary>
	/// Length of one frame in unscaled seconds; Frame multiplies it by Time.timeScale, so at scale
	/// 1 a second is 50 frames and at scale 0 no game time passes.
	/// </summary>
	public const float FrameSeconds = 0.02f;

	public static void Main () {
		var player = new Player ();
		// Reads one command per line until input ends or Application.Quit sets SceneManager.quit.
		for (string line; !SceneManager.quit && (line = Console.ReadLine ()) != null;) player.Command (line);
	}

	/// <summary>A new run: the scenes in build order, no ad service started yet, MainMenu open.</summary>
	public Player () {
		// Build order fixes the indices that LoadLevel(int) uses: MainMenu 0, Bus Selection 1,
		// LevelSelection 2, then Level1 to Level10 at 3 to 12, so Level n sits at index n + 2.
		SceneManager.Reset (("MainMenu", WithMusic (MainMenu)), ("Bus Selection", WithMusic (BusSelection)), ("LevelSelection", WithMusic (LevelSelection)));
		for (int n = 1; n <= 10; n++) SceneManager.scenes.Add (("Level" + n, WithMusic (Level)));
		// The ad services keep static state that an earlier Player in the same process, as in the
		// tests, would otherwise hand on.
		UnityEngine.Advertisements.Advertisement.initialized = false;
		ChartboostSDK.Chartboost.cached.Clear ();
		// LoadLevel only records the pending index; this first frame builds MainMenu, wakes its
		// objects and runs Start and one Update.
		Application.LoadLevel ("MainMenu");
		SceneManager.Frame (FrameSeconds);
	}

	/// <summary>Carries out one typed command, then runs one frame, or a wait's worth.</summary>
	public void Command (string line) {
		// Splits off only the first word, so the argument keeps its spaces: click
		// LevelHandlerScript.levelButtonClicked 4 gives the command click and the argument
		// LevelHandlerScript.levelButtonClicked 4.
		string[] words = line.Trim ().Split (' ', 2);
		string arg = words.Length > 1 ? words[1].Trim () : "";
		int frames = 1;
		try {
			switch (words[0]) {
			case "click": Click (arg.Split (' ')); break;
			// Searches every object, not only the active ones that GameObject.Find sees, so it can
			// show a hidden object; SetActive(true) then wakes its scripts.
			case "open": (SceneManager.objects.FirstOrDefault (o => o.name == arg) ?? throw new System.Exception ("no object " + arg)).SetActive (true); break;
			case "enter": Enter (arg); break;
			// Invariant culture makes a decimal point parse the same everywhere; every active
			// wheel gets the same rpm.
			case "rpm": foreach (var w in SceneManager.Active<WheelCollider> ()) w.rpm = float.Parse (arg, CultureInfo.InvariantCulture); break;
			// Rounds seconds to frames, with at least one: wait 0.5 is 25 frames, and wait 0.001
			// rounds to 0 and becomes 1. Frames are counted, not game seconds, so at time scale 0
			// nothing timed moves.
			case "wait": frames = (int)Math.Max (1, Math.Round (double.Parse (arg, CultureInfo.InvariantCulture) / FrameSeconds)); break;
			case "show": Show (); break;
			case "": break;
			default: throw new System.Exception ("unknown command " + words[0]);
			}
		} catch (System.Exception e) {
			// Any failing command, a bad number included, is reported and the frame still runs;
			// exceptions thrown inside scripts are caught and printed by SceneManager.Call
			// instead.
			Console.WriteLine ("Cannot: " + e.Message);
		}
		for (int i = 0; i < frames; i++) SceneManager.Frame (FrameSeconds);
	}

	/// <summary>
	/// Takes Class.Method plus integer arguments. The first active script whose class name matches
	/// gets the call, and the method must be public even though Call could reach private ones. Each
	/// further word must parse as an int, so levelButtonClicked 4 passes the boxed int 4.
	/// </summary>
	static void Click (string[] words) {
		string[] names = words[0].Split ('.');
		var script = SceneManager.Active<MonoBehaviour> ().FirstOrDefault (s => s.GetType ().Name == names[0]) ?? throw new System.Exception ("no active script " + names[0]);
		if (names.Length != 2 || script.GetType ().GetMethod (names[1]) == null) throw new System.Exception ("no public method " + words[0]);
		SceneManager.Call (script, names[1], words.Skip (1).Select (w => (object)int.Parse (w)).ToArray ());
	}

	/// <summary>The bus drives into the named object: the trigger's scripts and the bus's Rigidbody's scripts each get OnTriggerEnter.</summary>
	static void Enter (string name) {
		// Only an active object can be entered, so a checkpoint that the game has hidden gives an
		// error rather than a trigger.
		var target = GameObject.Find (name) ?? throw new System.Exception ("no active object " + name);
		// Takes the first active Rigidbody as the bus; Level builds just one.
		var bus = SceneManager.Active<Rigidbody> ().FirstOrDefault () ?? throw new System.Exception ("no bus here");
		// The trigger gets the bus's Collider, found two levels down on Body/Collider with tag
		// Player, before the bus's own scripts get the trigger's Collider.
		SceneManager.Send (target, "OnTriggerEnter", bus.GetComponentInChildren<Collider> ());
		SceneManager.Send (bus.gameObject, "OnTriggerEnter", target.GetComponent<Collider> ());
	}

	static void Show () {
		Console.WriteLine ($"scene {Application.loadedLevelName}, time scale {Time.timeScale}");
		foreach (var o in SceneManager.objects.Where (o => o.activeInHierarchy)) {
			var text = o.GetComponent<Text> ();
			var rotation = o.transform.rotation;
			// Rotation is printed only when |w| is below 0.99999, which means an angle above
			// roughly 0.51 degrees from identity.
			Console.WriteLine ("  " + PathOf (o.transform) + (text ? $" \"{text.text}\"" : "") + (Math.Abs (rotation.w) < 0.99999f ? " rotation " + rotation.eulerAngles : ""));
		}
		Console.WriteLine ("prefs: " + string.Join (", ", PlayerPrefs.values.Select (p => p.Key + "=" + p.Value)));
	}

	/// <summary>
	/// Builds a slash path from the root down, such as Gameplay/LeftButton.
	/// </summary>
	static string PathOf (Transform t) => t.parent ? PathOf (t.parent) + "/" + t.name : t.name;

	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		var o = new GameObject (name) { tag = tag };
		// Parenting comes before SetActive so that activeInHierarchy already sees the parent;
		// while a scene is being built Wake does nothing, and Frame wakes the roots afterwards.
		o.transform.SetParent (parent?.transform);
		o.SetActive (active);
		return o;
	}

	static Text Label (string name, GameObject parent, string text = "") {
		var label = Obj (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	/// <summary>Every scene has a "BgMusic" object with an AudioSource.</summary>
	static System.Action WithMusic (System.Action build) => () => {
		// BgMusic is built ahead of each scene's own objects.
		Obj ("BgMusic").AddComponent<AudioSource> ();
		build ();
	};

	static void MainMenu () {
		var menu = Obj ("MainMenu");
		menu.AddComponent<MainMenuHandler> ();
		var flow = menu.AddComponent<BsicFlowScriptHandler> ();
		// SettingMenu starts inactive, so its three options, though active themselves, stay hidden
		// until it is shown.
		flow.settingMenu = Obj ("SettingMenu", active: false);
		flow.isTilt = Obj ("TiltOption", flow.settingMenu);
		flow.isButton = Obj ("ButtonOption", flow.settingMenu);
		flow.isSteer = Obj ("SteerOption", flow.settingMenu);
		flow.musicbutton = Obj ("MusicButton");
		flow.musicOffButton = Obj ("MusicOffButton");
		flow.ExitDialogue = Obj ("ExitDialogue", active: false);
		flow.RateusDialogue = Obj ("RateusDialogue", active: false);
		Obj ("Ads").AddComponent<GoogleMobileAdsDemoScript> ();
	}

	static void BusSelection () {
		var shop = Obj ("BusSelection").AddComponent<BusSelectionHandler> ();
		// Only Bus1 is active at first.
		var buses = Enumerable.Range (1, 5).Select (n => Obj ("Bus" + n, active: n == 1)).ToArray ();
		(shop.bus1, shop.bus2, shop.bus3, shop.bus4, shop.bus5) = (buses[0], buses[1], buses[2], buses[3], buses[4]);
		shop.leftButton = Obj ("LeftButton");
		shop.rightButton = Obj ("RightButton");
		shop.buyButton = Obj ("BuyButton", active: false);
		shop.selectbutton = Obj ("SelectButton");
		shop.busPrice = Label ("BusPrice", null, "Owned");
		// Four prices for five buses; the tests read 1000 for Bus2 and 4000 for Bus5, and Bus1
		// shows Owned.
		shop.busPrices = new[] { 1000, 2000, 3000, 4000 };
		shop.buyDialogue = Obj ("BuyDialog", active: false);
		shop.NotEnoughCashDialog = Obj ("NotEnoughCashDialog", active: false);
		shop.videoButton = Obj ("VideoButton");
		shop.userCashText = Label ("UserCash", null);
	}

	static void LevelSelection () {
		// All ten locks start active; LevelHandlerScript hides the locks of open levels.
		Obj ("LevelSelection").AddComponent<LevelHandlerScript> ().locks = Enumerable.Range (1, 10).Select (n => Obj ("Lock" + n)).ToArray ();
		Obj ("Loading").AddComponent<Image> ().enabled = false;
	}

	/// <summary>Level1 to Level10 share this layout. The bus comes before the checkpoints, so the end point, hidden by CheckPointHandler's Start, starts when it is shown.</summary>
	static void Level () {
		var bus = Obj ("Bus");
		bus.AddComponent<Rigidbody> ();
		bus.AddComponent<GameOverByhurdle> ();
		bus.AddComponent<CheckPointHandler> ();
		Obj ("CoM", bus);
		// The Player-tagged Collider sits on a grandchild of the bus, which is why Enter looks it
		// up with GetComponentInChildren.
		Obj ("Collider", Obj ("Body", bus), tag: "Player").AddComponent<Collider> ();
		for (int n = 1; n <= 4; n++) {
			var wheel = Obj ("Wheel" + n, bus);
			// Each wheel's RotateWheel is wired to the WheelCollider on the same object, whose rpm
			// the rpm command sets.
			wheel.AddComponent<RotateWheel> ().wheel = wheel.AddComponent<WheelCollider> ();
		}
		var ui = Obj ("Gameplay");
		var game = ui.AddComponent<GameplayScript> ();
		game.leftbutton = Obj ("LeftButton", ui);
		game.rightButton = Obj ("RightButton", ui);
		game.Steer = Obj ("Steer", ui);
		game.GameButtons = new[] { Obj ("PauseButton", ui), game.leftbutton, game.rightButton, game.Steer };
		game.objectiveDailogue = Obj ("ObjectiveDialog", ui);
		Label ("ObjectiveText", game.objectiveDailogue, "Drive through every checkpoint to the end point");
		game.GameCompleteDialog = Obj ("GameCompleteDialog", ui, false);
		game.GameCompleteDialog.AddComponent<GameCompletehanlder> ().userCashText = Label ("RewardText", game.GameCompleteDialog);
		game.GameFailDialog = Obj ("GameFailDialog", ui, false);
		var fail = game.GameFailDialog.AddComponent<GameOverScript> ();
		fail.cashText = Label ("FailRewardText", game.GameFailDialog);
		// Ten zero fail rewards.
		fail.levelFailPrice = new int[10];
		Obj ("PauseMenu").AddComponent<PauseMenuScript> ().pauseDialogue = Obj ("PauseDialog", active: false);
		var points = Obj ("CheckPoints");
		var coins = Obj ("CoinParent");
		for (int n = 1; n <= 4; n++) {
			// CheckPoint1 to CheckPoint3 stand at z 100, 200 and 300 with tag CheckPoint, and the
			// untagged EndPoint stands at z 400.
			var point = Obj (n < 4 ? "CheckPoint" + n : "EndPoint", points, tag: n < 4 ? "CheckPoint" : "Untagged");
			point.AddComponent<Collider> ();
			point.transform.position = new Vector3 (0, 0, 100 * n);
			// Coins alternate sides, half way before each point: Coin1 at (-40, 1, 50), Coin2 at
			// (40, 1, 150), Coin4 at (40, 1, 350).
			Obj ("Coin" + n, coins).transform.position = new Vector3 (n % 2 == 0 ? 40 : -40, 1, 100 * n - 50);
			// Only the end point is given the complete dialog.
			if (n == 4) point.AddComponent<PassengerEndPositionFinal> ().levelComplete = game.GameCompleteDialog;
		}
		Obj ("Arrow").AddComponent<LookAtTarget> ();
		Obj ("Hurdle", tag: "Hurdle").AddComponent<Collider> ();
		// The camera starts in Map mode; the hurdle test expects SmoothFollow after a crash.
		Obj ("Camera").AddComponent<EVP.VehicleCameraController> ().mode = EVP.VehicleCameraController.Mode.Map;
		Obj ("Ads").AddComponent<GoogleMobileAdsDemoScript> ();
	}
}
