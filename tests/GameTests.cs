/*
 * Plays the scene from Program.Build through Program.Run commands, then checks objects by name,
 * text captured from the console, and script state. The constructor sends Console output, and with
 * it Debug.Log, into a StringWriter. It registers the builder and launches in en-US, so each test
 * starts from a freshly built scene. Launch changes the UI culture only around the load and the
 * first frame, when Awake and Start read Application.systemLanguage. Statics such as Time.time and
 * the ad flag carry over between tests, so the tests run one at a time.
 */
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's objects and the scripts' statics are shared: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the scene that example/ builds, from a fresh load, with typed commands.
public class GameTests {
	/// <summary>
	/// A new writer per test, so "Contains" and "DoesNotContain" checks see only this test's
	/// output.
	/// </summary>
	StringWriter log = new StringWriter ();

	public GameTests () {
		System.Console.SetOut (log);
		Engine.scenes [0] = Program.Build;
		// Every test starts from this launch; tests that call Launch again simply rebuild the
		// scene.
		Launch ("en-US");
	}

	// Loads the scene and runs its first frame on a device set to that language.
	static void Launch (string language) {
		CultureInfo device = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo (language);
		Engine.Load (0);
		Engine.Frame (Program.Step);
		// The device culture is restored so later parsing and formatting are unaffected.
		CultureInfo.CurrentUICulture = device;
	}

	static void Run (params string[] commands) {
		foreach (string command in commands)
			Assert.True (Program.Run (command), command);
	}

	static GameObject Obj (string name) {
		// Finds the object even if it is inactive, unlike GameObject.Find; with duplicate names,
		// the first one made wins.
		return GameObject.all.Find (g => g.name == name);
	}

	static T Get<T> (string name) where T : Component {
		return Obj (name).GetComponent<T> ();
	}

	static string Text (string name) {
		return Get<Text> (name).text;
	}

	static string Playing (string name) {
		AudioSource source = Get<AudioSource> (name);
		// Null once the clip has ended on the frame clock, even though playing still names it.
		return source.isPlaying ? source.playing.name : null;
	}

	static Vector3 Forward (string name) {
		// The object's facing, its rotation applied to +z.
		return Obj (name).transform.rotation * new Vector3 (0, 0, 1);
	}

	// Opens the gate through the interstitial until its sum has that many digits (0: any).
	static int OpenGate (int digits) {
		while (true) {
			// Each pass reopens the gate, which asks a new sum.
			Run ("click More Apps InterstialAdClickedOrClosed true");
			Match sum = Regex.Match (Text ("Question"), @"(\d+) \+ (\d+) = \?");
			// For "7 + 5 = ?" the sum is 12, which has two digits.
			int c = int.Parse (sum.Groups [1].Value) + int.Parse (sum.Groups [2].Value);
			if (digits == 0 || digits == c.ToString ().Length)
				return c;
		}
	}

	static void Answer (int c) {
		// Sends one digit per click, so 12 is sent as getResponse 1, then getResponse 2.
		foreach (char digit in c.ToString ())
			Run ("click Parental Gate getResponse " + digit);
	}

	[Fact]
	public void StartScreenIsInTheDeviceLanguage () {
		Launch ("fr-FR");
		Assert.False (Obj ("Logo Image").activeSelf);
		Assert.Equal ("apprendre sons d'animaux safari", Text ("Title"));
		Assert.Contains ("« Non »", Text ("Exit Text"));
		Assert.Equal ("Oui", Text ("Yes Text"));
		Assert.Equal ("Non", Text ("No Text"));
	}

	[Fact]
	public void LanguageNotInTheListsFallsToEnglish () {
		// "Finnish" is not a SystemLanguage name, so the language reads as Unknown and the test
		// expects the English fallback.
		Launch ("fi-FI");
		Assert.True (Obj ("Logo Image").activeSelf);
		Assert.Equal ("", Text ("Title"));
		Assert.Equal ("Yes", Text ("Yes Text"));
		Assert.Equal ("No", Text ("No Text"));
	}

	[Fact]
	public void LaunchShowsTheStartPanelWithTheBoatStill () {
		Assert.True (Obj ("Start Panel").activeSelf);
		Assert.False (Obj ("Main Camera Panel").activeSelf);
		Assert.False (Obj ("Other Camera Panel").activeSelf);
		Assert.False (Get<Animator> ("Boat").enabled);
		Assert.Null (Playing ("Boat"));
		Assert.False (Get<MouseRotating> ("Main Camera").enabled);
		Assert.False (Get<Animator> ("Main Camera").enabled);
		Assert.Contains ("Analytics event: App Launched", log.ToString ());
	}

