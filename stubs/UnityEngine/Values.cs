// Stand-in for Unity: the value types and the maths the scripts use.
using System;

namespace UnityEngine {
	/// <summary>
	/// Unlike Unity, this stub defines no conversion from Vector2 to Vector3. Vector3 here has no
	/// == operator, while Unity's Vector3 == treats values closer than about 1e-5 as equal.
	/// </summary>
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y) : this(x, y, 0) {
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Unity's order: around z, then x, then y.
		internal static Quaternion Euler(Vector3 degrees) {
			float half = Mathf.Deg2Rad / 2f;
			Quaternion aroundX = new Quaternion((float)Math.Sin(degrees.x * half), 0, 0, (float)Math.Cos(degrees.x * half));
			Quaternion aroundY = new Quaternion(0, (float)Math.Sin(degrees.y * half), 0, (float)Math.Cos(degrees.y * half));
			Quaternion aroundZ = new Quaternion(0, 0, (float)Math.Sin(degrees.z * half), (float)Math.Cos(degrees.z * half));
			return aroundY * aroundX * aroundZ;
		}
	}

	public struct Matrix4x4 {
		// column by column, as Unity keeps it
		private float[] m;

		public static Matrix4x4 TRS(Vector3 position, Quaternion q, Vector3 s) {
			float x = q.x, y = q.y, z = q.z, w = q.w;
			Matrix4x4 matrix = new Matrix4x4();
			matrix.m = new float[] {
				(1 - 2 * (y * y + z * z)) * s.x, 2 * (x * y + w * z) * s.x, 2 * (x * z - w * y) * s.x, 0,
				2 * (x * y - w * z) * s.y, (1 - 2 * (x * x + z * z)) * s.y, 2 * (y * z + w * x) * s.y, 0,
				2 * (x * z + w * y) * s.z, 2 * (y * z - w * x) * s.z, (1 - 2 * (x * x + y * y)) * s.z, 0,
				position.x, position.y, position.z, 1 };
			return matrix;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180.0);

		public static float Sin(float f) {
			return (float)Math.Sin(f);
		}

		// To the nearest whole number, .5 to the even one, as Unity rounds.
		public static float Round(float f) {
			return (float)Math.Round(f);
		}
	}

	public static class Random {
		private static System.Random generator = new System.Random();

		// from min up to, and not with, max
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}
	}
}
