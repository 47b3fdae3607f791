// Stands in for Unity's physics (Collider, BoxCollider, Rigidbody, Physics, joints): not Unity, a plain
// version. Colliders are world-space boxes; a Rigidbody integrates velocity and gravity in the fixed step
// and is pushed out of the solid colliders it overlaps (its velocity into them zeroed); overlapping pairs
// where one has a Rigidbody get OnTrigger* (either is a trigger) or OnCollision* messages, Stay every step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1 }

	public class Collider : Component
	{
		bool m_Enabled = true;
		bool m_IsTrigger;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

		internal virtual Bounds worldBounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal bool isLive { get { return m_Enabled && !m_Destroyed && gameObject.isLive; } }
		/// <summary>
		/// Internal here, so scripts cannot read it. In Unity, Collider.attachedRigidbody is
		/// public.
		/// </summary>
		internal Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider
	{
		Vector3 m_Center = Vector3.zero;
		Vector3 m_Size = Vector3.one;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }

		/// <summary>
		/// Builds the axis-aligned box around the eight transformed corners, so a rotated box
		/// collides and takes ray hits as this larger box. Unity tests the oriented box itself.
		/// </summary>
		internal override Bounds worldBounds {
			get {
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3 h = m_Size * 0.5f, min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = min * -1f;
				for (int i = 0; i < 8; i++) {
					Vector3 p = m.MultiplyPoint(m_Center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
					min = Vector3.Min(min, p);
					max = Vector3.Max(max, p);
				}
				return Bounds.FromMinMax(min, max);
			}
		}
	}

	public class Rigidbody : Component
	{
		Vector3 m_Velocity = Vector3.zero;
		float m_Mass = 1f;
		bool m_UseGravity = true;
		bool m_IsKinematic;

		public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
		public float mass { get { return m_Mass; } set { m_Mass = value; } }
		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>
		/// The mode must be given here. In Unity it defaults to ForceMode.Force, and Unity's
		/// ForceMode also has Acceleration and VelocityChange.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) {
			if (m_IsKinematic) return;
			float m = m_Mass <= 0f ? 1f : m_Mass;
			m_Velocity = m_Velocity + force * (mode == ForceMode.Impulse ? 1f / m : Time.fixedDeltaTime / m);
		}
	}

	public class Collision
	{
		readonly GameObject m_GameObject;
		internal Collision(GameObject other) { m_GameObject = other; }
		public GameObject gameObject { get { return m_GameObject; } }
	}

	public struct RaycastHit
	{
		internal Collider m_Collider;
		internal float m_Distance;
		public Collider collider { get { return m_Collider; } }
	}

	public struct JointSpring
	{
		public float spring;
		public float damper;
		public float targetPosition;
	}

	public class Joint : Component { }

	/// <summary>
	/// The spring settings are only stored and Step never reads them, so this joint moves nothing,
	/// unlike Unity's hinge spring, which drives its body.
	/// </summary>
	public class HingeJoint : Joint
	{
		bool m_UseSpring;
		JointSpring m_Spring;

		public bool useSpring { get { return m_UseSpring; } set { m_UseSpring = value; } }
		public JointSpring spring { get { return m_Spring; } set { m_Spring = value; } }
	}

	public class Physics
	{
		const float Contact = 0.001f;
		/// <summary>
		/// Fixed and internal here, unlike Unity's public, settable Physics.gravity, whose default
		/// value it shares.
		/// </summary>
		internal static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly Dictionary<(Collider, Collider), bool> s_Contacts = new Dictionary<(Collider, Collider), bool>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = default(RaycastHit);
			float best = float.MaxValue;
			foreach (Collider c in Engine.All<Collider>()) {
				if (!c.isLive) continue;
				if (Intersect(ray, c.worldBounds, out float t) && t < best) {
					best = t;
					hitInfo.m_Collider = c;
					hitInfo.m_Distance = t;
				}
			}
			return hitInfo.m_Collider != null;
		}

		static bool Intersect(Ray ray, Bounds b, out float t) {
			// Starting at 0 means a ray whose origin is inside a box hits that box at distance 0.
			// Unity's Raycast does not detect colliders that the ray starts inside.
			float tmin = 0f, tmax = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-8f) {
					if (o[i] < lo[i] || o[i] > hi[i]) { t = 0f; return false; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) { t = 0f; return false; }
			}
			t = tmin;
			return true;
		}

		static bool Overlap(Bounds a, Bounds b, float tolerance) {
			return a.min.x <= b.max.x + tolerance && a.max.x >= b.min.x - tolerance
				&& a.min.y <= b.max.y + tolerance && a.max.y >= b.min.y - tolerance
				&& a.min.z <= b.max.z + tolerance && a.max.z >= b.min.z - tolerance;
		}

		internal static void Step(float dt) {
			Collider[] colliders = Engine.All<Collider>().Where(c => c.isLive).ToArray();
			Rigidbody[] bodies = colliders.Select(c => c.attachedRigidbody).ToArray();
			Bounds[] bounds = colliders.Select(c => c.worldBounds).ToArray();
			foreach (Rigidbody rb in Engine.All<Rigidbody>()) {
				if (rb.isKinematic || !rb.gameObject.isLive) continue;
				Vector3 before = rb.position;
				if (rb.useGravity) rb.velocity = rb.velocity + gravity * dt;
				rb.position = rb.position + rb.velocity * dt;
				for (int i = 0; i < colliders.Length; i++) {
					if (bodies[i] != rb) continue;
					if (!colliders[i].isTrigger) {
						for (int j = 0; j < colliders.Length; j++)
							if (!colliders[j].isTrigger && bodies[j] != rb) PushOut(rb, colliders[i], bounds[j]);
					}
				}
				// a body the ground holds up rests where it was
				if (Vector3.Distance(rb.position, before) < 1e-4f && rb.velocity.magnitude < 1e-3f) rb.position = before;
				for (int i = 0; i < colliders.Length; i++)
					if (bodies[i] == rb) bounds[i] = colliders[i].worldBounds;
			}
			SendContacts(colliders, bodies, bounds);
		}

		// moves the body out along the axis of least overlap and stops its motion into the other box
		static void PushOut(Rigidbody rb, Collider mine, Bounds b) {
			Bounds a = mine.worldBounds;
			if (!Overlap(a, b, -Contact)) return;
			float[] push = {
				b.max.x - a.min.x, b.min.x - a.max.x,
				b.max.y - a.min.y, b.min.y - a.max.y,
				b.max.z - a.min.z, b.min.z - a.max.z,
			};
			int best = 0;
			for (int i = 1; i < 6; i++) if (Math.Abs(push[i]) < Math.Abs(push[best])) best = i;
			Vector3 move = Vector3.zero, v = rb.velocity;
			switch (best / 2) {
				case 0: move.x = push[best]; if (v.x * push[best] < 0f) v.x = 0f; break;
				case 1: move.y = push[best]; if (v.y * push[best] < 0f) v.y = 0f; break;
				default: move.z = push[best]; if (v.z * push[best] < 0f) v.z = 0f; break;
			}
			rb.position = rb.position + move;
			rb.velocity = v;
		}

		static void SendContacts(Collider[] colliders, Rigidbody[] bodies, Bounds[] bounds) {
			Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = 0; j < colliders.Length; j++) {
					Rigidbody ri = bodies[i], rj = bodies[j];
					if (ri == null || (rj != null && j <= i) || ri == rj) continue;
					bool trigger = colliders[i].isTrigger || colliders[j].isTrigger;
					if (!trigger && ri.isKinematic && (rj == null || rj.isKinematic)) continue;
					if (Overlap(bounds[i], bounds[j], Contact)) now[(colliders[i], colliders[j])] = trigger;
				}
			}
			foreach (var pair in s_Contacts)
				if (!now.ContainsKey(pair.Key) && pair.Key.Item1 && pair.Key.Item2) Send(pair.Key.Item1, pair.Key.Item2, pair.Value, 2);
			foreach (var pair in now) {
				bool stay = s_Contacts.TryGetValue(pair.Key, out bool was) && was == pair.Value;
				Send(pair.Key.Item1, pair.Key.Item2, pair.Value, stay ? 1 : 0);
			}
			s_Contacts.Clear();
			foreach (var pair in now) s_Contacts[pair.Key] = pair.Value;
		}

		// phase 0 Enter, 1 Stay, 2 Exit; each side hears of the other, on its collider's object and its body's
		static void Send(Collider a, Collider b, bool trigger, int phase) {
			Notify(a, b, trigger, phase);
			Notify(b, a, trigger, phase);
		}

		static void Notify(Collider self, Collider other, bool trigger, int phase) {
			GameObject[] targets = { self.gameObject, self.attachedRigidbody?.gameObject };
			object arg = trigger ? (object)other : new Collision(other.attachedRigidbody != null ? other.attachedRigidbody.gameObject : other.gameObject);
			foreach (GameObject go in targets.Where(g => g != null).Distinct()) {
				if (trigger)
					Engine.SendMessage(go, m => phase == 0 ? m.OnTriggerEnter : phase == 1 ? m.OnTriggerStay : m.OnTriggerExit, arg);
				else
					Engine.SendMessage(go, m => phase == 0 ? m.OnCollisionEnter : phase == 1 ? m.OnCollisionStay : m.OnCollisionExit, arg);
			}
		}

		internal static void Reset() { s_Contacts.Clear(); }
	}
}
