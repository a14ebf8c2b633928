// Stands in for the engine's GUI layers: GUITexture and GUIText placed by their transform's
// viewport position, and the immediate-mode GUI calls reacting to the pointer (Fire1).

namespace UnityEngine
{
	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		// screen rect: pixelInset moved by the transform's x, y (viewport 0..1) times the screen size
		public bool HitTest(Vector3 screenPoint)
		{
			Vector3 p = transform.position;
			Rect r = pixelInset;
			r.x += p.x * Screen.width; r.y += p.y * Screen.height;
			return r.Contains(screenPoint);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
		public Vector2 pixelOffset;
	}

	public static class GUI
	{
		public static GUISkin skin;
		// GUI rects are y-down from the top of the screen, the pointer is y-up from the bottom
		static Vector2 Pointer { get { Vector3 m = Input.mousePosition; return new Vector2(m.x, Screen.height - m.y); } }
		static bool Released(Rect r) { return Input.GetButtonUp("Fire1") && r.Contains(Pointer); }
		// drawing only: there is no screen to draw on
		public static void Label(Rect position, string text) { }
		public static void Box(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return Released(position); }
		public static bool Toggle(Rect position, bool value, string text) { return Released(position) ? !value : value; }
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (!Input.GetButton("Fire1") || !position.Contains(Pointer) || position.width <= 0) return value;
			return leftValue + Mathf.Clamp01((Pointer.x - position.x) / position.width) * (rightValue - leftValue);
		}
	}
}
