// Stand-in for the game engine (UnityEngine and UnityEngine.UI), not the engine itself: the
// components that the scripts call, doing the plain work that lets them run. Nothing is drawn and
// no sound is heard: a clip is a blank placeholder with a name and a length.
using System.Collections.Generic;

namespace UnityEngine {

	public class Animator : Behaviour {
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class AnimationClip : Object {
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public void AddClip (AnimationClip clip, string newName) {
			states [newName] = new AnimationState ();
		}

		public AnimationState this [string name] {
			get { return states.GetValueOrDefault (name); }
		}
	}

	public class Rigidbody : Component {
		public bool freezeRotation;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class AudioClip : Object {
		public float length;

		public AudioClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		// The clip that sounds now, if any, and the frame clock's time when it ends.
		public AudioClip playing;
		float endTime;

		public void Play () {
			Sound (clip, loop);
		}

		public void PlayOneShot (AudioClip oneShot) {
			Sound (oneShot, false);
		}

		void Sound (AudioClip c, bool loops) {
			playing = c;
			endTime = loops ? float.MaxValue : Time.time + c.length;
		}

		public void Stop () {
			playing = null;
		}

		public bool isPlaying {
			get { return playing != null && Time.time < endTime; }
		}
	}

	public class Camera : Behaviour {
		// The first camera on an active object.
		public static Camera main {
			get {
				GameObject shown = GameObject.all.Find (g => g.activeInHierarchy && g.GetComponent<Camera> ());
				return shown == null ? null : shown.GetComponent<Camera> ();
			}
		}

		// A plain orthographic projection: one world unit a screen unit, along the camera's own
		// right and up axes, looking along its forward axis.
		public Ray ScreenPointToRay (Vector3 position) {
			Quaternion r = transform.rotation;
			return new Ray (transform.position + r * new Vector3 (position.x, position.y, 0), r * new Vector3 (0, 0, 1));
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public class Collider : Component {
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			return Raycast (ray, out hitInfo, float.PositiveInfinity);
		}

		// Finds the nearest sphere on an active object that the ray meets within maxDistance.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			foreach (GameObject g in GameObject.all) {
				SphereCollider sphere = g.GetComponent<SphereCollider> ();
				if (!sphere || !g.activeInHierarchy)
					continue;
				Vector3 toCentre = g.transform.position - ray.origin;
				float along = Vector3.Dot (toCentre, ray.direction);
				float halfChord2 = sphere.radius * sphere.radius - (toCentre.magnitude * toCentre.magnitude - along * along);
				if (halfChord2 < 0)
					continue;
				float halfChord = System.MathF.Sqrt (halfChord2);
				float distance = along - halfChord >= 0 ? along - halfChord : along + halfChord;
				if (distance >= 0 && distance <= nearest) {
					nearest = distance;
					hitInfo.collider = sphere;
					hitInfo.distance = distance;
				}
			}
			return hitInfo.collider;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}
}
