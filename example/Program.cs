// The start: does the engine's part on the stand-in in stubs/ and no more. It builds the one scene
// in code, runs its frames and takes typed commands.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the single scene's builder and a line-command loop. Main registers Build as level 0 in
/// Engine.scenes, so a later load of level 0 rebuilds the scene from scratch. Run feeds one frame
/// of input per command.
/// </summary>
public static class Program {

	/// <summary>
	/// A sixtieth of a second per frame, so 60 frames make one second of Time.time. With a fixed
	/// step of 0.02 seconds, 60 frames also pass 50 FixedUpdate calls.
	/// </summary>
	public const float Step = 1f / 60;
	/// <summary>
	/// Order matters: animal i stands at x = 2 + 3i and its camera fills stop.cam[i + 1]. So Rabbit
	/// is at x 2 and Cow, index 2, at x 8 with camera slot 3.
	/// </summary>
	public static readonly string[] Animals = { "Rabbit", "Horse", "Cow", "Pig", "Duck", "Sheep" };
	public const string Usage = "commands: frames N | tap X Y | drag DX DY | key Escape | click OBJECT METHOD [ARG] | show";
	/// <summary>
	/// Replaced by each Build, so after a reload Show lists the new scene's panels rather than the
	/// old ones.
	/// </summary>
	static GameObject[] ui;

	public static void Main () {
		// Load builds the scene, and the first frame then runs every Awake and Start before any
		// command is read.
		Engine.scenes [0] = Build;
		Engine.Load (0);
		Engine.Frame (Step);
		string line;
		// Reading stops at end of input, or once a frame has set isQuitting, so no command after a
		// quit is run.
		while (!Application.isQuitting && (line = Console.ReadLine ()) != null)
			Run (line);
		if (Application.isQuitting)
			Console.WriteLine ("The game quits.");
	}

