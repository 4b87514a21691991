// Stand-in for the game engine (UnityEngine), not the engine itself: the vector, rotation and
// number helpers that the scripts call, on System.Numerics.
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3 (N.Vector3 v) : this (v.X, v.Y, v.Z) {
		}

		internal N.Vector3 numerics {
			get { return new N.Vector3 (x, y, z); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.numerics + b.numerics);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.numerics - b.numerics);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.numerics * d);
		}

		public float magnitude {
			get { return numerics.Length (); }
		}

		public Vector3 normalized {
			get { return magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3 (); }
		}

		public static float Dot (Vector3 a, Vector3 b) {
			return N.Vector3.Dot (a.numerics, b.numerics);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		N.Quaternion q;

		public static readonly Quaternion identity = new Quaternion { q = N.Quaternion.Identity };

		// Degrees, turned about z, then x, then y, as the engine does.
		public static Quaternion Euler (float x, float y, float z) {
			float toRadians = System.MathF.PI / 180;
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll (y * toRadians, x * toRadians, z * toRadians) };
		}

		// Faces forward with the world's up kept up.
		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll (System.MathF.Atan2 (f.x, f.z), System.MathF.Asin (-f.y), 0) };
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			return new Vector3 (N.Vector3.Transform (point.numerics, rotation.q));
		}
	}

	public static class Mathf {
		/// <summary>
		/// System.Math.Clamp throws an ArgumentException when min is greater than max, unlike
		/// Unity's Mathf.Clamp, which returns a value without checking.
		/// </summary>
		public static float Clamp (float value, float min, float max) {
			return System.Math.Clamp (value, min, max);
		}

		public static float Max (float a, float b) {
			return System.Math.Max (a, b);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		// max is excluded.
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}
