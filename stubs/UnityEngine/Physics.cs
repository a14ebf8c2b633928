// Stands in for the engine's physics: box and sphere colliders as world boxes, raycasts against
// them and enter messages when two colliders start to overlap.
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public abstract Bounds bounds { get; }
		internal bool Live { get { return this && enabled && gameObject.activeInHierarchy; } }
		// a local box placed with the transform's position, rotation and lossy scale (axis-aligned)
		protected Bounds World(Vector3 center, Vector3 size)
		{
			Vector3 s = transform.lossyScale;
			Vector3 abs = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			return new Bounds(transform.position + transform.rotation * Vector3.Scale(center, s), Vector3.Scale(size, abs));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds { get { return World(center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		/// <summary>
		/// The sphere is treated as its axis-aligned bounding cube, so rays and overlaps near its
		/// corners hit here where Unity's real sphere would miss.
		/// </summary>
		public override Bounds bounds { get { return World(center, Vector3.one * radius * 2); } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> LiveColliders()
		{
			var list = new List<Collider>();
			foreach (GameObject go in GameObject.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Collider c in go.GetComponents<Collider>())
						if (c.Live) list.Add(c);
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hit = new RaycastHit();
			float best = distance;
			foreach (Collider c in LiveColliders())
			{
				float d;
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.bounds.IntersectRay(ray, out d) || d > best) continue;
				if (hit.collider != null && d == best) continue;
				best = d;
				hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			}
			return hit.collider != null;
		}

		public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, distance, layerMask);
		}

		// once a frame: pairs that overlap now and did not last frame get OnTriggerEnter or OnCollisionEnter
		internal static void StepContacts()
		{
			List<Collider> all = LiveColliders();
			var now = new HashSet<(Collider, Collider)>();
			var fresh = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)) && !touching.Contains((b, a))) fresh.Add((a, b));
				}
			touching = now;
			foreach (var (a, b) in fresh)
			{
				if (a.isTrigger || b.isTrigger)
				{
					a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					if (b) b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
					if (b) b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
