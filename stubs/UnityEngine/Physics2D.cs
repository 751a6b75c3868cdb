// Stand-in for the Unity engine: Rigidbody2D, circle and box colliders, their overlaps, trigger and collision messages, and OverlapCircle.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public class PhysicsMaterial2D : Object
	{
		public float bounciness;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public RigidbodyType2D bodyType;
		float _mass = 1f;
		public float drag;
		internal Vector2 force;

		// Unity keeps a body's mass within these bounds
		public float mass { get { return _mass; } set { _mass = Mathf.Clamp(value, 0.0001f, 1000000f); } }

		public bool isKinematic
		{
			get { return bodyType == RigidbodyType2D.Kinematic; }
			set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}

		public void AddForce(Vector2 f) { force += f; }
		public void AddRelativeForce(Vector2 f) { force += (Vector2)(transform.rotation * f); }

		internal float inverseMass { get { return bodyType == RigidbodyType2D.Dynamic && mass > 0f ? 1f / mass : 0f; } }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;

		internal Rigidbody2D body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
				return null;
			}
		}

		/// <summary>
		/// The center is always the transform's position, since this stub has no offset; Unity's
		/// Collider2D shifts its shape by its offset property.
		/// </summary>
		internal Vector2 center { get { return transform.position; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal Vector2 half { get { Vector3 s = transform.lossyScale; return new Vector2(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y)) * 0.5f; } }
		internal Vector2 axisX { get { return (Vector2)(transform.rotation * Vector3.right).normalized; } }
		internal Vector2 axisY { get { return new Vector2(-axisX.y, axisX.x); } }
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
		public Vector2 normal;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts;
	}

	public static class Physics2D
	{
		struct Contact { public Collider2D a, b; public bool trigger; public Vector2 normal, point; }

		// the project's Layer Collision Matrix: the pairs of layers (lower first) that never touch
		internal static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

		static Dictionary<(Collider2D, Collider2D), Contact> _contacts = new Dictionary<(Collider2D, Collider2D), Contact>();

		static List<Collider2D> Colliders()
		{
			var list = new List<Collider2D>();
			foreach (var go in Engine.objects)
				if (!go.destroyed && !go.isAsset && go.activeInHierarchy)
					foreach (var c in go.components)
						if (c is Collider2D col && col.enabled && !col.destroyed) list.Add(col);
			return list;
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (var c in Colliders())
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && Overlap(c, point, radius, out _, out _)) return c;
			return null;
		}

		// one fixed step: bodies move by their velocity, then overlaps raise the messages and push dynamic bodies apart
		internal static void Simulate(float dt)
		{
			foreach (var go in Engine.objects.ToArray())
			{
				if (go.destroyed || go.isAsset || !go.activeInHierarchy) continue;
				var rb = go.transform.GetComponent<Rigidbody2D>();
				if (rb == null) continue;
				// No gravity is applied here. In Unity, dynamic bodies also fall under
				// Physics2D.gravity scaled by their gravityScale, so a body at rest here stays put
				// where Unity's would drop.
				if (rb.bodyType == RigidbodyType2D.Dynamic)
				{
					rb.velocity += rb.force * (dt / rb.mass);
					rb.velocity *= 1f / (1f + rb.drag * dt);
				}
				rb.force = Vector2.zero;
				if (rb.bodyType == RigidbodyType2D.Static) continue;
				go.transform.position += (Vector3)(rb.velocity * dt);
				if (rb.angularVelocity != 0f) go.transform.rotation = Quaternion.Euler(0f, 0f, rb.angularVelocity * dt) * go.transform.rotation;
			}

			var cols = Colliders();
			var bodies = cols.ConvertAll(c => c.body);
			var now = new Dictionary<(Collider2D, Collider2D), Contact>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					Rigidbody2D ra = bodies[i], rb = bodies[j];
					if (ra == rb || Ignored(a.gameObject.layer, b.gameObject.layer)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && (ra == null || ra.bodyType != RigidbodyType2D.Dynamic) && (rb == null || rb.bodyType != RigidbodyType2D.Dynamic)) continue;
					if (!Overlap(a, b, out Vector2 normal, out float depth)) continue;
					// This gives one contact point, estimated along the normal from the distance
					// between the two transform positions and the overlap depth. Unity reports the
					// contact manifold that its solver finds, which can hold two points.
					var contact = new Contact { a = a, b = b, trigger = trigger, normal = normal, point = (Vector2)a.transform.position + normal * (Vector3.Distance(a.transform.position, b.transform.position) - depth) * 0.5f };
					now[(a, b)] = contact;
					if (!trigger) Resolve(a, b, ra, rb, normal, depth);
				}

			foreach (var pair in now)
			{
				bool had = _contacts.ContainsKey(pair.Key);
				Report(pair.Value, had ? "Stay2D" : "Enter2D");
			}
			foreach (var pair in _contacts)
				if (!now.ContainsKey(pair.Key)) Report(pair.Value, "Exit2D");
			_contacts = now;
		}

		static bool Ignored(int la, int lb) { return ignoredLayers.Contains(la < lb ? (la, lb) : (lb, la)); }

		static void Resolve(Collider2D a, Collider2D b, Rigidbody2D ra, Rigidbody2D rb, Vector2 n, float depth)
		{
			float wa = ra == null ? 0f : ra.inverseMass, wb = rb == null ? 0f : rb.inverseMass;
			if (wa + wb <= 0f) return;
			if (wa > 0f) ra.transform.position -= (Vector3)(n * (depth * wa / (wa + wb)));
			if (wb > 0f) rb.transform.position += (Vector3)(n * (depth * wb / (wa + wb)));
			Vector2 va = ra == null ? Vector2.zero : ra.velocity, vb = rb == null ? Vector2.zero : rb.velocity;
			float vn = Dot(vb - va, n);
			if (vn >= 0f) return;
			float e = Mathf.Max(Bounce(a, ra), Bounce(b, rb));
			float j = -(1f + e) * vn / (wa + wb);
			if (wa > 0f) ra.velocity -= n * (j * wa);
			if (wb > 0f) rb.velocity += n * (j * wb);
		}

		/// <summary>
		/// The body argument is ignored, so a collider without a material bounces with 0. Unity
		/// falls back to the Rigidbody2D's shared material when the collider has none.
		/// </summary>
		static float Bounce(Collider2D c, Rigidbody2D rb) { return c.sharedMaterial != null ? c.sharedMaterial.bounciness : 0f; }

		static void Report(Contact c, string phase)
		{
			if (c.trigger)
			{
				Tell(c.a, "OnTrigger" + phase, c.b);
				Tell(c.b, "OnTrigger" + phase, c.a);
				return;
			}
			Vector2 va = c.a.body == null ? Vector2.zero : c.a.body.velocity, vb = c.b.body == null ? Vector2.zero : c.b.body.velocity;
			var point = new[] { new ContactPoint2D { point = c.point, normal = c.normal } };
			Tell(c.a, "OnCollision" + phase, new Collision2D { collider = c.b, relativeVelocity = vb - va, contacts = point });
			Tell(c.b, "OnCollision" + phase, new Collision2D { collider = c.a, relativeVelocity = va - vb, contacts = point });
		}

		// the message goes to the collider's object and to its body's object
		static void Tell(Collider2D self, string message, object arg)
		{
			if (self.destroyed || !self.gameObject.activeInHierarchy) return;
			var targets = new List<GameObject> { self.gameObject };
			Rigidbody2D rb = self.body;
			if (rb != null && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
			foreach (var go in targets)
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb && Engine.Live(mb)) Engine.Send(mb, message, arg);
		}

		static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }

		static bool Overlap(Collider2D a, Vector2 p, float r, out Vector2 normal, out float depth)
		{
			if (a is CircleCollider2D ca) return Circles(ca.center, ca.worldRadius, p, r, out normal, out depth);
			return BoxCircle((BoxCollider2D)a, p, r, out normal, out depth);
		}

		// normal points from a towards b
		static bool Overlap(Collider2D a, Collider2D b, out Vector2 normal, out float depth)
		{
			if (b is CircleCollider2D cb) return Overlap(a, cb.center, cb.worldRadius, out normal, out depth);
			if (a is CircleCollider2D ca)
			{
				bool hit = BoxCircle((BoxCollider2D)b, ca.center, ca.worldRadius, out normal, out depth);
				normal = -normal;
				return hit;
			}
			return Boxes((BoxCollider2D)a, (BoxCollider2D)b, out normal, out depth);
		}

		static bool Circles(Vector2 pa, float ra, Vector2 pb, float rb, out Vector2 normal, out float depth)
		{
			Vector2 d = pb - pa;
			float dist = d.magnitude;
			depth = ra + rb - dist;
			normal = dist > 1e-5f ? d / dist : Vector2.up;
			return depth > 0f;
		}

		static bool BoxCircle(BoxCollider2D box, Vector2 p, float r, out Vector2 normal, out float depth)
		{
			Vector2 h = box.half, ax = box.axisX, ay = box.axisY, d = p - box.center;
			float lx = Dot(d, ax), ly = Dot(d, ay);
			float cx = Mathf.Clamp(lx, -h.x, h.x), cy = Mathf.Clamp(ly, -h.y, h.y);
			if (cx == lx && cy == ly)
			{
				float px = h.x - Mathf.Abs(lx), py = h.y - Mathf.Abs(ly);
				if (px < py) { normal = ax * (lx < 0f ? -1f : 1f); depth = px + r; }
				else { normal = ay * (ly < 0f ? -1f : 1f); depth = py + r; }
				return true;
			}
			Vector2 off = d - (ax * cx + ay * cy);
			float dist = off.magnitude;
			depth = r - dist;
			normal = dist > 1e-5f ? off / dist : ax;
			return depth > 0f;
		}

		static bool Boxes(BoxCollider2D a, BoxCollider2D b, out Vector2 normal, out float depth)
		{
			normal = Vector2.up; depth = float.MaxValue;
			Vector2 d = b.center - a.center;
			foreach (var axis in new[] { a.axisX, a.axisY, b.axisX, b.axisY })
			{
				float overlap = Extent(a, axis) + Extent(b, axis) - Mathf.Abs(Dot(d, axis));
				if (overlap <= 0f) return false;
				if (overlap < depth) { depth = overlap; normal = Dot(d, axis) < 0f ? -axis : axis; }
			}
			return true;
		}

		static float Extent(BoxCollider2D box, Vector2 axis)
		{
			Vector2 h = box.half;
			return Mathf.Abs(Dot(box.axisX, axis)) * h.x + Mathf.Abs(Dot(box.axisY, axis)) * h.y;
		}
	}
}
