// Stands in for UnityEngine's physics: axis-aligned box colliders, plain rigid bodies, contacts and ray casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public struct Bounds {
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 size { get { return extents * 2; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		/// <summary>
		/// Boxes that only touch on a face do not intersect here, because the test uses &gt;=,
		/// while Unity's Bounds.Intersects counts touching boxes as intersecting.
		/// </summary>
		public bool Intersects(Bounds b) {
			for (int i = 0; i < 3; i++) if (Math.Abs(center[i] - b.center[i]) >= extents[i] + b.extents[i]) return false;
			return true;
		}

		public Vector3 ClosestPoint(Vector3 p) {
			Vector3 lo = min, hi = max;
			return new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z));
		}
	}

	// A unit cube scaled by the object's world scale, at its world position.
	public class Collider : Component {
		public bool enabled = true, isTrigger;

		/// <summary>
		/// Rotation is ignored here, while in Unity a box collider's bounds enclose its rotated
		/// shape.
		/// </summary>
		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal bool Live { get { return this && enabled && go.activeInHierarchy; } }
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component {
		public float mass = 1;
		public bool useGravity = true;
		public Vector3 velocity, angularVelocity;
		bool kinematic;
		internal bool asleep;
		internal Vector3 pending;

		public bool isKinematic { get { return kinematic; } set { kinematic = value; if (value) velocity = angularVelocity = Vector3.zero; } }
		public Vector3 position { get { return transform.position; } }

		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) {
			if (kinematic) return;
			asleep = false;
			float dt = Time.fixedDeltaTime;
			pending += mode == ForceMode.Force ? f / mass * dt : mode == ForceMode.Acceleration ? f * dt : mode == ForceMode.Impulse ? f / mass : f;
		}

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		/// <summary>
		/// Torque is divided by mass here, while Unity divides it by the inertia tensor; nothing
		/// here ever turns a body by its angularVelocity.
		/// </summary>
		public void AddTorque(Vector3 torque) {
			if (kinematic) return;
			asleep = false;
			angularVelocity += torque / mass * Time.fixedDeltaTime;
		}

		public void Sleep() {
			asleep = true;
			velocity = angularVelocity = pending = Vector3.zero;
		}
	}

	public class Collision {
		public Transform transform;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	/// <summary>
	/// Only the collider is filled in, while Unity's RaycastHit also gives the point, normal and
	/// distance.
	/// </summary>
	public struct RaycastHit {
		public Collider collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }

		public static int NameToLayer(string name) {
			switch (name) {
				case "Default": return 0;
				case "TransparentFX": return 1;
				case "Ignore Raycast": return 2;
				case "Water": return 4;
				case "UI": return 5;
				default: return -1;
			}
		}
	}

	public static class Physics {
		static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

		// Every layer but "Ignore Raycast".
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = ~4) {
			hit = new RaycastHit();
			foreach (Collider c in Object.all.OfType<Collider>()) {
				if (!c.Live || (layerMask & 1 << c.gameObject.layer) == 0) continue;
				Bounds b = c.bounds;
				float near = float.NegativeInfinity, far = distance;
				for (int i = 0; i < 3; i++) {
					float t1 = (b.min[i] - ray.origin[i]) / ray.direction[i], t2 = (b.max[i] - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far) {
					hit.collider = c;
					distance = near;
				}
			}
			return hit.collider;
		}

		// One fixed step: gravity, queued forces, then the move in sub-steps of at most half the body's smallest extent.
		internal static void Simulate() {
			float dt = Time.fixedDeltaTime;
			pairs.RemoveWhere(p => !p.Item1.Live || !p.Item2.Live || !p.Item1.bounds.Intersects(p.Item2.bounds));
			foreach (Rigidbody rb in Object.all.OfType<Rigidbody>().ToArray()) {
				if (!rb || !rb.gameObject.activeInHierarchy) continue;
				Collider c = rb.collider;
				bool moving = !rb.isKinematic && !rb.asleep;
				if (moving) {
					if (rb.useGravity) rb.velocity.y -= 9.81f * dt;
					rb.velocity += rb.pending;
					rb.pending = Vector3.zero;
				}
				Vector3 d = moving ? rb.velocity * dt : Vector3.zero;
				int n = 1;
				if (c && c.Live) {
					Vector3 e = c.bounds.extents;
					n = Math.Max(1, (int)Math.Ceiling(d.magnitude / (0.5f * Math.Min(e.x, Math.Min(e.y, e.z)))));
				}
				for (int i = 0; i < n; i++) {
					if (moving) rb.transform.position += d / n;
					if (c && Touch(rb, c)) break;
				}
			}
		}

		// Sends the messages for every new overlap; true when the body must stop here.
		static bool Touch(Rigidbody rb, Collider c) {
			bool stop = false;
			foreach (Collider o in Object.all.OfType<Collider>().ToArray()) {
				if (!c.Live || !o.Live || o.gameObject == c.gameObject || pairs.Contains((c, o)) || !c.bounds.Intersects(o.bounds)) continue;
				pairs.Add((c, o));
				pairs.Add((o, c));
				// Only enter messages are sent here and a solid contact just stops the body, while
				// Unity also sends stay and exit messages.
				if (c.isTrigger || o.isTrigger) {
					c.gameObject.Send("OnTriggerEnter", o);
					o.gameObject.Send("OnTriggerEnter", c);
				} else {
					ContactPoint[] p = { new ContactPoint { point = o.bounds.ClosestPoint(c.bounds.center) } };
					c.gameObject.Send("OnCollisionEnter", new Collision { transform = o.transform, contacts = p });
					o.gameObject.Send("OnCollisionEnter", new Collision { transform = c.transform, contacts = p });
					rb.velocity = Vector3.zero;
					stop = true;
				}
			}
			return stop || rb.isKinematic;
		}
	}
}
