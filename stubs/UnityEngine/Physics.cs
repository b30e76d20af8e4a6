// Stand-in for UnityEngine's physics (no physics engine here): raycasts against box and sphere
// colliders, non-kinematic bodies moved by their velocity, and OnCollisionEnter when colliders meet.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		// The collider's world bounds, as min and max corners.
		internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
		internal virtual bool Raycast(Ray ray, out float distance, out Vector3 normal) { distance = 0; normal = Vector3.zero; return false; }
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;

		internal override void Bounds(out Vector3 min, out Vector3 max) {
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++) {
				Vector3 p = transform.TransformPoint(Vector3.Scale(size / 2, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1)));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
		// A slab test in the box's own space; a ray that starts inside the box does not hit it.
		internal override bool Raycast(Ray ray, out float distance, out Vector3 normal) {
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
			float near = float.MinValue, far = float.MaxValue;
			int axis = 0;
			distance = 0; normal = Vector3.zero;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(ds[i]) < 1e-9f) { if (Math.Abs(os[i]) > hs[i]) return false; continue; }
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0) return false;
			distance = near;
			float[] n = new float[3];
			n[axis] = ds[axis] > 0 ? -1 : 1;
			normal = transform.TransformDirection(new Vector3(n[0], n[1], n[2]));
			return true;
		}
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(s.x, Math.Max(s.y, s.z)); } }

		internal override void Bounds(out Vector3 min, out Vector3 max) {
			Vector3 c = transform.position, r = Vector3.one * worldRadius;
			min = c - r; max = c + r;
		}
		internal override bool Raycast(Ray ray, out float distance, out Vector3 normal) {
			Vector3 c = transform.position, oc = ray.origin - c;
			float b = oc.x * ray.direction.x + oc.y * ray.direction.y + oc.z * ray.direction.z;
			float disc = b * b - (oc.magnitude * oc.magnitude - worldRadius * worldRadius);
			distance = disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
			normal = (ray.origin + ray.direction * distance - c).normalized;
			return distance >= 0;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public struct ContactPoint {
		public Vector3 point, normal;
	}

	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics {
		internal static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			// A mask of -1 includes the Ignore Raycast layer, which Unity's default mask leaves
			// out.
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, -1);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			return Raycast(origin, direction, out hitInfo, maxDistance, -1);
		}
		// The nearest active collider on a layer in the mask.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			Ray ray = new Ray(origin, direction);
			hitInfo = new RaycastHit();
			foreach (Collider c in Engine.Active<Collider>()) {
				float d; Vector3 n;
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.Raycast(ray, out d, out n) || d > maxDistance) continue;
				if (hitInfo.collider == null || d < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = d, normal = n, point = ray.origin + ray.direction * d };
			}
			return hitInfo.collider != null;
		}

		// Each non-kinematic body moves by its velocity; colliders of its hierarchy that first meet
		// another collider send OnCollisionEnter to both objects.
		internal static void Step() {
			List<Collider> all = Engine.Active<Collider>();
			foreach (GameObject go in Engine.objects.ToArray()) {
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (!body || body.isKinematic || !go.activeInHierarchy) continue;
				// Velocity alone moves the body: no gravity and no pushing apart on contact,
				// unlike Unity's non-kinematic bodies.
				go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
				foreach (Collider mine in go.GetComponentsInChildren<Collider>())
					foreach (Collider other in all) {
						if (other.transform.root == go.transform.root || !mine || !other) continue;
						KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(mine, other);
						// No OnCollisionStay or OnCollisionExit follows while touching or on
						// parting, as Unity would send.
						if (!Overlap(mine, other)) touching.Remove(pair);
						else if (touching.Add(pair)) Contact(mine, other);
					}
			}
		}
		/// <summary>
		/// Compares axis-aligned bounds, so spheres and rotated boxes can meet at corners where
		/// Unity's true shapes would not touch.
		/// </summary>
		static bool Overlap(Collider a, Collider b) {
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}
		// a's collider meets b's: OnCollisionEnter on both, each told of the other.
		internal static void Contact(Collider a, Collider b) {
			// The contact point is the other collider's centre, not a point on the touching
			// surfaces as in Unity.
			ContactPoint[] point = { new ContactPoint { point = b.transform.position, normal = (a.transform.position - b.transform.position).normalized } };
			a.gameObject.Send("OnCollisionEnter", new Collision { collider = b, contacts = point }, SendMessageOptions.DontRequireReceiver);
			if (b) b.gameObject.Send("OnCollisionEnter", new Collision { collider = a, contacts = point }, SendMessageOptions.DontRequireReceiver);
		}
	}
}