	[Fact]
	public void PlayTurnsTheOrbitOnAndShowsTheBanner () {
		Run ("click Boat PlayButtonClicked");
		Assert.True (Get<MouseRotating> ("Main Camera").enabled);
		Assert.True (Get<Animator> ("Main Camera").enabled);
		Assert.True (Obj ("Main Camera Panel").activeSelf);
		Assert.False (Obj ("Start Panel").activeSelf);
		Assert.False (Obj ("More Apps").activeSelf);
		Assert.True (Obj ("Banner").activeSelf);
		Assert.Contains ("Banner ad shows", log.ToString ());
		Assert.Contains ("Analytics event: Play Button Clicked", log.ToString ());
	}

	[Fact]
	public void DragOrbitsTheCameraAroundTheBoatWithinThePitchLimits () {
		Run ("click Boat PlayButtonClicked", "drag 1 0");
		Transform camera = Obj ("Main Camera").transform;
		// A one-unit drag is expected to turn the yaw by 5 degrees while keeping the camera 10
		// units from the boat, on its own -z axis.
		Assert.Equal (5, camera.eulerAngles.y, 0.01);
		Assert.Equal (10, Vector3.Distance (camera.position, Obj ("Boat").transform.position), 0.01);
		Assert.True (Vector3.Distance (camera.position, camera.rotation * new Vector3 (0, 0, -10)) < 0.01);
		Run ("drag 0 -100");
		// Dragging up by 100 is expected to stop the pitch at 80. Dragging down by 200 is expected
		// to stop it at -20, which eulerAngles reports as 340.
		Assert.Equal (80, camera.eulerAngles.x, 0.01);
		Run ("drag 0 200");
		Assert.Equal (340, camera.eulerAngles.x, 0.01);
	}

	[Fact]
	public void AnimalStopGlidesTheAnimalCameraTowardItsAnimal () {
		Run ("click Boat PlayButtonClicked", "click Boat SwitchCamera 3");
		Assert.True (Obj ("Cow Camera").activeSelf);
		Assert.True (Get<CameraTargetScript> ("Cow Camera").enabled);
		Assert.False (Obj ("Main Camera").activeSelf);
		Assert.False (Get<Animator> ("Boat").enabled);
		Assert.Equal ("cow", Playing ("Boat"));
		Assert.Equal ("animal stop music", Playing ("Background Music"));
		Assert.Equal ("Cow", Text ("Animal Name"));
		Vector3 cow = Obj ("Cow").transform.position;
		// The camera starts 10 units from the cow at (8, 3, 0) and must stop 3 short. Covering 7
		// units at 2 units a second takes 3.5 seconds, or 210 frames, so 300 frames is enough.
		Run ("frames 300");
		Assert.Equal (3, Vector3.Distance (Obj ("Cow Camera").transform.position, cow), 0.01);
		Assert.True (Vector3.Distance (Forward ("Cow Camera"), (cow - Obj ("Cow Camera").transform.position).normalized) < 0.01);
	}

	[Fact]
	public void AnimalSoundFollowsTheCameraInAnyOrder () {
		Run ("click Boat PlayButtonClicked");
		// Includes a jump from the last animal to the first and a repeat of the same camera.
		foreach (int c in new[] { 6, 1, 1 }) {
			Run ("click Boat SwitchCamera " + c);
			Assert.Equal (Program.Animals [c - 1].ToLowerInvariant (), Playing ("Boat"));
		}
	}

	[Fact]
	public void TranslatedAnimalStopShowsTheNameWithoutSound () {
		Launch ("fr-FR");
		Run ("click Boat PlayButtonClicked", "click Boat SwitchCamera 3");
		Assert.Equal ("Vache", Text ("Animal Name"));
		Assert.Null (Playing ("Boat"));
	}

	[Fact]
	public void AnimalNameSoundWaitsUntilNothingPlays () {
		// After 60 frames the cow clip still has half a second left, so this request is expected
		// to be ignored. Forty frames later the clip has ended and nothing plays.
		Run ("click Boat PlayButtonClicked", "click Boat SwitchCamera 3", "frames 60", "click Boat PlayAnimalNameSound", "frames 40");
		Assert.Null (Playing ("Boat"));
		Run ("click Boat PlayAnimalNameSound");
		Assert.Equal ("cow", Playing ("Boat"));
	}

