// Plain stand-in for the Unity engine: colliders, rays, overlaps, triggers and a falling rigidbody.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal bool live => enabled && gameObject.activeInHierarchy;
		// The world box that holds the collider.
		internal abstract (Vector3 min, Vector3 max) bounds { get; }
		// Distance along a unit ray to where it enters the collider, or -1; a ray that starts inside misses.
		internal abstract float ray(Vector3 origin, Vector3 direction);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center = Vector3.zero;

		internal override (Vector3 min, Vector3 max) bounds {
			get {
				N.Matrix4x4 m = transform.matrix;
				var corners = new List<N.Vector3>();
				for (int i = 0; i < 8; i++)
					corners.Add(N.Vector3.Transform(new N.Vector3(center.x + size.x * ((i & 1) - 0.5f), center.y + size.y * ((i >> 1 & 1) - 0.5f), center.z + size.z * ((i >> 2 & 1) - 0.5f)), m));
				return (Vector3.of(corners.Aggregate(N.Vector3.Min)), Vector3.of(corners.Aggregate(N.Vector3.Max)));
			}
		}

		internal override float ray(Vector3 origin, Vector3 direction)
		{
			N.Matrix4x4 inv = Transform.inverse(transform.matrix);
			N.Vector3 o = N.Vector3.Transform(origin.n, inv), d = N.Vector3.TransformNormal(direction.n, inv);
			N.Vector3 lo = (center - size / 2).n, hi = (center + size / 2).n;
			float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-9f) {
					if (o[i] <= lo[i] || o[i] >= hi[i])
						return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				leave = Math.Min(leave, Math.Max(t1, t2));
			}
			return enter <= leave && enter >= 0 ? enter : -1;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center = Vector3.zero;

		Vector3 world_center => transform.TransformPoint(center);
		float world_radius {
			get {
				N.Matrix4x4 m = transform.matrix;
				return radius * Math.Max(new N.Vector3(m.M11, m.M12, m.M13).Length(), Math.Max(new N.Vector3(m.M21, m.M22, m.M23).Length(), new N.Vector3(m.M31, m.M32, m.M33).Length()));
			}
		}

		internal override (Vector3 min, Vector3 max) bounds {
			get {
				Vector3 r = Vector3.one * world_radius;
				return (world_center - r, world_center + r);
			}
		}

		internal override float ray(Vector3 origin, Vector3 direction)
		{
			N.Vector3 oc = (origin - world_center).n;
			float b = N.Vector3.Dot(oc, direction.n), c = oc.LengthSquared() - world_radius * world_radius;
			if (c <= 0 || b * b - c < 0)
				return -1;
			float t = -b - (float)Math.Sqrt(b * b - c);
			return t >= 0 ? t : -1;
		}
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> colliders => Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled);

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Raycast(origin, direction, out _, maxDistance, layerMask);

		/// <summary>The nearest collider on the mask's layers that the ray enters within maxDistance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			Vector3 d = direction / direction.magnitude;
			bool found = false;
			foreach (Collider c in colliders.Where(c => (layerMask & 1 << c.gameObject.layer) != 0)) {
				float t = c.ray(origin, d);
				if (t >= 0 && t <= maxDistance && (!found || t < hitInfo.distance)) {
					hitInfo = new RaycastHit { distance = t, collider = c };
					found = true;
				}
			}
			return found;
		}

		/// <summary>The colliders whose bounds come within radius of the position.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return colliders.Where(c => {
				var (lo, hi) = c.bounds;
				Vector3 nearest = new Vector3(Math.Clamp(position.x, lo.x, hi.x), Math.Clamp(position.y, lo.y, hi.y), Math.Clamp(position.z, lo.z, hi.z));
				return Vector3.Distance(nearest, position) <= radius;
			}).ToArray();
		}

		internal static bool overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
			a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void reset() => touching.Clear();

		// One physics step: gravity on the rigidbodies, then the trigger messages.
		internal static void step(float dt)
		{
			foreach (Rigidbody body in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Rigidbody>().ToArray())
				body.fall(dt);

			// Trigger pairs here need no Rigidbody; Unity sends trigger messages only when at
			// least one of the two objects has a Rigidbody.
			var all = colliders.ToArray();
			var now = new HashSet<(Collider, Collider)>();
			// Overlaps are found here by comparing world boxes, so shapes whose boxes meet count
			// as touching; Unity tests the collider shapes themselves.
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && overlap(all[i].bounds, all[j].bounds))
						now.Add((all[i], all[j]));
			foreach (var (a, b) in now)
				send(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var (a, b) in touching.Where(p => !now.Contains(p) && p.Item1.live && p.Item2.live).ToArray())
				send(a, b, "OnTriggerExit");
			touching = now;
		}

		static void send(Collider a, Collider b, string message)
		{
			if (a.live && b.live) {
				a.gameObject.SendMessage(message, b);
				b.gameObject.SendMessage(message, a);
			}
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionY = 4, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		// Falls under gravity and lands on top of the non-trigger colliders below (or sunk in by up to 0.1).
		internal void fall(float dt)
		{
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) {
				velocity.y = 0;
				return;
			}
			if (useGravity)
				velocity.y -= 9.81f * dt;
			var own = gameObject.components.OfType<Collider>().Where(c => c.enabled && !c.isTrigger).ToArray();
			if (own.Length == 0) {
				transform.position += new Vector3(0, velocity.y * dt, 0);
				return;
			}
			var (lo, hi) = own[0].bounds;
			float floor = float.NegativeInfinity;
			foreach (Collider c in Physics.colliders.Where(c => !c.isTrigger && c.gameObject != gameObject)) {
				var (clo, chi) = c.bounds;
				if (clo.x < hi.x && lo.x < chi.x && clo.z < hi.z && lo.z < chi.z && chi.y <= lo.y + 0.1f)
					floor = Math.Max(floor, chi.y);
			}
			// Only the y velocity moves the body here; Unity's Rigidbody also moves by its x and z
			// velocity and resolves collisions in every direction.
			float dy = velocity.y * dt;
			if (dy <= 0 && lo.y + dy <= floor) {
				dy = floor - lo.y;
				velocity.y = 0;
			}
			transform.position += new Vector3(0, dy, 0);
		}
	}
}
