// Stand-in for Unity's physics, plain and without a solver: colliders are axis-aligned boxes or spheres
// placed by their transform; raycasts and OverlapSphere test them; a Rigidbody moves by its velocity;
// each fixed step overlapping pairs with a body on one side get the trigger or collision messages,
// then a body is pushed out of the solid colliders it overlaps and stops going into them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
		internal virtual Vector3 Half => Vector3.Scale(transform.lossyScale, Vector3.one) / 2;
		internal virtual Vector3 Center => transform.position;
		internal virtual float Radius => -1;
		internal Bounds Box => new Bounds(Center, Half * 2);
		internal Vector3 Closest(Vector3 p) => Radius < 0 ? Box.ClosestPoint(p) : Center + Vector3.ClampMagnitude(p - Center, Radius);
		internal bool Touches(Vector3 p, float r) => (Closest(p) - p).magnitude <= r + 1e-4f;
		internal bool Touches(Collider o) => o.Radius >= 0 ? Touches(o.Center, o.Radius) : Radius >= 0 ? o.Touches(Center, Radius) : Box.Intersects(o.Box);
	}

	public class BoxCollider : Collider
	{
		/// <summary>
		/// The box keeps to the world axes and ignores the transform's rotation, unlike Unity's,
		/// which turns with the object.
		/// </summary>
		public Vector3 center, size = Vector3.one;
		internal override Vector3 Half => Vector3.Scale(transform.lossyScale, size) / 2;
		internal override Vector3 Center => transform.TransformPoint(center);
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 Center => transform.TransformPoint(center);
		internal override float Radius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		/// <summary>
		/// Stands in as an axis-aligned box with half size radius, height/2, radius, without
		/// rounded ends or a direction, unlike Unity's capsule.
		/// </summary>
		internal override Vector3 Half => Vector3.Scale(transform.lossyScale, new Vector3(radius, height / 2, radius));
		internal override Vector3 Center => transform.TransformPoint(center);
	}

	public class CharacterController : CapsuleCollider
	{
		float fall;
		public bool isGrounded { get; private set; }

		/// <summary>
		/// Moves through walls and other colliders, and only snaps down onto ground below when not
		/// moving up; Unity's Move slides along what it hits and returns collision flags.
		/// </summary>
		public void Move(Vector3 motion)
		{
			transform.position += motion;
			isGrounded = false;
			if (motion.y > 0) return;
			foreach (var hit in Physics.Cast(new Ray(Center, Vector3.down), Half.y + 0.01f, -1))
				if (!hit.collider.isTrigger && hit.collider.gameObject != gameObject)
				{
					transform.position += Vector3.up * (hit.point.y - (Center.y - Half.y));
					isGrounded = true;
					return;
				}
		}

		public bool SimpleMove(Vector3 speed)
		{
			fall = isGrounded ? 0 : fall + Physics.gravity.y * Time.deltaTime;
			Move(new Vector3(speed.x, fall, speed.z) * Time.deltaTime);
			return isGrounded;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		/// <summary>
		/// There is no drag, angular velocity or constraint here: freezeRotation is kept, but the
		/// step never rotates a body.
		/// </summary>
		public bool useGravity = true, isKinematic, freezeRotation;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Force || mode == ForceMode.Impulse) force /= mass;
			velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime : force;
		}
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);
		public void AddRelativeForce(float x, float y, float z) => AddRelativeForce(new Vector3(x, y, z));
		/// <summary>
		/// With radius 0, any body off the exact point gets nothing, where Unity applies full force
		/// at any distance; upwardsModifier tilts the direction upward instead of lowering the
		/// explosion point.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode)
		{
			Vector3 d = transform.position - position;
			if (d.magnitude > radius) return;
			AddForce((d.normalized + Vector3.up * upwardsModifier).normalized * force * (1 - d.magnitude / radius), mode);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform => collider ? collider.transform : null;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		const int DefaultLayers = ~(1 << 2);

		static List<Collider> All() => Host.Scene().Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		internal static IEnumerable<RaycastHit> Cast(Ray ray, float max, int mask)
		{
			var hits = new List<RaycastHit>();
			foreach (var c in All())
			{
				if ((mask & (1 << c.gameObject.layer)) == 0 || c.Touches(ray.origin, 0)) continue;
				float t;
				Vector3 n;
				if (c.Radius >= 0)
				{
					Vector3 oc = ray.origin - c.Center;
					float b = Vector3.Dot(oc, ray.direction), disc = b * b - oc.sqrMagnitude + c.Radius * c.Radius;
					if (disc < 0) continue;
					t = -b - (float)Math.Sqrt(disc);
					n = (ray.GetPoint(t) - c.Center).normalized;
				}
				else if (!Slab(ray, c.Box, out t, out n)) continue;
				if (t >= 0 && t <= max) hits.Add(new RaycastHit { point = ray.GetPoint(t), normal = n, distance = t, collider = c });
			}
			return hits.OrderBy(h => h.distance);
		}

		static bool Slab(Ray r, Bounds b, out float t, out Vector3 n)
		{
			float near = float.MinValue, far = float.MaxValue;
			n = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				float o = i == 0 ? r.origin.x : i == 1 ? r.origin.y : r.origin.z, d = i == 0 ? r.direction.x : i == 1 ? r.direction.y : r.direction.z;
				float lo = i == 0 ? b.min.x : i == 1 ? b.min.y : b.min.z, hi = i == 0 ? b.max.x : i == 1 ? b.max.y : b.max.z;
				if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) { t = 0; return false; } continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) (t1, t2) = (t2, t1);
				if (t1 > near)
				{
					near = t1;
					n = new Vector3(i == 0 ? -Math.Sign(d) : 0, i == 1 ? -Math.Sign(d) : 0, i == 2 ? -Math.Sign(d) : 0);
				}
				far = Math.Min(far, t2);
			}
			t = near;
			return near <= far;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultLayers)
		{
			hit = Cast(new Ray(origin, direction), maxDistance, layerMask).FirstOrDefault();
			return hit.collider != null;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit);

		public static Collider[] OverlapSphere(Vector3 position, float radius) => All().Where(c => c.Touches(position, radius)).ToArray();

		/// <summary>
		/// Any Rigidbody, kinematic ones included, or a CharacterController makes a pair report;
		/// Unity sends no collision messages for kinematic-against-static pairs, and a
		/// CharacterController gets OnControllerColliderHit rather than OnCollision messages.
		/// </summary>
		static bool Body(Collider c) => c.attachedRigidbody || c is CharacterController;

		internal static void Step(float dt)
		{
			foreach (var g in Host.Scene())
				foreach (var rb in g.components.OfType<Rigidbody>())
					if (g.activeInHierarchy && !rb.isKinematic)
					{
						if (rb.useGravity) rb.velocity += gravity * dt;
						rb.transform.position += rb.velocity * dt;
					}
			var all = All();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody;
					if ((Body(a) || Body(b)) && a.gameObject != b.gameObject && !(ra && ra == b.attachedRigidbody) && a.Touches(b)) now.Add((a, b));
				}
			foreach (var p in now.Concat(contacts.Where(p => !now.Contains(p)).ToList()))
			{
				Collider a = p.Item1, b = p.Item2;
				if (!a || !b || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
				string phase = !contacts.Contains(p) ? "Enter" : now.Contains(p) ? "Stay" : "Exit";
				if (a.isTrigger || b.isTrigger)
				{
					a.gameObject.SendMessage("OnTrigger" + phase, b);
					b.gameObject.SendMessage("OnTrigger" + phase, a);
				}
				else
				{
					a.gameObject.SendMessage("OnCollision" + phase, Hit(a, b));
					b.gameObject.SendMessage("OnCollision" + phase, Hit(b, a));
				}
			}
			contacts.Clear();
			contacts.UnionWith(now);
			foreach (var a in all)
			{
				var rb = a.attachedRigidbody;
				if (!rb || rb.isKinematic || a.isTrigger || !a.enabled || !a.gameObject.activeInHierarchy) continue;
				foreach (var b in all)
					if (!b.isTrigger && b.enabled && b.gameObject.activeInHierarchy && b.gameObject != a.gameObject && b.attachedRigidbody != rb && a.Touches(b))
					{
						Vector3 push = Out(a, b), n = push.normalized;
						rb.transform.position += push;
						float into = Vector3.Dot(rb.velocity, n);
						if (into < 0) rb.velocity -= n * into;
					}
			}
		}

		/// <summary>The shortest move that takes a out of b.</summary>
		static Vector3 Out(Collider a, Collider b)
		{
			Collider s = a.Radius >= 0 ? a : b.Radius >= 0 ? b : null;
			if (s)
			{
				Collider o = s == a ? b : a;
				Vector3 n = s.Center - o.Closest(s.Center);
				if (n != Vector3.zero) return n.normalized * Math.Max(0, s.Radius - n.magnitude) * (s == a ? 1 : -1);
			}
			Bounds x = a.Box, y = b.Box;
			Vector3 best = Vector3.zero;
			float least = float.MaxValue;
			foreach (var axis in new[] { Vector3.right, Vector3.up, Vector3.forward })
				foreach (var d in new[] { Vector3.Dot(y.max - x.min, axis), -Vector3.Dot(x.max - y.min, axis) })
					if (Math.Abs(d) < least) { least = Math.Abs(d); best = axis * d; }
			return best;
		}

		static Collision Hit(Collider self, Collider other)
		{
			Vector3 point = other.Closest(self.Center), normal = (self.Center - point).normalized;
			if (normal == Vector3.zero) normal = (self.Center - other.Center).normalized;
			Vector3 v(Collider c) => c.attachedRigidbody ? c.attachedRigidbody.velocity : Vector3.zero;
			return new Collision { collider = other, relativeVelocity = v(self) - v(other), contacts = new[] { new ContactPoint { point = point, normal = normal } } };
		}
	}
}
