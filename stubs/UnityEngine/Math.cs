// Part of the Unity engine stand-in: vectors, quaternions, colours, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public float magnitude { get { return MathF.Sqrt (Dot (this, this)); } }

		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp (t, 0, 1);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Vector4 Lerp (Vector4 a, Vector4 b, float t)
		{
			t = Mathf.Clamp (t, 0, 1);
			return new Vector4 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }

		public static Color Lerp (Color a, Color b, float t)
		{
			Vector4 v = Vector4.Lerp (new Vector4 (a.r, a.g, a.b, a.a), new Vector4 (b.r, b.g, b.b, b.a), t);
			return v;
		}

		public static Color operator * (Color a, Color b) { return new Color (a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a); }

		public static implicit operator Color (Vector4 v) { return new Color (v.x, v.y, v.z, v.w); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		/// <summary>
		/// Rotates about z, then x, then y, in degrees.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler (euler.x, euler.y, euler.z);
		}

		static Quaternion Axis (float x, float y, float z, float degrees)
		{
			float half = degrees * MathF.PI / 360, sin = MathF.Sin (half);
			return new Quaternion (x * sin, y * sin, z * sin, MathF.Cos (half));
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		/// <summary>
		/// Blends the components, the short way round, and normalizes; t is clamped to 0..1.
		/// </summary>
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			return Blend (a, b, 1 - Mathf.Clamp (t, 0, 1), Mathf.Clamp (t, 0, 1) * (Dot (a, b) < 0 ? -1 : 1));
		}

		/// <summary>
		/// Turns at a constant rate, the short way round; t is clamped to 0..1.
		/// </summary>
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp (t, 0, 1);
			float sign = Dot (a, b) < 0 ? -1 : 1, angle = MathF.Acos (MathF.Min (Dot (a, b) * sign, 1));
			if (angle < 1e-4f)
				return Lerp (a, b, t);
			return Blend (a, b, MathF.Sin ((1 - t) * angle), sign * MathF.Sin (t * angle));
		}

		static Quaternion Blend (Quaternion a, Quaternion b, float wa, float wb)
		{
			Quaternion q = new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float length = MathF.Sqrt (Dot (q, q));
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}

		static float Dot (Quaternion a, Quaternion b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public static class Mathf
	{
		public static float Sin (float f) { return MathF.Sin (f); }
		public static float Cos (float f) { return MathF.Cos (f); }
		public static float Abs (float f) { return MathF.Abs (f); }

		public static float Clamp (float value, float min, float max)
		{
			return MathF.Min (MathF.Max (value, min), max);
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp (t, 0, 1);
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random ();

		public static float value { get { return (float)source.NextDouble (); } }

		public static float Range (float min, float max)
		{
			return min + (max - min) * value;
		}
	}
}
