// Stand-in for the game engine (UnityEngine), not the engine itself: the frame clock, input, the
// application and the log, and Engine, the stand-in's own frame loop, which the host (example/ and
// the tests) drives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {

	public static class Time {
		// One frame clock, advanced by each frame's step, so that a run repeats exactly.
		public static float deltaTime, time, realtimeSinceStartup;
		// Physics steps: fixedTime is the time of the last one.
		public static float fixedTime, fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Moved }

	public struct Touch {
		public TouchPhase phase;
	}

	// The input of the current frame: the host sets it before a frame, and the frame clears it.
	public static class Input {
		public static bool mouseButtonDown;
		public static Vector3 mousePosition;
		public static List<KeyCode> keysDown = new List<KeyCode> ();
		public static List<Touch> touches = new List<Touch> ();
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseButtonDown;
		}

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains (key);
		}

		public static int touchCount {
			get { return touches.Count; }
		}

		public static Touch GetTouch (int index) {
			return touches [index];
		}

		public static float GetAxis (string axisName) {
			return axes.GetValueOrDefault (axisName);
		}

		internal static void Clear () {
			mouseButtonDown = false;
			keysDown.Clear ();
			touches.Clear ();
			axes.Clear ();
		}
	}

	public enum SystemLanguage {
		Chinese, Danish, English, French, German, Greek, Indonesian, Italian, Japanese, Korean,
		Norwegian, Portuguese, Russian, Spanish, Swedish, Turkish, Vietnamese, Unknown
	}

	public static class Application {
		public static bool isQuitting;

		// The first word of the UI culture's English name: "French (France)" gives French.
		public static SystemLanguage systemLanguage {
			get {
				string word = CultureInfo.CurrentUICulture.EnglishName.Split (' ') [0];
				return Enum.TryParse (word, out SystemLanguage language) ? language : SystemLanguage.Unknown;
			}
		}

		// Scene level is built anew at the end of the frame.
		public static void LoadLevel (int level) {
			Engine.pendingLevel = level;
		}

		public static void Quit () {
			isQuitting = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Engine {
		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		// The host's scene builders, by level.
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		internal static int pendingLevel = -1;

		// Every object goes; static fields stay.
		public static void Load (int level) {
			pendingLevel = -1;
			GameObject.all.Clear ();
			scenes [level] ();
		}

		public static void Frame (float step) {
			Time.deltaTime = step;
			Time.time += step;
			Time.realtimeSinceStartup = Time.time;
			Wake ();
			// As in the engine, FixedUpdate runs once for each fixed step that the clock has passed:
			// none on some frames, several on others.
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time) {
				Time.fixedTime += Time.fixedDeltaTime;
				Call ("FixedUpdate", b => b.enabled && b.started);
			}
			Call ("Update", b => b.enabled && b.started);
			Input.Clear ();
			if (pendingLevel >= 0) {
				Load (pendingLevel);
				// The new scene is awake and started before it shows.
				Wake ();
			}
		}

		static void Wake () {
			Call ("Awake", b => !b.awoken && (b.awoken = true));
			Call ("Start", b => b.enabled && !b.started && (b.started = true));
		}

		static void Call (string methodName, Func<MonoBehaviour, bool> when) {
			foreach (GameObject g in GameObject.all.ToArray ())
				foreach (Component c in g.components.ToArray ())
					if (c is MonoBehaviour b && g.activeInHierarchy && when (b)) {
						MethodInfo method = b.GetType ().GetMethod (methodName, Methods, Type.EmptyTypes);
						if (method != null)
							Invoke (b, method, null);
					}
		}

		// As the engine does, an error in a script is logged and the game goes on.
		internal static void Invoke (object target, MethodInfo method, object[] parameters) {
			try {
				method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, parameters, null);
			} catch (Exception e) {
				Debug.Log (e.GetType ().Name + ": " + e.Message + " in " + target.GetType ().Name + "." + method.Name);
			}
		}
	}
}