	[Fact]
	public void BackKeyOnAnAnimalCameraReturnsToTheTour () {
		Run ("click Boat PlayButtonClicked", "click Boat SwitchCamera 2", "frames 100", "click Boat PlayAnimalNameSound", "key Escape");
		Assert.True (Obj ("Main Camera").activeSelf);
		Assert.True (Get<Animator> ("Boat").enabled);
		Assert.Equal ("boat engine", Playing ("Boat"));
		Assert.Equal ("tour music", Playing ("Background Music"));
		Assert.False (Obj ("Horse Camera").activeSelf);
		Assert.False (Get<CameraTargetScript> ("Horse Camera").enabled);
		Assert.Equal (Obj ("Animal Camera Start").transform.position, Obj ("Horse Camera").transform.position);
	}

	[Fact]
	public void BackKeyBeforePlayClosesTheInterstitialThenOpensTheExitPromptOnceUntilNo () {
		Assert.True (ButtonIconScript.interstitialAdsShowing);
		// The first Escape only closes the interstitial; the next two are needed before the exit
		// panel shows.
		Run ("key Escape");
		Assert.False (ButtonIconScript.interstitialAdsShowing);
		Assert.False (Obj ("Exit Panel").activeSelf);
		Run ("key Escape", "key Escape");
		Assert.True (Obj ("Exit Panel").activeSelf);
		Assert.True (Get<StopScript> ("Boat").exited);
		Run ("click Boat ExitNo");
		Assert.False (Obj ("Exit Panel").activeSelf);
		Run ("key Escape");
		Assert.True (Obj ("Exit Panel").activeSelf);
		Run ("click Boat ExitYes");
		Assert.True (Application.isQuitting);
	}

	[Fact]
	public void BackKeyAndBackButtonDuringTheTourReloadTheScene () {
		Run ("click Boat PlayButtonClicked", "click Boat SwitchToMainCamera");
		GameObject boat = Obj ("Boat");
		Run ("key Escape");
		// A different Boat object shows that the scene was built anew.
		Assert.NotSame (boat, Obj ("Boat"));
		Assert.True (Obj ("Start Panel").activeSelf);
		Assert.False (Obj ("Main Camera Panel").activeSelf);
		Run ("click Boat PlayButtonClicked", "click Boat SwitchToMainCamera");
		boat = Obj ("Boat");
		Run ("click Boat MCBackButtonClicked");
		Assert.NotSame (boat, Obj ("Boat"));
	}

	[Fact]
	public void ParentalGatePassesAClickedAdOnOnlyForTheRightAnswer () {
		OpenGate (0);
		// Leaving by the back button must not pass the click on to the ad.
		Run ("click Parental Gate onBackBtn");
		Assert.False (Obj ("Parental Gate").activeSelf);
		Assert.DoesNotContain ("Ad clicked", log.ToString ());
		Answer (OpenGate (0));
		Assert.False (Obj ("Parental Gate").activeSelf);
		Assert.Contains ("Ad clicked: its page opens", log.ToString ());
	}

	[Fact]
	public void TwoDigitAnswerIsJudgedAfterItsSecondDigitAndAWrongOneResets () {
		int c = OpenGate (2);
		Run ("click Parental Gate getResponse " + c / 10);
		Assert.EndsWith ("= " + c / 10 + "_", Text ("Question"));
		// With c = 12, the first digit 1 is shown as "= 1_", and then 3 is sent as a wrong second
		// digit.
		Run ("click Parental Gate getResponse " + (c + 1) % 10);
		Assert.Equal ("Wrong Answer. Try Again.", Text ("Wrong Answer"));
		Assert.EndsWith ("= ?", Text ("Question"));
		Answer (c);
		Assert.False (Obj ("Parental Gate").activeSelf);
	}

	[Fact]
	public void OneDigitAnswerIsJudgedAtItsFirstDigit () {
		int c = OpenGate (1);
		// (c + 1) % 10 always differs from a one-digit c; for 9 it gives 0.
		Run ("click Parental Gate getResponse " + (c + 1) % 10);
		Assert.Equal ("Wrong Answer. Try Again.", Text ("Wrong Answer"));
		Answer (c);
		Assert.False (Obj ("Parental Gate").activeSelf);
		Assert.Contains ("Ad clicked: its page opens", log.ToString ());
	}

