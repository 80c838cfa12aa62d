// Stand-in for the Unity engine, the host that loads the game's scripts: vectors, rotations and
// the small maths the scripts call, computed for real.
using System;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		internal float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : new Vector3 (); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		// Approximate, as Unity's: vectors closer than 1e-5 are equal.
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		/// <summary>
		/// Approximate here, through ==, so xUnit's Assert.Equal accepts vectors less than 1e-5
		/// apart; Unity's Equals compares each component exactly.
		/// </summary>
		public override bool Equals (object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode (); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp (t, 0, 1); }
	}

	public struct Quaternion {
		internal N.Quaternion q;
		const double degree = Math.PI / 180;

		Quaternion (N.Quaternion q) {
			this.q = q;
		}

		public static Quaternion identity { get { return new Quaternion (N.Quaternion.Identity); } }

		// Degrees, applied about z, then x, then y.
		public static Quaternion Euler (Vector3 angles) {
			return new Quaternion (N.Quaternion.CreateFromYawPitchRoll ((float)(angles.y * degree), (float)(angles.x * degree), (float)(angles.z * degree)));
		}

		// Faces along forward, kept upright against the world's up.
		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			return Euler (new Vector3 (Degrees (Math.Asin (Math.Clamp (-f.y, -1, 1))), Degrees (Math.Atan2 (f.x, f.z)), 0));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion (N.Quaternion.Slerp (a.q, b.q, Mathf.Clamp (t, 0, 1)));
		}

		// Degrees in 0..360, read back in the order Euler applies them.
		public Vector3 eulerAngles { get {
			Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
			return new Vector3 (Degrees (Math.Asin (Math.Clamp (-f.y, -1, 1))), Degrees (Math.Atan2 (f.x, f.z)), Degrees (Math.Atan2 (r.y, u.y)));
		} }

		static float Degrees (double radians) {
			return (float)((radians / degree + 360) % 360);
		}

		internal Quaternion inverse { get { return new Quaternion (N.Quaternion.Inverse (q)); } }

		public static Vector3 operator * (Quaternion rotation, Vector3 v) {
			N.Vector3 turned = N.Vector3.Transform (new N.Vector3 (v.x, v.y, v.z), rotation.q);
			return new Vector3 (turned.X, turned.Y, turned.Z);
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Abs (float f) { return Math.Abs (f); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color blue { get { return new Color (0, 0, 1, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}
}
