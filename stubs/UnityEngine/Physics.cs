// Stand-in for the Unity engine, so that the scripts in src/ run here: box colliders, rigidbodies and a plain physics step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size;
		public Bounds bounds => new Bounds(transform.position, size * 0.5f);
	}

	public record Collision(GameObject gameObject);

	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode) => velocity += force * (1 / mass);
	}

	public class Animator : Component {
		public string state;

		/// <summary>
		/// Only stores the name, unlike Unity, which sets a trigger parameter that the animator
		/// controller acts on.
		/// </summary>
		public void SetTrigger(string name) => state = name;

		public void Play(string stateName) => state = stateName;
	}

	public static class Physics {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) {
			foreach (Collider box in Colliders()) {
				Bounds b = box.bounds;
				float near = 0, far = maxDistance;
				bool holds = true;
				for (int i = 0; i < 3; i++) {
					float low = At(b.center - b.extents - origin, i), high = At(b.center + b.extents - origin, i), way = At(direction, i);
					bool inside = low <= 0 && high >= 0;
					holds &= inside;
					near = way == 0 ? near : Math.Max(near, Math.Min(low / way, high / way));
					far = way == 0 ? (inside ? far : -1) : Math.Min(far, Math.Max(low / way, high / way));
				}
				if (!holds && near <= far) {
					return true;
				}
			}
			return false;
		}

		static float At(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

		internal static void Step() {
			float dt = Time.deltaTime;
			if (dt <= 0) {
				return;
			}
			List<Collider> all = Colliders();
			foreach (GameObject body in Application.Live()) {
				Rigidbody r = body.rigidbody;
				if (r == null || r.isKinematic || !r.useGravity) {
					continue;
				}
				r.velocity += new Vector3(0, -9.81f, 0) * dt;
				Vector3 next = body.transform.position + r.velocity * dt;
				Collider own = body.collider;
				if (own != null && !own.isTrigger && all.Any(c => c != own && !c.isTrigger && Overlap(new Bounds(next, own.bounds.extents), c.bounds))) {
					r.velocity = Vector3.zero;
				} else {
					body.transform.position = next;
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (Overlap(a.bounds, b.bounds) && now.Add((a, b)) && !touching.Contains((a, b))) {
						Meet(a, b);
						Meet(b, a);
					}
				}
			}
			touching = now;
		}

		/// <summary>
		/// Messages go out for any two touching colliders, even with no Rigidbody on either, unlike
		/// Unity, which needs a Rigidbody for these events.
		/// </summary>
		static void Meet(Collider self, Collider other) {
			if (self.isTrigger || other.isTrigger) {
				Application.Send(self.gameObject, "OnTriggerEnter", other);
			} else {
				Application.Send(self.gameObject, "OnCollisionEnter", new Collision(other.gameObject));
			}
		}

		static bool Overlap(Bounds a, Bounds b) =>
			Math.Abs(a.center.x - b.center.x) < a.extents.x + b.extents.x
				&& Math.Abs(a.center.y - b.center.y) < a.extents.y + b.extents.y
				&& Math.Abs(a.center.z - b.center.z) < a.extents.z + b.extents.z;

		static List<Collider> Colliders() => Application.Live().Select(o => o.collider).Where(c => c != null).ToList();
	}
}
