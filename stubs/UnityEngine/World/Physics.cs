// Stands in for UnityEngine's Physics queries, RaycastHit, LayerMask and the colliders (spheres, boxes, capsules;
// a MeshCollider is a box, by default a flat 10x10 plane like Unity's Plane mesh, as the mesh is missing).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider { get; set; }
		public Transform transform => collider != null ? collider.transform : null;
		public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
	}

	public struct LayerMask
	{
		/// <summary>
		/// Only the built-in layer names are known here, so a name set in Unity's project layer
		/// settings gives -1 and LayerToName gives an empty string for those layers.
		/// </summary>
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public int value { get; set; }
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
		public static int NameToLayer(string name) => Array.IndexOf(names, name) is int i && i >= 0 && name != "" ? i : -1;
		public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : "";
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
			return m;
		}
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public Transform transform => collider.transform;
		public GameObject gameObject => collider.gameObject;
		public Rigidbody rigidbody => collider.attachedRigidbody;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public PhysicMaterial material { get; set; }
		public PhysicMaterial sharedMaterial { get; set; }
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
		internal List<Collider> touching = new List<Collider>();

		// world shape: a capsule (segment a-b, radius r; a sphere when a == b), or a box when isBox
		internal bool isBox;
		internal Vector3 a, b, boxCenter, half;
		internal Quaternion rot;
		internal float r;
		internal virtual void Shape() { }

		internal static float MaxAbs(float p, float q) => Math.Max(Math.Abs(p), Math.Abs(q));
		internal void Capsule(Vector3 center, float radius, float height, int direction)
		{
			Vector3 s = transform.lossyScale;
			Vector3 axis = direction == 0 ? Vector3.right : direction == 2 ? Vector3.forward : Vector3.up;
			float along = Math.Abs(s[direction]);
			r = radius * MaxAbs(s[(direction + 1) % 3], s[(direction + 2) % 3]);
			float hs = Math.Max(0f, height * along * 0.5f - r);
			Vector3 c = transform.TransformPoint(center), w = transform.rotation * axis;
			a = c - w * hs; b = c + w * hs; isBox = false;
		}
		internal void Box(Vector3 center, Vector3 size)
		{
			Vector3 s = transform.lossyScale;
			boxCenter = transform.TransformPoint(center);
			half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			rot = transform.rotation; isBox = true;
		}

		public Bounds bounds
		{
			get
			{
				Shape();
				var bd = new Bounds();
				if (!isBox) { bd.SetMinMax(Vector3.Min(a, b) - Vector3.one * r, Vector3.Max(a, b) + Vector3.one * r); return bd; }
				Vector3 x = rot * new Vector3(half.x, 0, 0), y = rot * new Vector3(0, half.y, 0), z = rot * new Vector3(0, 0, half.z);
				return new Bounds(boxCenter, 2f * new Vector3(Math.Abs(x.x) + Math.Abs(y.x) + Math.Abs(z.x), Math.Abs(x.y) + Math.Abs(y.y) + Math.Abs(z.y), Math.Abs(x.z) + Math.Abs(y.z) + Math.Abs(z.z)));
			}
		}

		static Vector3 OnSegment(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float l = ab.sqrMagnitude;
			return l < 1e-12f ? a : a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / l);
		}

		public Vector3 ClosestPoint(Vector3 p)
		{
			Shape();
			if (isBox)
			{
				Vector3 l = Quaternion.Inverse(rot) * (p - boxCenter);
				l = Vector3.Max(-half, Vector3.Min(half, l));
				return boxCenter + rot * l;
			}
			Vector3 c = OnSegment(a, b, p), d = p - c;
			return d.magnitude <= r ? p : c + d.normalized * r;
		}
		public Vector3 ClosestPointOnBounds(Vector3 p) => bounds.ClosestPoint(p);

		// distance from p to the shape (0 inside)
		internal float Distance(Vector3 p) => (ClosestPoint(p) - p).magnitude;

		// first entry of the ray into the shape grown by 'grow'; none when the origin is inside (as Unity)
		internal bool Cast(Vector3 o, Vector3 d, float grow, out float t, out Vector3 n)
		{
			Shape();
			t = 0; n = Vector3.zero;
			if (isBox)
			{
				Quaternion inv = Quaternion.Inverse(rot);
				Vector3 lo = inv * (o - boxCenter), ld = inv * d, h = half + Vector3.one * grow;
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				int axis = 0;
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(ld[i]) < 1e-9f) { if (lo[i] < -h[i] || lo[i] > h[i]) return false; continue; }
					float t1 = (-h[i] - lo[i]) / ld[i], t2 = (h[i] - lo[i]) / ld[i];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > tmin) { tmin = t1; axis = i; }
					tmax = Math.Min(tmax, t2);
				}
				if (tmax < tmin || tmin < 0) return false;
				Vector3 ln = Vector3.zero;
				ln[axis] = ld[axis] > 0 ? -1 : 1;
				t = tmin; n = rot * ln;
				return true;
			}
			float R = r + grow;
			if ((OnSegment(a, b, o) - o).sqrMagnitude < R * R) return false;
			float best = float.PositiveInfinity;
			Vector3 ba = b - a, oa = o - a;
			float baba = ba.sqrMagnitude;
			if (baba > 1e-12f)
			{
				float bard = Vector3.Dot(ba, d), baoa = Vector3.Dot(ba, oa);
				float A = baba - bard * bard, B = baba * Vector3.Dot(d, oa) - baoa * bard, C = baba * oa.sqrMagnitude - baoa * baoa - R * R * baba;
				float disc = B * B - A * C;
				if (A > 1e-9f && disc >= 0)
				{
					float tc = (-B - (float)Math.Sqrt(disc)) / A, y = baoa + tc * bard;
					if (tc >= 0 && y > 0 && y < baba) best = tc;
				}
			}
			foreach (Vector3 c in new[] { a, b })
			{
				Vector3 oc = o - c;
				float bb = Vector3.Dot(oc, d), h = bb * bb - (oc.sqrMagnitude - R * R);
				if (h < 0) continue;
				float ts = -bb - (float)Math.Sqrt(h);
				if (ts >= 0 && ts < best) best = ts;
			}
			if (float.IsPositiveInfinity(best)) return false;
			t = best;
			Vector3 p = o + d * t;
			n = (p - OnSegment(a, b, p)).normalized;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override void Shape()
		{
			Vector3 s = transform.lossyScale;
			a = b = transform.TransformPoint(center);
			r = radius * Math.Max(Math.Abs(s.y), MaxAbs(s.x, s.z)); isBox = false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override void Shape() { Box(center, size); }
	}

	public class MeshCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(10, 0, 10);
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
		internal override void Shape() { Box(center, size); }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		internal override void Shape() { Capsule(center, radius, height, direction); }
	}

	public class PhysicMaterial : Object
	{
		public float bounciness, dynamicFriction, staticFriction;
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = -5, AllLayers = -1;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static bool queriesHitTriggers = true;
		static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

		internal static void Reset() { ignored.Clear(); ignoredLayers.Clear(); }

		// the enabled colliders of active scene objects on the mask's layers
		internal static IEnumerable<Collider> Colliders(int mask)
		{
			foreach (GameObject go in EngineHost.SceneObjects.ToList())
			{
				if (((1 << go.layer) & mask) == 0 || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
					if (c is Collider col && col.enabled && !col.destroyed) yield return col;
			}
		}

		static List<RaycastHit> Cast(Vector3 o, Vector3 d, float grow, float max, int mask)
		{
			var hits = new List<RaycastHit>();
			d = d.normalized;
			if (d == Vector3.zero) return hits;
			foreach (Collider c in Colliders(mask))
			{
				if (!queriesHitTriggers && c.isTrigger) continue;
				if (c.Cast(o, d, grow, out float t, out Vector3 n) && t <= max)
					hits.Add(new RaycastHit { point = o + d * t - n * grow, normal = n, distance = t, collider = c });
			}
			hits.Sort((x, y) => x.distance.CompareTo(y.distance));
			return hits;
		}
		static bool First(List<RaycastHit> hits, out RaycastHit hit)
		{
			hit = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> First(Cast(origin, direction, 0, maxDistance, layerMask), out hitInfo);
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> Raycast(origin, direction, out RaycastHit h, maxDistance, layerMask);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> Raycast(ray.origin, ray.direction, out RaycastHit h, maxDistance, layerMask);
		/// <summary>
		/// Hits come back sorted by distance here; Unity gives RaycastAll results in no set order.
		/// </summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> Cast(ray.origin, ray.direction, 0, maxDistance, layerMask).ToArray();
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> Cast(origin, direction, 0, maxDistance, layerMask).ToArray();

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
			=> Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
			=> Linecast(start, end, out RaycastHit h, layerMask);

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> First(Cast(origin, direction, radius, maxDistance, layerMask), out hitInfo);
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> SphereCast(ray.origin, radius, ray.direction, out hitInfo, maxDistance, layerMask);
		public static bool SphereCast(Ray ray, float radius, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> SphereCast(ray.origin, radius, ray.direction, out RaycastHit h, maxDistance, layerMask);
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> Cast(origin, direction, radius, maxDistance, layerMask).ToArray();
		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> SphereCastAll(ray.origin, radius, ray.direction, maxDistance, layerMask);

		/// <summary>
		/// Triggers count here whatever queriesHitTriggers holds; Unity leaves them out when that
		/// setting is false.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
			=> Colliders(layerMask).Where(c => c.Distance(position) <= radius).ToArray();
		public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers)
			=> Colliders(layerMask).Any(c => c.Distance(position) <= radius);

		public static void IgnoreCollision(Collider c1, Collider c2, bool ignore = true)
		{
			if (ignore) { ignored.Add((c1, c2)); ignored.Add((c2, c1)); }
			else { ignored.Remove((c1, c2)); ignored.Remove((c2, c1)); }
		}
		public static void IgnoreLayerCollision(int l1, int l2, bool ignore = true)
		{
			if (ignore) { ignoredLayers.Add((l1, l2)); ignoredLayers.Add((l2, l1)); }
			else { ignoredLayers.Remove((l1, l2)); ignoredLayers.Remove((l2, l1)); }
		}
		public static bool GetIgnoreLayerCollision(int l1, int l2) => ignoredLayers.Contains((l1, l2));

		// contact messages for a moving body's colliders: OnTriggerEnter/Exit, OnCollisionEnter/Exit when overlapping starts/ends
		internal static void Contacts(GameObject mover)
		{
			foreach (Collider me in mover.GetComponents<Collider>())
			{
				if (!me.enabled) continue;
				// Overlap is judged by the axis-aligned bounds of both colliders, so a rotated box
				// or a sphere near another shape's corner can touch here without touching in
				// Unity, which tests the shapes themselves.
				Bounds mb = me.bounds;
				var now = new HashSet<Collider>(Colliders(AllLayers).Where(o => o.gameObject != mover && !ignored.Contains((me, o))
					&& !ignoredLayers.Contains((mover.layer, o.gameObject.layer)) && mb.Intersects(o.bounds)));
				// Only enter and exit are sent, with no OnTriggerStay or OnCollisionStay each
				// frame as in Unity.
				foreach (Collider o in now.Where(o => !me.touching.Contains(o)).ToList()) { me.touching.Add(o); o.touching.Add(me); Send(me, o, true); }
				foreach (Collider o in me.touching.Where(o => !now.Contains(o)).ToList()) { me.touching.Remove(o); o.touching.Remove(me); Send(me, o, false); }
			}
		}
		static void Send(Collider me, Collider o, bool enter)
		{
			if (me.isTrigger || o.isTrigger)
			{
				string m = enter ? "OnTriggerEnter" : "OnTriggerExit";
				o.gameObject.SendMessage(m, me, SendMessageOptions.DontRequireReceiver);
				if (me != null && o != null) me.gameObject.SendMessage(m, o, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				string m = enter ? "OnCollisionEnter" : "OnCollisionExit";
				// The Collision carries only the other collider; relativeVelocity stays zero,
				// where Unity sets it from the two bodies' speeds at impact.
				o.gameObject.SendMessage(m, new Collision { collider = me }, SendMessageOptions.DontRequireReceiver);
				if (me != null && o != null) me.gameObject.SendMessage(m, new Collision { collider = o }, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
