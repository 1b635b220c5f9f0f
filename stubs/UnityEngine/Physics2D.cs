// Stand-in for the Unity engine: 2D colliders, trigger messages, raycasts and falling bodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		// The unscaled half size of the shape, around its object's position.
		internal virtual Vector2 halfSize { get { return new Vector2(0.5f, 0.5f); } }

		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				Vector3 size = new Vector3(Math.Abs(halfSize.x * scale.x) * 2, Math.Abs(halfSize.y * scale.y) * 2, 0);
				return new Bounds(transform.position, size);
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 halfSize { get { return size * 0.5f; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Vector2 halfSize { get { return new Vector2(radius, radius); } }
	}

	// Taken as its bounding box.
	public class PolygonCollider2D : Collider2D
	{
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1;
		public bool isKinematic;
		public Vector2 velocity;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();

		static List<Collider2D> Colliders()
		{
			return World.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
		}

		// The nearest enabled collider on a layer in the mask that the ray meets, a collider
		// around the origin included.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			Vector2 d = direction.normalized;
			foreach (Collider2D c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				float enter = 0, exit = distance;
				if (Slab(origin.x, d.x, b.min.x, b.max.x, ref enter, ref exit) && Slab(origin.y, d.y, b.min.y, b.max.y, ref enter, ref exit) && enter < nearest)
				{
					nearest = enter;
					hit.collider = c;
				}
			}
			return hit;
		}

		static bool Slab(float origin, float d, float min, float max, ref float enter, ref float exit)
		{
			if (Math.Abs(d) < 1e-8f) return origin >= min && origin <= max;
			float t1 = (min - origin) / d, t2 = (max - origin) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Bounds p = a.bounds, q = b.bounds;
			CircleCollider2D ca = a as CircleCollider2D, cb = b as CircleCollider2D;
			if (ca == null && cb != null) return Overlap(b, a);
			if (ca != null)
			{
				Vector2 c = p.center;
				if (cb != null) return Vector2.Distance(c, q.center) <= p.extents.x + q.extents.x;
				// The point of the box nearest the circle's centre.
				Vector2 near = new Vector2(Mathf.Clamp(c.x, q.min.x, q.max.x), Mathf.Clamp(c.y, q.min.y, q.max.y));
				return Vector2.Distance(c, near) <= p.extents.x;
			}
			return p.min.x <= q.max.x && q.min.x <= p.max.x && p.min.y <= q.max.y && q.min.y <= p.max.y;
		}

		// OnTriggerEnter2D on the first frame two colliders overlap, one of them a trigger, and
		// OnTriggerStay2D on each frame after; both objects hear of the other's collider.
		internal static void SendTriggers()
		{
			List<Collider2D> all = Colliders();
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			var messages = new List<Tuple<Collider2D, Collider2D, string>>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !Overlap(a, b)) continue;
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					messages.Add(Tuple.Create(a, b, contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D"));
				}
			}
			contacts = now;
			foreach (Tuple<Collider2D, Collider2D, string> m in messages)
			{
				if (m.Item1.gameObject.activeInHierarchy) World.SendToScripts(m.Item1.gameObject, m.Item3, m.Item2);
				if (m.Item2.gameObject.activeInHierarchy) World.SendToScripts(m.Item2.gameObject, m.Item3, m.Item1);
			}
		}

		internal static void Clear() { contacts.Clear(); }

		// A body moves by its velocity; one that is not kinematic falls with gravity 9.81 times its
		// gravityScale.
		internal static void Fall(float deltaTime)
		{
			foreach (Rigidbody2D body in World.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody2D>()).ToList())
			{
				if (!body.isKinematic) body.velocity = body.velocity + new Vector2(0, -9.81f * body.gravityScale * deltaTime);
				body.transform.position = body.transform.position + (Vector3)(body.velocity * deltaTime);
			}
		}
	}
}
