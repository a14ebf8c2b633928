// Stands in for the engine's Camera: perspective or orthographic projection over its viewport rect,
// looking along its transform's forward (+z local); WorldToScreenPoint and ScreenPointToRay agree.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5, depth;
		public bool orthographic;
		public int cullingMask = -1;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
		public Rect rect = new Rect(0, 0, 1, 1);
		float? fixedAspect;

		// the enabled camera tagged MainCamera on an active object
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.SceneObjects())
				{
					if (!go.activeInHierarchy || go.tag != "MainCamera") continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float aspect
		{
			get { Rect p = pixelRect; return fixedAspect ?? (p.height > 0 ? p.width / p.height : 1); }
			set { fixedAspect = value; }
		}

		// half extents of the view at distance 1 (perspective) or of the view box (orthographic)
		Vector2 HalfView()
		{
			float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector2(h * aspect, h);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector2 h = HalfView();
			float div = orthographic || l.z == 0 ? 1 : l.z;
			Rect px = pixelRect;
			return new Vector3(px.x + (l.x / div / h.x + 1) / 2 * px.width, px.y + (l.y / div / h.y + 1) / 2 * px.height, l.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			Rect px = pixelRect;
			Vector2 h = HalfView();
			float nx = ((s.x - px.x) / px.width * 2 - 1) * h.x, ny = ((s.y - px.y) / px.height * 2 - 1) * h.y;
			Quaternion r = transform.rotation;
			if (orthographic) return new Ray(transform.position + r * new Vector3(nx, ny, nearClipPlane), r * Vector3.forward);
			Vector3 d = r * new Vector3(nx, ny, 1);
			return new Ray(transform.position + d * nearClipPlane, d);
		}
	}
}
