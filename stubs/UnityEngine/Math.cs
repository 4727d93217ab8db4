// A plain stand-in for the Unity engine, not Unity: vectors, rectangles, rays and the raycast against the colliders' boxes.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
		internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float a;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float Rad2Deg = (float)(180 / Math.PI);
		public static float Abs(float f) => Math.Abs(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest collider on an active object whose box (position ± localScale/2) the ray crosses within the distance.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			foreach (GameObject g in GameObject.all)
			{
				// Only the object's first collider is tested; Unity tests every collider.
				Collider c = g.GetComponent(typeof(Collider)) as Collider;
				if (c == null || !g.activeInHierarchy)
					continue;
				float enter = Enter(ray, g.transform);
				if (enter <= distance)
				{
					distance = enter;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}

		// How far along the ray it enters the box, NaN where it misses.
		static float Enter(Ray ray, Transform box)
		{
			// Because enter starts at 0, a ray whose origin lies inside a box hits it at distance
			// 0; Unity's Raycast does not detect a collider the ray starts inside.
			float enter = 0, leave = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float low = box.position[i] - box.localScale[i] / 2, high = box.position[i] + box.localScale[i] / 2;
				float o = ray.origin[i], d = ray.direction[i];
				if (d == 0 && (o < low || o > high))
					return float.NaN;
				if (d == 0)
					continue;
				enter = Math.Max(enter, Math.Min((low - o) / d, (high - o) / d));
				leave = Math.Min(leave, Math.Max((low - o) / d, (high - o) / d));
			}
			return enter <= leave ? enter : float.NaN;
		}
	}
}
