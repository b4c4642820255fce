// Stand-in for the Unity engine, so that the scripts in src/ run here: vectors, rotations and rectangles.
using System;

namespace UnityEngine {
	public record struct Vector3(float x, float y, float z) {
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 way = target - current;
			float distance = (float)Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
			return distance <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / distance);
		}
	}

	// Euler angles in degrees, each kept in [0, 360); turns about z, then x, then y.
	public struct Quaternion {
		public Vector3 eulerAngles;

		/// <summary>
		/// Takes Euler angles in degrees, unlike Unity's constructor, which takes the four
		/// quaternion components x, y, z and w.
		/// </summary>
		public Quaternion(Vector3 angles) {
			eulerAngles = new Vector3((angles.x % 360 + 360) % 360, (angles.y % 360 + 360) % 360, (angles.z % 360 + 360) % 360);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 v) {
			double x = rotation.eulerAngles.x * Math.PI / 180, y = rotation.eulerAngles.y * Math.PI / 180, z = rotation.eulerAngles.z * Math.PI / 180;
			double a = v.x * Math.Cos(z) - v.y * Math.Sin(z), b = v.x * Math.Sin(z) + v.y * Math.Cos(z);
			double c = b * Math.Cos(x) - v.z * Math.Sin(x), d = b * Math.Sin(x) + v.z * Math.Cos(x);
			return new Vector3((float)(a * Math.Cos(y) + d * Math.Sin(y)), (float)c, (float)(d * Math.Cos(y) - a * Math.Sin(y)));
		}
	}

	public record struct Rect(float x, float y, float width, float height);

	public record struct Bounds(Vector3 center, Vector3 extents);
}
