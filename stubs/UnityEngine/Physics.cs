// Stand-in for UnityEngine's physics, kept plain: box and sphere colliders as world-aligned shapes (the box's
// world extents enclose its rotated, scaled box), trigger/collision enter messages once per frame when two
// colliders start to overlap, and ray / sphere queries with layer masks. No rigid-body motion.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public bool isTrigger;

		public Collider() { Physics.Register(this); }

		// World shape: an axis-aligned box (min/max); spheres also give centre and radius.
		internal virtual void Shape(out Vector3 min, out Vector3 max, out Vector3 centre, out float radius, out bool sphere)
		{
			centre = transform.position;
			min = max = centre;
			radius = 0f;
			sphere = false;
		}

		internal Vector3 WorldCentre(Vector3 localCentre)
		{
			return transform.position + transform.TransformDirection(Vector3.Scale(localCentre, transform.lossyScale));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = new Vector3(0f, 0f, 0f);
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal override void Shape(out Vector3 min, out Vector3 max, out Vector3 centre, out float radius, out bool sphere)
		{
			Vector3 s = transform.lossyScale;
			centre = WorldCentre(center);
			Vector3 ax = transform.TransformDirection(new Vector3(size.x * s.x * 0.5f, 0f, 0f));
			Vector3 ay = transform.TransformDirection(new Vector3(0f, size.y * s.y * 0.5f, 0f));
			Vector3 az = transform.TransformDirection(new Vector3(0f, 0f, size.z * s.z * 0.5f));
			// Each box axis adds its absolute world components to the half-extents. Take a unit
			// box turned 45 degrees about y: x and z each get 0.5·cos45 + 0.5·sin45 ≈ 0.707 rather
			// than 0.5. Overlaps and ray hits on turned boxes therefore begin farther out than on
			// Unity's oriented box.
			Vector3 e = new Vector3(
				Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
				Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
				Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			min = centre - e;
			max = centre + e;
			radius = 0f;
			sphere = false;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = new Vector3(0f, 0f, 0f);
		public float radius = 0.5f;

		internal override void Shape(out Vector3 min, out Vector3 max, out Vector3 centre, out float r, out bool sphere)
		{
			Vector3 s = transform.lossyScale;
			r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			centre = WorldCentre(center);
			Vector3 e = new Vector3(r, r, r);
			min = centre - e;
			max = centre + e;
			sphere = true;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		// Settable so the UI input stand-in can fill UICamera.lastHit.
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public const int AllLayers = -1;

		struct Shape
		{
			public Collider c;
			public Vector3 min, max, centre;
			public float radius;
			public bool sphere;
		}

		sealed class PairComparer : IEqualityComparer<KeyValuePair<Collider, Collider>>
		{
			public bool Equals(KeyValuePair<Collider, Collider> a, KeyValuePair<Collider, Collider> b)
			{
				return (ReferenceEquals(a.Key, b.Key) && ReferenceEquals(a.Value, b.Value))
					|| (ReferenceEquals(a.Key, b.Value) && ReferenceEquals(a.Value, b.Key));
			}
			public int GetHashCode(KeyValuePair<Collider, Collider> p)
			{
				return RuntimeHelpers.GetHashCode(p.Key) ^ RuntimeHelpers.GetHashCode(p.Value);
			}
		}

		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>(new PairComparer());

		/// <summary>Forgets which colliders were overlapping (Engine.Reset).</summary>
		internal static void Reset()
		{
			touching.Clear();
			all.Clear();
		}

		// Every collider made (in creation order); destroyed ones are dropped as they are met.
		static List<Collider> all = new List<Collider>();

		internal static void Register(Collider c) { all.Add(c); }

		static bool Live(Collider c)
		{
			return !c.destroyed && c.gameObject != null && c.enabled && c.gameObject.ActiveInScene;
		}

		// The shapes of the live colliders on the mask's layers.
		static List<Shape> Gather(int layerMask)
		{
			List<Shape> list = new List<Shape>();
			all.RemoveAll(c => c.destroyed || (c.gameObject != null && c.gameObject.destroyed));
			foreach (Collider c in all)
				if (Live(c) && InMask(c, layerMask)) list.Add(ShapeOf(c));
			return list;
		}

		static float Sq(float v) { return v * v; }

		// Squared distance from a point to a box (0 inside).
		static float BoxDistSq(Vector3 p, Vector3 min, Vector3 max)
		{
			float d = 0f;
			if (p.x < min.x) d += Sq(min.x - p.x); else if (p.x > max.x) d += Sq(p.x - max.x);
			if (p.y < min.y) d += Sq(min.y - p.y); else if (p.y > max.y) d += Sq(p.y - max.y);
			if (p.z < min.z) d += Sq(min.z - p.z); else if (p.z > max.z) d += Sq(p.z - max.z);
			return d;
		}

		static bool Overlap(Shape a, Shape b)
		{
			if (a.sphere && b.sphere)
				return Sq(a.centre.x - b.centre.x) + Sq(a.centre.y - b.centre.y) + Sq(a.centre.z - b.centre.z) <= Sq(a.radius + b.radius);
			if (a.sphere) return BoxDistSq(a.centre, b.min, b.max) <= Sq(a.radius);
			if (b.sphere) return BoxDistSq(b.centre, a.min, a.max) <= Sq(b.radius);
			return a.min.x <= b.max.x && b.min.x <= a.max.x
				&& a.min.y <= b.max.y && b.min.y <= a.max.y
				&& a.min.z <= b.max.z && b.min.z <= a.max.z;
		}

		/// <summary>
		/// Once a frame (called by Engine): every pair of live colliders on different objects that starts to overlap
		/// sends OnTriggerEnter(other collider) to both objects when either is a trigger, else OnCollisionEnter(Collision).
		/// </summary>
		internal static void Step()
		{
			List<Shape> shapes = Gather(AllLayers);
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>(new PairComparer());
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < shapes.Count; i++)
			{
				for (int j = i + 1; j < shapes.Count; j++)
				{
					Shape a = shapes[i], b = shapes[j];
					if (a.c.gameObject == b.c.gameObject || !Overlap(a, b)) continue;
					KeyValuePair<Collider, Collider> p = new KeyValuePair<Collider, Collider>(a.c, b.c);
					now.Add(p);
					if (!touching.Contains(p)) entered.Add(p);
				}
			}
			touching = now;
			foreach (KeyValuePair<Collider, Collider> p in entered)
			{
				Collider a = p.Key, b = p.Value;
				// Any overlapping pair gets enter messages here. Unity sends them only when one of
				// the two objects has a Rigidbody, and for OnCollisionEnter that Rigidbody must be
				// non-kinematic. No stay or exit messages are sent here.
				if (a.isTrigger || b.isTrigger)
				{
					if (Live(a) && Live(b)) a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					if (Live(a) && Live(b)) b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					if (Live(a) && Live(b)) a.gameObject.SendMessage("OnCollisionEnter", MakeCollision(a, b), SendMessageOptions.DontRequireReceiver);
					if (Live(a) && Live(b)) b.gameObject.SendMessage("OnCollisionEnter", MakeCollision(b, a), SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		static Collision MakeCollision(Collider self, Collider other)
		{
			Collision c = new Collision();
			ContactPoint cp = new ContactPoint();
			// Contact point: the middle of the two shapes' centres.
			Vector3 s = ShapeOf(self).centre, o = ShapeOf(other).centre;
			// This midpoint can lie inside both shapes or between them. It is not a point on the
			// touching surfaces as Unity reports.
			cp.point = new Vector3((s.x + o.x) * 0.5f, (s.y + o.y) * 0.5f, (s.z + o.z) * 0.5f);
			c.contacts = new ContactPoint[] { cp };
			return c;
		}

		static Shape ShapeOf(Collider c)
		{
			Shape s = new Shape();
			s.c = c;
			c.Shape(out s.min, out s.max, out s.centre, out s.radius, out s.sphere);
			return s;
		}

		static bool InMask(Collider c, int layerMask)
		{
			return (layerMask & (1 << c.gameObject.layer)) != 0;
		}

		// Distance along a unit ray to where it enters the shape; false when it misses or starts inside.
		static bool Enter(Shape s, Vector3 o, Vector3 d, out float t)
		{
			t = 0f;
			if (s.sphere)
			{
				Vector3 m = o - s.centre;
				float b = m.x * d.x + m.y * d.y + m.z * d.z;
				float c = m.x * m.x + m.y * m.y + m.z * m.z - s.radius * s.radius;
				if (c <= 0f) return false;
				float disc = b * b - c;
				if (disc < 0f) return false;
				t = -b - (float)Math.Sqrt(disc);
				return t > 0f;
			}
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { s.min.x, s.min.y, s.min.z }, maxs = { s.max.x, s.max.y, s.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return false;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				if (t1 > tmin) tmin = t1;
				if (t2 < tmax) tmax = t2;
			}
			if (tmin > tmax || tmin <= 0f) return false;
			t = tmin;
			return true;
		}

		static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			float len = direction.magnitude;
			if (len <= 0f) return hits;
			Vector3 d = new Vector3(direction.x / len, direction.y / len, direction.z / len);
			foreach (Shape s in Gather(layerMask))
			{
				float t;
				if (!Enter(s, origin, d, out t) || t > maxDistance) continue;
				RaycastHit h = new RaycastHit();
				h.collider = s.c;
				h.distance = t;
				h.point = origin + new Vector3(d.x * t, d.y * t, d.z * t);
				hits.Add(h);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit> hits = Cast(origin, direction, maxDistance, layerMask);
			hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			// Hits come back sorted nearest first because Cast sorts them. Unity's RaycastAll
			// gives no order, so code that needs one should not rely on this.
			return Cast(origin, direction, maxDistance, layerMask).ToArray();
		}

		/// <summary>Live colliders touching or inside the sphere.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
		{
			List<Collider> found = new List<Collider>();
			Shape probe = new Shape();
			probe.centre = position;
			probe.radius = radius;
			probe.sphere = true;
			foreach (Shape s in Gather(layerMask))
				if (Overlap(probe, s)) found.Add(s.c);
			return found.ToArray();
		}
	}
}
