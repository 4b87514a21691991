// Stand-in for the game engine (UnityEngine), not the engine itself: objects, components and the
// hierarchy, with only the members that the scripts, the start and the tests call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// True where the object exists, as the scripts' `if (GetComponent<Rigidbody>())` expects.
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
	}

	public class GameObject : Object {
		// Every object of the loaded scene, in the order it was made.
		public static List<GameObject> all = new List<GameObject> ();
		public List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find (string name) {
			return all.Find (g => g.activeInHierarchy && g.name == name);
		}

		// Calls the method of that name on each of its behaviours, private ones too, with value as
		// its one parameter where it takes one, as UI buttons and animation events do.
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				MethodInfo method = c is MonoBehaviour ? c.GetType ().GetMethod (methodName, Engine.Methods) : null;
				if (method != null) {
					received = true;
					Engine.Invoke (c, method, method.GetParameters ().Length == 0 ? null : new object[] { value });
				}
			}
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		List<Transform> children = new List<Transform> ();

		// Angles in degrees, 0 to 360, in the engine's order: z, then x, then y.
		public Vector3 eulerAngles {
			get {
				Vector3 forward = rotation * new Vector3 (0, 0, 1);
				Vector3 right = rotation * new Vector3 (1, 0, 0);
				Vector3 up = rotation * new Vector3 (0, 1, 0);
				return new Vector3 (Degrees (System.MathF.Asin (Mathf.Clamp (-forward.y, -1, 1))),
					Degrees (System.MathF.Atan2 (forward.x, forward.z)), Degrees (System.MathF.Atan2 (right.y, up.y)));
			}
		}

		static float Degrees (float radians) {
			return (radians * 180 / System.MathF.PI + 360) % 360;
		}

		public void SetParent (Transform newParent) {
			if (parent != null)
				parent.children.Remove (this);
			parent = newParent;
			if (parent != null)
				parent.children.Add (this);
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}
	}
}
