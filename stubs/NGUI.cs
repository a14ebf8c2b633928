// Stands in for the NGUI asset-store UI plug-in: the widgets the scripts use and UICamera, which turns
// pointer presses into OnPress/OnClick/OnDrag messages on the colliders under the pointer.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled }
	public string spriteName = "";
	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UICheckbox : MonoBehaviour
{
	public Transform radioButtonRoot;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool mChecked;

	public bool isChecked { get { return mChecked; } set { Set(value); } }

	// A tap toggles a plain box and checks a radio one (a checked radio box stays checked).
	void OnClick() { isChecked = radioButtonRoot != null || !mChecked; }

	// In a radio group, checking one unchecks the others silently: only the newly checked one
	// reports the change, so a group sends one message per choice.
	void Set(bool state)
	{
		if (mChecked == state) return;
		mChecked = state;
		if (radioButtonRoot != null)
		{
			if (!state) return;
			foreach (UICheckbox c in radioButtonRoot.gameObject.GetComponentsInChildren<UICheckbox>(true))
				if (c != this && c.radioButtonRoot == radioButtonRoot) c.mChecked = false;
		}
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
	}
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float sliderValue { get { return mValue; } set { mValue = value < 0f ? 0f : value > 1f ? 1f : value; } }

	// Pressing or dragging sets the value from the pointer's x along the slider's collider.
	void OnPress(bool down) { if (down) FromPointer(); }
	void OnDrag() { FromPointer(); }

	void FromPointer()
	{
		Camera cam = UICamera.currentCamera;
		Collider col = collider;
		if (cam == null || col == null) return;
		Bounds bb = col.bounds;
		Vector3 c = bb.center;
		float a = cam.WorldToScreenPoint(new Vector3(bb.min.x, c.y, c.z)).x, b = cam.WorldToScreenPoint(new Vector3(bb.max.x, c.y, c.z)).x;
		if (a != b) sliderValue = (Input.mousePosition.x - a) / (b - a);
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName = "";

	// On a tap sends functionName to target (this object when none).
	void OnClick()
	{
		GameObject t = target != null ? target : gameObject;
		if (functionName != "") t.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UICamera : MonoBehaviour
{
	public static GameObject fallThrough;
	public static RaycastHit lastHit;
	public static Camera currentCamera;
	public bool useMouse = true;	// the pointer is handled as touch either way

	static readonly List<UICamera> live = new List<UICamera>();
	static GameObject pressed;
	static Vector3 lastPos;

	void OnEnable() { live.Add(this); }
	void OnDisable() { live.Remove(this); }

	// The first live UICamera handles the pointer for all of them, once a frame.
	void Update()
	{
		live.RemoveAll(c => c == null);
		if (live[0] != this) return;
		Vector3 pos = Input.mousePosition;
		if (Input.GetButtonDown("Fire1"))
		{
			pressed = Hit(pos);
			lastPos = pos;
			Send(pressed, "OnPress", true);
		}
		else if (Input.GetButton("Fire1") && pos != lastPos)
		{
			Send(pressed, "OnDrag", new Vector2(pos.x - lastPos.x, pos.y - lastPos.y));
			lastPos = pos;
		}
		if (Input.GetButtonUp("Fire1"))
		{
			GameObject down = pressed, up = Hit(pos);
			pressed = null;
			Send(down, "OnPress", false);
			if (down != null && up == down) Send(down, "OnClick", null);
		}
	}

	// The object under the pointer for the deepest camera whose ray hits one, else fallThrough.
	static GameObject Hit(Vector3 pos)
	{
		foreach (UICamera u in live.Where(c => c.camera != null).OrderByDescending(c => c.camera.depth).ToList())
		{
			Camera cam = u.camera;
			Rect r = cam.rect;
			float x = pos.x / Screen.width, y = pos.y / Screen.height;
			if (!cam.enabled || x < r.x || y < r.y || x > r.x + r.width || y > r.y + r.height) continue;
			RaycastHit hit;
			if (Physics.Raycast(cam.ScreenPointToRay(pos), out hit, Mathf.Infinity, cam.cullingMask))
			{
				lastHit = hit;
				currentCamera = cam;
				return hit.collider.gameObject;
			}
		}
		lastHit = new RaycastHit();
		currentCamera = null;
		return fallThrough;
	}

	static void Send(GameObject go, string message, object arg)
	{
		if (go == null) return;
		if (arg == null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}
}

public class Localization
{
	static Localization mInstance;
	public static Localization instance { get { return mInstance ?? (mInstance = new Localization()); } }

	// The loaded texts by key; the host fills them.
	public Dictionary<string, string> texts = new Dictionary<string, string>();

	public string Get(string key)
	{
		string value;
		return key != null && texts.TryGetValue(key, out value) ? value : key;
	}
}
