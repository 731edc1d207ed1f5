// Stand-in for the Unity engine's math types, not the engine itself: only what the game's scripts call.
using System;

namespace UnityEngine {

	/// <summary>
	/// Sums the operands' distance and compares it to 0.00001 instead of using a squared magnitude;
	/// for axis-aligned steps such as those in the tests below the result is the same.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down {
			get { return new Vector3 (0, -1, 0); }
		}

		/// <summary>
		/// Any index other than 0 or 1 gives z here, unlike Unity, which throws for an index
		/// outside 0 to 2.
		/// </summary>
		public float this [int i] {
			get { return i == 0 ? x : i == 1 ? y : z; }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		// as in Unity: equal when within 1e-5 of each other
		public static bool operator == (Vector3 a, Vector3 b) {
			return Distance (a, b) < 1e-5f;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float) Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		// returns the target itself when it is within the step
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta || distance == 0) {
				return target;
			}
			return current + (target - current) * (maxDistanceDelta / distance);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}

		public override string ToString () {
			return FormattableString.Invariant ($"({x:0.00}, {y:0.00}, {z:0.00})");
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) {
			return Vector3.MoveTowards (current, target, maxDistanceDelta);
		}
	}

	public struct Quaternion {
		/// <summary>
		/// A field that keeps the angles exactly as given to Euler, unlike Unity, where eulerAngles
		/// is computed and normalized to 0 to 360, so -90 reads back as 270 there.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public struct Color {
		public float r, g, b;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color Lerp (Color a, Color b, float t) {
			return new Color (Mathf.Lerp (a.r, b.r, t), Mathf.Lerp (a.g, b.g, t), Mathf.Lerp (a.b, b.b, t));
		}
	}

	public static class Mathf {

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		public static int RoundToInt (float f) {
			return (int) Math.Round (f);
		}

		public static float Abs (float f) {
			return Math.Abs (f);
		}
	}
}
