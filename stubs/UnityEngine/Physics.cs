// Stand-in for the Unity engine (UnityEngine): plain physics. Sphere and box colliders (a
// CharacterController counts as a sphere), raycasts, overlap spheres, a character controller over a
// ground plane at y = 0, rigidbody velocity under gravity resting at y = 0, and trigger enters.
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		/// <summary>
		/// Always the collider's transform in this stub; Unity gives the hit rigidbody's transform
		/// when the collider has one.
		/// </summary>
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual float Radius { get { return 0; } }
		// Distance from a point to the collider's surface, 0 inside.
		internal virtual float Distance(Vector3 p) { return Math.Max(0, Vector3.Distance(p, Center) - Radius); }
		// Where a ray first enters the collider, if it does; as in Unity, not one it starts inside.
		internal virtual float? Enter(Ray ray)
		{
			Vector3 oc = ray.origin - Center;
			float b = Vector3.Dot(oc, ray.direction), c = Vector3.Dot(oc, oc) - Radius * Radius, d = b * b - c;
			if (d < 0 || c < 0) return null;
			float t = -b - (float)Math.Sqrt(d);
			return t < 0 ? (float?)null : t;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
		internal override float Radius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
		internal override float Radius { get { return Vector3.Scale(size, transform.lossyScale).magnitude / 2; } }
		Vector3 Local(Vector3 v, bool point)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (point ? v - transform.position : v), s = transform.lossyScale;
			l = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
			return point ? l - center : l;
		}
		internal override float Distance(Vector3 p)
		{
			Vector3 l = Local(p, true), h = size / 2;
			Vector3 q = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
			return Vector3.Distance(transform.TransformPoint(q + center), p);
		}
		internal override float? Enter(Ray ray)
		{
			Vector3 o = Local(ray.origin, true), d = Local(ray.direction, false), h = size / 2;
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-7f) { if (Math.Abs(os[i]) > hs[i]) return null; continue; }
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0) return null;
			return near;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 point;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		public bool isGrounded;
		internal override Vector3 Center { get { return transform.position + center; } }
		internal override float Radius { get { return radius; } }

		// Moves over the ground at y = 0 and reports the colliders it runs into.
		public void Move(Vector3 motion)
		{
			// Unlike Unity's Move, which slides along colliders and returns CollisionFlags, no
			// collider ever blocks the motion here; only the plane y = 0 stops it.
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 1e-4f;
			if (isGrounded) p.y = 0;
			transform.position = p;
			foreach (Collider c in Physics.Near(this, Center, radius))
				if (!c.isTrigger && !Physics.Ignored(this, c))
					gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = c, point = c.Center });
			Physics.Triggers(this);
		}
		public bool SimpleMove(Vector3 speed)
		{
			// Unity's SimpleMove ignores speed.y; here it is added to the fall.
			Move(speed * Time.deltaTime + Vector3.down * 9.81f * Time.deltaTime);
			return isGrounded;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		// As a force on a body of mass 1 over one fixed step.
		public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity += force * Time.fixedDeltaTime; }
		/// <summary>
		/// AddForceAtPosition ignores its position argument, so no torque arises as it would in
		/// Unity.
		/// </summary>
		public void AddRelativeForce(float x, float y, float z) { AddForceAtPosition(transform.rotation * new Vector3(x, y, z), transform.position); }
	}

	public static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();
		static HashSet<Tuple<Collider, Collider>> inside = new HashSet<Tuple<Collider, Collider>>();
		internal static void Reset() { ignored.Clear(); inside.Clear(); }

		static IEnumerable<Collider> All() { return World.Components<Collider>().Where(c => c.enabled); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(new Ray(origin, direction), out hit); }
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in All())
			{
				float? t = c.Enter(ray);
				if (t.HasValue && t.Value < hit.distance) hit = new RaycastHit { collider = c, distance = t.Value, point = ray.origin + ray.direction * t.Value };
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return All().Where(c => c.Distance(position) <= radius).ToArray(); }

		public static void IgnoreCollision(Collider a, Collider b) { ignored.Add(Tuple.Create(a, b)); ignored.Add(Tuple.Create(b, a)); }
		internal static bool Ignored(Collider a, Collider b) { return ignored.Contains(Tuple.Create(a, b)); }

		internal static IEnumerable<Collider> Near(Collider self, Vector3 p, float radius)
		{
			return All().Where(c => c.gameObject != self.gameObject && c.Distance(p) <= radius).ToList();
		}

		// OnTriggerEnter, on both sides, when a moving collider comes into a trigger.
		internal static void Triggers(Collider mover)
		{
			foreach (Collider c in All().Where(c => c.isTrigger && c.gameObject != mover.gameObject).ToList())
			{
				var pair = Tuple.Create(mover, c);
				bool now = c.Distance(mover.Center) <= mover.Radius;
				if (now && inside.Add(pair))
				{
					c.gameObject.SendMessage("OnTriggerEnter", mover);
					mover.gameObject.SendMessage("OnTriggerEnter", c);
				}
				else if (!now) inside.Remove(pair);
			}
		}

		// Each fixed step: bodies fall under gravity and rest at y = 0.
		internal static void Step()
		{
			foreach (Rigidbody b in World.Components<Rigidbody>())
			{
				b.velocity += Vector3.down * 9.81f * Time.fixedDeltaTime;
				Vector3 p = b.transform.position + b.velocity * Time.fixedDeltaTime;
				if (p.y < 0) { p.y = 0; b.velocity = Vector3.zero; }
				b.transform.position = p;
				Collider c = b.collider;
				if (c && c.enabled) Triggers(c);
			}
		}
	}
}