	[Fact]
	public void TapPlaysTheAnimalSoundAndATapWhileItPlaysDoesNotRestartIt () {
		// With the unrotated main camera at z -10, the ray starts at (2, 3, -10) and runs along +z
		// into the rabbit at (2, 3, 0).
		Run ("tap 2 3");
		Assert.Equal ("rabbit", Playing ("Rabbit"));
		// The second tap comes one second into the 1.5-second clip. Ninety-one frames after the
		// first tap, the clip has ended.
		Run ("frames 60", "tap 2 3", "frames 30");
		Assert.Null (Playing ("Rabbit"));
		// Seven frames pass five or six fixed steps; each tap is still taken once.
		int taps = Regex.Matches (log.ToString (), "(Sound)+").Count;
		for (int i = 0; i < 7; i++)
			Run ("tap 2 3");
		Assert.Equal (taps + 7, Regex.Matches (log.ToString (), "(Sound)+").Count);
	}

	[Fact]
	public void TapBesideAnObjectDoesNothing () {
		Run ("tap 3.5 3", "tap 3.5 7");
		Assert.Null (Playing ("Rabbit"));
		Assert.Null (Playing ("Horse"));
		Assert.Null (Playing ("Campfire"));
		Assert.Null (Playing ("Chimney"));
	}

	[Fact]
	public void TapPlaysSoundAndSmokeUntilTheSoundEnds () {
		Run ("tap 2 7", "tap 5 7");
		Assert.Equal ("crackle", Playing ("Campfire"));
		Assert.Equal ("whistle", Playing ("Chimney"));
		// The taps fall on two successive frames. After 80 more frames both clips, at 90 frames
		// each, still play; 12 frames later both have ended, and the smoke is expected to stop
		// with them.
		Run ("frames 80");
		Assert.True (Get<ParticleSystem> ("Campfire Smoke 1").isPlaying);
		Assert.True (Get<ParticleSystem> ("Campfire Smoke 2").isPlaying);
		Assert.True (Get<ParticleSystem> ("Chimney Smoke").isPlaying);
		Run ("frames 12");
		Assert.False (Get<ParticleSystem> ("Campfire Smoke 1").isPlaying);
		Assert.False (Get<ParticleSystem> ("Campfire Smoke 2").isPlaying);
		Assert.False (Get<ParticleSystem> ("Chimney Smoke").isPlaying);
	}

	[Fact]
	public void TapCastsARayAndKeepsWhatItHits () {
		// x 8 is the cow's centre, so the nearest sphere on the ray is the cow's.
		Run ("tap 8 3");
		FieldInfo hit = typeof (TapAnimation).GetField ("hit", BindingFlags.Instance | BindingFlags.NonPublic);
		Assert.Equal ("Cow", ((RaycastHit) hit.GetValue (Get<TapAnimation> ("Boat"))).collider.gameObject.name);
	}

	[Fact]
	public void FrameRateIsShownAfterEachSecond () {
		Run ("frames 58");
		Assert.Equal ("", Text ("FPS"));
		// At 1/60 second a frame, the shown frame time should read 16.x ms, at about 60 frames a
		// second.
		Run ("frames 5");
		Assert.Matches (@"^16\.\dms (59|60|61)\.\d\dFPS$", Text ("FPS"));
	}

	[Fact]
	public void FlyerMovesToTheNextPointFacingIt () {
		Run ("frames 60");
		// Point 1 is at x 9; after one second the flyer is expected halfway, at x 8.5.
		Assert.Equal (8.5, Obj ("Flyer").transform.position.x, 0.02);
		Assert.Equal (1, Forward ("Flyer").x, 0.01);
	}

	[Fact]
	public void FlyerTurnsBackAtTheLastPoint () {
		// Seven seconds, enough to pass Point 3 at x 11 and head back.
		Run ("frames 420");
		Assert.InRange (Obj ("Flyer").transform.position.x, 10.1, 10.8);
		Assert.Equal (-1, Forward ("Flyer").x, 0.01);
	}

	[Fact]
	public void BoatTrackPlaysAtItsSpeedAndAnimationEventsTurnRainbowsOn () {
		Assert.Equal (0.5f, Get<Animation> ("Boat") ["BoatTrackAnim"].speed);
		// The argument 1 is Rainbows[1], which is Rainbow 2; Rainbow 1 must stay off.
		Run ("click Boat RainbowAnimStart 1");
		Assert.True (Get<Animator> ("Rainbow 2").GetBool ("rainbowrotate"));
		Assert.False (Get<Animator> ("Rainbow 1").GetBool ("rainbowrotate"));
	}
}
