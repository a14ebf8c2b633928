// Host-side helpers the scene builders share: objects, colliders, cameras, labels and blank placeholder assets.
using System.Collections.Generic;
using UnityEngine;

public static class Kit
{
	static List<GameObject> pending;

	/// <summary>
	/// Starts a scene build: roots made from here on (Obj without parent, MainCam, UIRoot) stay
	/// inactive until End, so every inspector value is set before Awake and OnEnable.
	/// </summary>
	public static void Begin() { pending = new List<GameObject>(); }

	/// <summary>Activates the roots of the build in the order they were made.</summary>
	public static void End()
	{
		List<GameObject> roots = pending;
		pending = null;
		foreach (GameObject go in roots)
			go.SetActive(true);
	}

	static GameObject Root(GameObject go)
	{
		if (pending != null)
		{
			go.SetActive(false);
			pending.Add(go);
		}
		return go;
	}

	public const int UILayer = 8;	// NGUI widgets: seen only by UI cameras
	public const int MapLayer = 16;	// the campaign map's civilisations (CampaignSelecter raycasts 1<<16)

	/// <summary>A new object under parent (on the parent's layer) at a local position.</summary>
	public static GameObject Obj(string name, GameObject parent, Vector3 pos)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.layer = parent.layer;
			go.transform.parent = parent.transform;
		}
		else
			Root(go);
		go.transform.localPosition = pos;
		return go;
	}

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		return Obj(name, parent, new Vector3(x, y, z));
	}

	/// <summary>A new object holding one component.</summary>
	public static T Add<T>(string name, GameObject parent, Vector3 pos) where T : Component
	{
		return Obj(name, parent, pos).AddComponent<T>();
	}

	public static BoxCollider Box(GameObject go, float sx, float sy, float sz = 1)
	{
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.size = new Vector3(sx, sy, sz);
		return b;
	}

	/// <summary>A tappable object: a box of w x h (pixels on a UI root) and the script T.</summary>
	public static T Button<T>(string name, GameObject parent, float x, float y, float w = 120, float h = 40) where T : Component
	{
		GameObject go = Obj(name, parent, x, y);
		Box(go, w, h);
		return go.AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent, float x, float y, string text = "")
	{
		UILabel l = Add<UILabel>(name, parent, new Vector3(x, y, 0));
		l.text = text;
		return l;
	}

	/// <summary>Gives go its slide markers (local positions) and places it at start (out) or end (in).</summary>
	public static TWPositionMarker Marker(GameObject go, Vector3 start, Vector3 end, bool atEnd = false)
	{
		TWPositionMarker m = go.AddComponent<TWPositionMarker>();
		m.start = start;
		m.end = end;
		go.transform.localPosition = atEnd ? end : start;
		return m;
	}

	/// <summary>A perspective camera looking along +z.</summary>
	public static Camera Cam(string name, GameObject parent, Vector3 pos, int mask = -1, float depth = 0)
	{
		Camera c = Add<Camera>(name, parent, pos);
		c.cullingMask = mask;
		c.depth = depth;
		c.fieldOfView = 60;
		return c;
	}

	/// <summary>The scene's main camera (tagged MainCamera), seeing everything but the UI layer.</summary>
	public static Camera MainCam(string name, Vector3 pos)
	{
		GameObject go = Root(new GameObject(name));
		go.tag = "MainCamera";
		go.transform.position = pos;
		Camera c = go.AddComponent<Camera>();
		c.cullingMask = ~(1 << UILayer);
		c.fieldOfView = 60;
		return c;
	}

	/// <summary>
	/// An NGUI root: an orthographic UI camera with UICamera where one world unit is one pixel and
	/// (0,0) is the screen's centre. Its children (made with Obj) are on the UI layer.
	/// </summary>
	public static GameObject UIRoot(string name, GameObject parent = null, float depth = 10)
	{
		GameObject root = Obj(name, parent);
		root.layer = UILayer;
		Camera c = Add<Camera>("Camera", root, new Vector3(0, 0, -100));
		c.orthographic = true;
		c.orthographicSize = Screen.height / 2f;
		c.cullingMask = 1 << UILayer;
		c.depth = depth;
		c.gameObject.AddComponent<UICamera>();
		return root;
	}

	/// <summary>A GUI texture at viewport position (vx, vy) with a pixel inset.</summary>
	public static GUITexture GuiTex(string name, GameObject parent, float vx, float vy, Rect inset)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(vx, vy, 0);
		GUITexture t = go.AddComponent<GUITexture>();
		t.texture = Tex(name);
		t.pixelInset = inset;
		return t;
	}

	public static GUIText GuiText(string name, GameObject parent, float vx, float vy, string text, Font font = null)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(vx, vy, 0);
		GUIText t = go.AddComponent<GUIText>();
		t.text = text;
		t.font = font ?? Font("Font");
		return t;
	}

	public static TextMesh Text3d(string name, GameObject parent, Vector3 pos, string text)
	{
		TextMesh t = Add<TextMesh>(name, parent, pos);
		t.text = text;
		return t;
	}

	/// <summary>An AudioSource with a placeholder clip; loop for music; play: plays on awake.</summary>
	public static AudioSource Audio(GameObject go, string clip, bool loop = false, bool play = false)
	{
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = Clip(clip);
		a.loop = loop;
		a.playOnAwake = play;
		return a;
	}

	/// <summary>A renderer with a placeholder material.</summary>
	public static Renderer Rend(GameObject go, string material)
	{
		MeshRenderer r = go.AddComponent<MeshRenderer>();
		r.material = Mat(material);
		return r;
	}

	// Blank placeholder assets with a name; a material's texture is named after it.
	public static Texture2D Tex(string name) { return new Texture2D(name); }
	public static AudioClip Clip(string name) { return new AudioClip(name); }
	public static Material Mat(string name) { Material m = new Material(name); m.SetTexture("_MainTex", Tex(name)); return m; }
	public static Font Font(string name) { return new Font(name); }

	/// <summary>Path of an object from its root, as the host's commands take it.</summary>
	public static string PathOf(Transform t)
	{
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}
}