	// Scene 0: one object for every script, wired as their fields ask.
	public static void Build () {
		// The boat stays at the origin and carries StopScript, which the objects made below are
		// wired into.
		GameObject boat = Make ("Boat", 0, 0, 0, null);
		StopScript stop = boat.AddComponent<StopScript> ();
		boat.AddComponent<Animator> ();
		Sound (boat, "boat engine");
		boat.AddComponent<Animation> ().AddClip (new AnimationClip (), "BoatTrackAnim");
		// Array order decides the index: Rainbows[1] is Rainbow 2, the one the tests expect
		// RainbowAnimStart 1 to turn.
		boat.AddComponent<AnimationSpeedController> ().Rainbows = new Animator[] {
			Make ("Rainbow 1", -4, 5, 4, null).AddComponent<Animator> (), Make ("Rainbow 2", 4, 5, 4, null).AddComponent<Animator> () };
		boat.AddComponent<TapAnimation> ();

		// The main camera starts 10 units straight behind the boat, so the orbit distance below
		// works out to 10.
		GameObject mainCamera = Make ("Main Camera", 0, 0, -10, null);
		mainCamera.AddComponent<Camera> ();
		// The camera's Animator goes to stop.mCamera, while its Camera goes into stop.cam[0]
		// below.
		stop.mCamera = mainCamera.AddComponent<Animator> ();
		MouseRotating orbit = mainCamera.AddComponent<MouseRotating> ();
		orbit.target = boat.transform;
		orbit.distance = Vector3.Distance (mainCamera.transform.position, boat.transform.position);

		// Every animal camera is made at this same point, (0, 3, -6), which the back-key test
		// compares the horse camera's position against.
		Transform camStart = Make ("Animal Camera Start", 0, 3, -6, null).transform;
		stop.camtransform = new Transform[] { camStart };
		// One slot more than there are animals: slot 0 is the main camera and slot i + 1 is animal
		// i's camera.
		stop.cam = new Camera[Animals.Length + 1];
		stop.cam [0] = mainCamera.GetComponent<Camera> ();
		stop.animalsName = new AudioClip[Animals.Length];
		for (int i = 0; i < Animals.Length; i++) {
			// Animals stand on y 3 at x 2, 5, 8, 11, 14 and 17, with radius 1. A tap at x 3.5
			// therefore falls in the gap between Rabbit and Horse.
			GameObject animal = Make (Animals [i], 2 + 3 * i, 3, 0, null);
			animal.AddComponent<SphereCollider> ().radius = 1;
			// The clip name is the animal's name in lower case ("cow"). The same clip object is
			// also stored in stop.animalsName at that animal's index.
			stop.animalsName [i] = Sound (animal, Animals [i].ToLowerInvariant ()).clip;
			animal.AddComponent<SoundOnObjectTap> ();
			GameObject animalCamera = Make (Animals [i] + " Camera", 0, 3, -6, null);
			stop.cam [i + 1] = animalCamera.AddComponent<Camera> ();
			animalCamera.AddComponent<CameraTargetScript> ().target = animal.transform;
			// Animal cameras start inactive, so Camera.main, the first active object with a
			// Camera, is the main camera.
			animalCamera.SetActive (false);
		}

		// Campfire at x 2 and chimney at x 5 sit on y 7, each with radius 1, so a tap at (3.5, 7)
		// misses both.
		GameObject campfire = Make ("Campfire", 2, 7, 0, null);
		campfire.AddComponent<SphereCollider> ().radius = 1;
		Sound (campfire, "crackle");
		SmokeScript smoke = campfire.AddComponent<SmokeScript> ();
		// The smoke objects are children, so they count as inactive whenever their parent is.
		smoke.particles1 = Make ("Campfire Smoke 1", 2, 8, 0, campfire.transform).AddComponent<ParticleSystem> ();
		smoke.particles2 = Make ("Campfire Smoke 2", 2, 8, 0, campfire.transform).AddComponent<ParticleSystem> ();
		GameObject chimney = Make ("Chimney", 5, 7, 0, null);
		chimney.AddComponent<SphereCollider> ().radius = 1;
		Sound (chimney, "whistle");
		chimney.AddComponent<SmokeScript2> ().particles1 = Make ("Chimney Smoke", 5, 8, 0, chimney.transform).AddComponent<ParticleSystem> ();

		GameObject path = Make ("Path", 0, 0, 0, null);
		// SetParent appends, so the points become Path's children 0 to 3 at x 8, 9, 10 and 11, and
		// the flyer starts on the first.
		for (int i = 0; i < 4; i++)
			Make ("Point " + i, 8 + i, 7, 0, path.transform);
		Make ("Flyer", 8, 7, 0, null).AddComponent<Waypoints> ().Points = path.transform;

		stop.startPanel = Make ("Start Panel", 0, 0, 0, null);
		GameObject logo = Make ("Logo Image", 0, 0, 0, stop.startPanel.transform);
		Text title = Label ("Title", stop.startPanel);
		stop.mcPanel = Make ("Main Camera Panel", 0, 0, 0, null);
		stop.ocPanel = Make ("Other Camera Panel", 0, 0, 0, null);
		stop.animalNameTxt = Label ("Animal Name", stop.ocPanel);
		stop.exitPanel = Make ("Exit Panel", 0, 0, 0, null);
		// The exit panel, the gate and the banner all start inactive; each is switched on only by
		// the scripts.
		stop.exitPanel.SetActive (false);
		ScriptLocalization localization = Make ("Localization", 0, 0, 0, null).AddComponent<ScriptLocalization> ();
		localization.txtLogo = title;
		localization.imgLogo = logo;
		localization.exittxt = Label ("Exit Text", stop.exitPanel);
		localization.yestxt = Label ("Yes Text", stop.exitPanel);
		localization.notxt = Label ("No Text", stop.exitPanel);

		GameObject gate = Make ("Parental Gate", 0, 0, 0, null);
		ParentalGateScript gateScript = gate.AddComponent<ParentalGateScript> ();
		gateScript.questiontxt = Label ("Question", gate);
		gateScript.wronganstxt = Label ("Wrong Answer", gate);
		gate.SetActive (false);
		stop.MoreAppsIcon = Make ("More Apps", 0, 0, 0, null);
		stop.MoreAppsIcon.AddComponent<ButtonIconScript> ().parentalGate = gateScript;
		// Icon and gate point at each other: the icon opens the gate, and the gate holds the icon
		// as moreapps.
		gateScript.moreapps = stop.MoreAppsIcon;
		stop.bannerAds = Make ("Banner", 0, 0, 0, null);
		stop.bannerAds.AddComponent<BannerAdsScript> ();
		stop.bannerAds.SetActive (false);
		// Show prints these in this order whenever they are active in the hierarchy.
		ui = new GameObject[] { stop.startPanel, stop.mcPanel, stop.ocPanel, stop.exitPanel, stop.MoreAppsIcon, stop.bannerAds, gate };

		GameObject fps = Make ("FPS", 0, 0, 0, null);
		fps.AddComponent<ShowFps> ().guitxt = fps.AddComponent<Text> ();
		stop.bgmusic = Make ("Background Music", 0, 0, 0, null);
		// Started before any frame, with loop set, so the source never reaches an end time and
		// reports playing throughout. clips[0] is this same tour clip; clips[1] is a new
		// two-second clip.
		AudioSource music = Sound (stop.bgmusic, "tour music");
		music.loop = true;
		music.Play ();
		stop.bgmusic.AddComponent<BackgroundMusic> ().clips = new AudioClip[] { music.clip, new AudioClip ("animal stop music", 2) };
		Make ("Ad Downloader", 0, 0, 0, null).AddComponent<XmlDownloaderUnityScript> ();
	}

