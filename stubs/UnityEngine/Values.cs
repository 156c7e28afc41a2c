// Stand-in for Unity's engine (not Unity's code): the value types and maths the scripts in src/ call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance (Vector3 a, Vector3 b) =>
			(float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		/// <summary>Eases from from to to as t goes from 0 to 1; t is clamped to that range.</summary>
		public static float SmoothStep (float from, float to, float t)
		{
			t = Math.Clamp(t, 0, 1);
			t = t * t * (3 - 2 * t);
			return to * t + from * (1 - t);
		}

		/// <summary>Goes up from 0 to length and back down again as t grows.</summary>
		public static float PingPong (float t, float length)
		{
			float cycle = t - (float)Math.Floor(t / (length * 2)) * length * 2;
			return length - Math.Abs(cycle - length);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>An integer from min up to but not including max.</summary>
		public static int Range (int min, int max) => generator.Next(min, max);
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
