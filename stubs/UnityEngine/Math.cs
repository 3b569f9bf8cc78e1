// Stand-in for the Unity engine: vectors, colours and Mathf.
// Quaternion keeps only its Euler angles: nothing here turns vectors by it.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// Euler keeps the angles as given, so Euler(0, -90, 0).eulerAngles.y is -90 here; Unity
		/// gives them back within 0 to 360, as 270.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180.0 / Math.PI);

		public static float Abs(float f) { return Math.Abs(f); }

		public static float Floor(float f) { return (float)Math.Floor(f); }

		// Unity rounds halves to even, as Math.Round does
		public static float Round(float f) { return (float)Math.Round(f); }

		public static int RoundToInt(float f) { return (int)Math.Round(f); }

		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		// the shortest turn from current to target, in degrees
		public static float DeltaAngle(float current, float target)
		{
			// A difference of exactly -180 comes back as -180 here, where Unity returns 180.
			float delta = (target - current) % 360f;
			if (delta > 180f)
			{
				delta -= 360f;
			}
			if (delta < -180f)
			{
				delta += 360f;
			}
			return delta;
		}
	}
}