	/// <summary>
	/// Position is set before parenting. A child's position is not made relative to its parent, so
	/// the given coordinates are world coordinates.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z, Transform parent) {
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, z);
		g.transform.SetParent (parent);
		return g;
	}

	static AudioSource Sound (GameObject g, string clip) {
		AudioSource source = g.AddComponent<AudioSource> ();
		// Every clip made here lasts 1.5 seconds of frame time, which is 90 frames at Step.
		source.clip = new AudioClip (clip, 1.5f);
		return source;
	}

	static Text Label (string name, GameObject parent) {
		return Make (name, 0, 0, 0, parent.transform).AddComponent<Text> ();
	}

	// One typed command; false where it is not one.
	public static bool Run (string line) {
		// Empty entries are dropped, so repeated spaces between words do no harm. Command words
		// are matched case-sensitively.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		int n = words.Length;
		// A count of zero or less runs no frame but still counts as a valid command.
		if (n == 2 && words [0] == "frames" && int.TryParse (words [1], out int frames)) {
			for (int i = 0; i < frames; i++)
				Engine.Frame (Step);
		} else if (n == 3 && words [0] == "tap" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse (words [2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) {
			// Input set here lasts one frame: Frame clears it after Update.
			Input.mouseButtonDown = true;
			Input.mousePosition = new Vector3 (x, y, 0);
			Engine.Frame (Step);
		} else if (n == 3 && words [0] == "drag" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float dx)
			&& float.TryParse (words [2], NumberStyles.Float, CultureInfo.InvariantCulture, out float dy)) {
			Input.touches.Add (new Touch { phase = TouchPhase.Moved });
			Input.axes ["Mouse X"] = dx;
			Input.axes ["Mouse Y"] = dy;
			Engine.Frame (Step);
		} else if (n == 2 && words [0] == "key" && Enum.TryParse (words [1], out KeyCode key)) {
			Input.keysDown.Add (key);
			Engine.Frame (Step);
		} else if (n >= 3 && words [0] == "click") {
			object arg = null;
			// A trailing int, or else a bool, becomes the argument and is dropped from the count.
			// "click Parental Gate getResponse 5" gives arg 5 and n 4, so the object is "Parental
			// Gate" and the method is getResponse.
			if (int.TryParse (words [n - 1], out int number))
				arg = number;
			else if (bool.TryParse (words [n - 1], out bool flag))
				arg = flag;
			if (arg != null)
				n--;
			// After the argument is dropped, at least an object word and a method word must
			// remain: "click Boat 3" leaves n at 2 and finds nothing.
			GameObject target = n >= 3 ? GameObject.Find (string.Join (" ", words, 1, n - 2)) : null;
			if (target == null) {
				// Math.Max keeps the count from going negative when no name words remain.
				Console.WriteLine ("No active object " + string.Join (" ", words, 1, Math.Max (n - 2, 0)));
				return false;
			}
			// With arg null, SendMessage still calls methods that take no parameter.
			target.SendMessage (words [n - 1], arg);
			Engine.Frame (Step);
		} else if (n == 1 && words [0] == "show") {
			Show ();
		} else {
			Console.WriteLine (Usage);
			return false;
		}
		return true;
	}

	// What a player would see and hear now.
	static void Show () {
		// The first active object that has a Camera, in creation order; after a switch to an
		// animal camera, that camera.
		Camera camera = Camera.main;
		Console.Write ("camera " + camera.gameObject.name + " at " + camera.transform.position + " turned " + camera.transform.eulerAngles);
		// Lists the enabled scripts on the camera object, such as the orbit or the target
		// follower.
		foreach (Component c in camera.gameObject.components)
			if (c is MonoBehaviour b && b.enabled)
				Console.Write (" " + b.GetType ().Name);
		Console.WriteLine ();
		foreach (GameObject g in ui)
			if (g.activeInHierarchy)
				Console.WriteLine ("ui " + g.name);
		if (ButtonIconScript.interstitialAdsShowing)
			Console.WriteLine ("ad interstitial showing");
		foreach (GameObject g in GameObject.all) {
			if (!g.activeInHierarchy)
				continue;
			Text text = g.GetComponent<Text> ();
			AudioSource sound = g.GetComponent<AudioSource> ();
			ParticleSystem smoke = g.GetComponent<ParticleSystem> ();
			Animator animator = g.GetComponent<Animator> ();
			if (text)
				Console.WriteLine ("text " + g.name + ": \"" + text.text + "\"");
			// A source counts only while its clip has not reached its end on the frame clock.
			if (sound && sound.isPlaying)
				Console.WriteLine ("sound " + g.name + ": " + sound.playing.name);
			if (smoke && smoke.isPlaying)
				Console.WriteLine ("smoke " + g.name);
			if (animator && animator.enabled)
				Console.WriteLine ("animator " + g.name + " on");
			// Lists each Animator bool that is currently true, such as a rainbow's rotate flag.
			if (animator)
				foreach (var pair in animator.bools)
					if (pair.Value)
						Console.WriteLine ("animator " + g.name + " " + pair.Key + " on");
		}
	}
}
