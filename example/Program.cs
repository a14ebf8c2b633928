// The console host: loads Cover, then reads commands (tap, drag, wait, send, platform, look, quit) and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Path-to-value snapshot from the last Print. The next Print compares against it, so only new
	/// or changed entries and vanished paths are printed, and then it replaces this snapshot
	/// wholesale.
	/// </summary>
	static Dictionary<string, string> shown = new Dictionary<string, string>();
	static string scene = "";
	/// <summary>
	/// Last printed fade alpha, kept as a two-decimal string, so a change smaller than half a
	/// hundredth prints nothing.
	/// </summary>
	static string fade = "0.00";
	/// <summary>
	/// Last reported time scale; it starts at 1, so only a departure from normal speed is printed.
	/// </summary>
	static float timeScale = 1;

	public static void Main()
	{
		Scenes.RegisterAll();
		EngineHost.LoadScene("Cover");
		// Printing before and after one Step shows both the freshly loaded scene and what its
		// first frame changed.
		Print(false);
		EngineHost.Step();
		Print(false);
		string line;
		// Reads until end of input; blank lines and lines starting with # are skipped without
		// echo, so command scripts can carry remarks.
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			try
			{
				if (!Do(line))
					break;
			}
			catch (Exception e)
			{
				// Scripts reached through reflection throw wrapped in a TargetInvocationException,
				// so the inner exception's message is the one printed; the loop then goes on with
				// the next command.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	/// <summary>Runs one command and prints what changed; false on quit.</summary>
	public static bool Do(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// rest keeps everything after the command word with its inner spaces, because object paths
		// may contain spaces: "tap Menu/Play Button" gives "Menu/Play Button".
		string rest = w.Length > 1 ? line.Substring(line.IndexOf(' ') + 1).Trim() : "";
		switch (w[0])
		{
		case "quit":
			return false;
		case "wait":
			EngineHost.Run(Num(w[1]));
			break;
		case "tap":
			// Two numeric words are a screen point, no words means the screen centre, and anything
			// else is an object path; "tap 100 50" presses at (100, 50).
			Press(w.Length == 3 && IsNum(w[1]) && IsNum(w[2]) ? new Vector3(Num(w[1]), Num(w[2]), 0) : w.Length == 1 ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0) : PointOf(Object(rest)), Vector3.zero);
			break;
		case "drag":
			// The last two words are the offset and the words between are the path: "drag Map/Unit
			// 1 40 0" drags "Map/Unit 1" by (40, 0).
			Press(PointOf(Object(string.Join(" ", w, 1, w.Length - 3))), new Vector3(Num(w[w.Length - 2]), Num(w[w.Length - 1]), 0));
			break;
		case "send":
			Send(w);
			break;
		case "platform":
			// Enum.Parse is case-sensitive and throws on an unknown name, which the main loop
			// reports as an error; any further words are joined into the OS string.
			EngineHost.Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), w[1]);
			if (w.Length > 2)
				EngineHost.OperatingSystem = string.Join(" ", w, 2, w.Length - 2);
			// Returns before Print because changing the platform runs no frame, so nothing on
			// screen can have changed.
			return true;
		case "look":
			Print(true);
			return true;
		default:
			Console.WriteLine("commands: tap PATH | tap X Y | drag PATH DX DY | wait SECONDS | send PATH METHOD [DATA] | platform NAME [OS] | look | quit");
			return true;
		}
		// Only wait, tap, drag and send reach here; they ran frames, so their effects are printed
		// as changes.
		Print(false);
		return true;
	}

	/// <summary>
	/// Invariant culture keeps "0.5" parsing as one half whatever the machine's locale.
	/// </summary>
	static bool IsNum(string s) { float f; return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f); }
	static float Num(string s) { return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture); }

	static GameObject Object(string path)
	{
		GameObject go = EngineHost.Find(path);
		if (go == null)
			throw new Exception("no object " + path);
		return go;
	}

	/// <summary>The pointer goes to at, Fire1 goes down for a frame (moving by move over 5 frames), then up.</summary>
	static void Press(Vector3 at, Vector3 move)
	{
		EngineHost.MovePointer(at);
		EngineHost.PressPointer();
		EngineHost.Step();
		// With a non-zero move the held pointer walks in fifths, one frame each: move (40, 0) puts
		// it at +8, +16, +24, +32 and +40. A plain tap skips the loop.
		for (int i = 1; move != Vector3.zero && i <= 5; i++)
		{
			EngineHost.MovePointer(at + move * (i / 5f));
			EngineHost.Step();
		}
		EngineHost.ReleasePointer();
		EngineHost.Step();
		EngineHost.Step();
	}

	/// <summary>Where an object is on screen: GUI elements by their viewport place, others through the camera that shows them.</summary>
	public static Vector3 PointOf(GameObject go)
	{
		Vector3 p = go.transform.position;
		GUITexture gt = go.GetComponent<GUITexture>();
		if (gt != null)
		{
			// GUI textures sit at a viewport position (0..1) plus a pixel inset, and the press
			// goes to the inset's centre: x 0.5 on an 800-wide screen with inset x -50, width 100
			// gives 400 - 50 + 50 = 400.
			Rect r = gt.pixelInset;
			return new Vector3(p.x * Screen.width + r.x + r.width / 2, p.y * Screen.height + r.y + r.height / 2, 0);
		}
		if (go.GetComponent<GUIText>() != null)
			return new Vector3(p.x * Screen.width, p.y * Screen.height, 0);
		Collider c = go.GetComponent<Collider>();
		Camera cam = CameraOf(go, Cameras());
		// With no camera showing the object's layer, the press falls back to the screen centre.
		if (cam == null)
			return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		// A collider's bounds centre is used when there is one, so the press aims at the
		// collider's middle rather than the transform's pivot.
		Vector3 s = cam.WorldToScreenPoint(c != null ? c.bounds.center : p);
		return new Vector3(s.x, s.y, 0);
	}

	static List<Camera> Cameras()
	{
		List<Camera> l = new List<Camera>();
		// Inactive branches are searched too (true), then only enabled cameras on active objects
		// are kept.
		foreach (GameObject root in EngineHost.Roots())
			foreach (Camera k in root.GetComponentsInChildren<Camera>(true))
				if (k.enabled && k.gameObject.activeInHierarchy)
					l.Add(k);
		return l;
	}

	/// <summary>The deepest enabled camera that renders the object's layer.</summary>
	static Camera CameraOf(GameObject go, List<Camera> cams)
	{
		Camera cam = null;
		foreach (Camera k in cams)
			if ((k.cullingMask & (1 << go.layer)) != 0 && (cam == null || k.depth > cam.depth))
				cam = k;
		return cam;
	}

	/// <summary>Whether a scene object is on screen (GUI elements always are).</summary>
	static bool OnScreen(GameObject go, List<Camera> cams)
	{
		if (go.GetComponent<GUIElement>() != null)
			return true;
		Camera cam = CameraOf(go, cams);
		if (cam == null)
			return false;
		Vector3 s = cam.WorldToScreenPoint(go.transform.position);
		// z > 0 means the point is in front of the camera, and the screen edges count as on
		// screen. Only the transform position is tested, so an object whose pivot is off screen is
		// left out.
		return s.z > 0 && s.x >= 0 && s.y >= 0 && s.x <= Screen.width && s.y <= Screen.height;
	}

	/// <summary>
	/// A message as the network plug-in delivers it: SendMessage to the object, or a static method
	/// of one of its scripts (MPGUIManager.Connected...).
	/// </summary>
	static void Send(string[] w)
	{
		// Finds the longest leading run of words that names an object, always leaving at least the
		// method word after it. For "send Net Manager Connected x", k tries 3 ("Net Manager
		// Connected"), then 2.
		int k = w.Length - 2;
		GameObject go = null;
		for (; k >= 1 && go == null; k--)
			go = EngineHost.Find(string.Join(" ", w, 1, k));
		if (go == null)
			throw new Exception("no object");
		// The loop's k-- runs once more after the match, so k++ restores the matched word count.
		// method is the word right after the path, and data is the rest, or null.
		k++;
		string method = w[k + 1];
		string data = k + 2 < w.Length ? string.Join(" ", w, k + 2, w.Length - k - 2) : null;
		foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
		{
			// A static method on any script of the object comes before SendMessage. It is called
			// with no target, taking data as its one argument when it declares parameters (data
			// may be null), and only the first script that has it is used.
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				m.Invoke(null, m.GetParameters().Length == 0 ? null : new object[] { data });
				EngineHost.Step();
				return;
			}
		}
		// Otherwise the message goes to the object's scripts; the one-argument form is used only
		// when data was given.
		if (data == null)
			go.SendMessage(method);
		else
			go.SendMessage(method, data);
		EngineHost.Step();
	}

	/// <summary>What a player sees: shown texts and panels (only the changes unless all), records, fade, pause.</summary>
	public static void Print(bool all)
	{
		// On a scene change the new scene's scripts are started first. Then the snapshot is
		// emptied, so everything in the new scene prints as new and nothing of the old one prints
		// as gone.
		if (Application.loadedLevelName != scene)
		{
			EngineHost.StartScripts();
			scene = Application.loadedLevelName;
			shown.Clear();
			Console.WriteLine("scene: " + scene);
		}
		Dictionary<string, string> now = new Dictionary<string, string>();
		List<Camera> cams = Cameras();
		foreach (GameObject root in EngineHost.Roots())
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
			{
				GameObject go = t.gameObject;
				if (!go.activeInHierarchy || !OnScreen(go, cams))
					continue;
				// Reports are filed under the nearest ancestor-or-self that has a collider, so a
				// label inside a clickable object appears under a path tap can use; with no such
				// ancestor, they go under the object's own path.
				Transform owner = t;
				while (owner.parent != null && owner.GetComponent<Collider>() == null)
					owner = owner.parent;
				string path = Kit.PathOf(owner.GetComponent<Collider>() != null ? owner : t), name = go.name.ToLower();
				UILabel l = go.GetComponent<UILabel>();
				TextMesh tm = go.GetComponent<TextMesh>();
				GUIText gt = go.GetComponent<GUIText>();
				GUITexture tex = go.GetComponent<GUITexture>();
				// Several entries for one path are merged by Put in this order: label, text mesh
				// (with the tag of a Foundation on the owner), GUI text, checkbox, slider, main
				// texture, GUI texture, then the panel marker.
				if (l != null && l.enabled && l.text != "") Put(now, path, "\"" + l.text + "\"");
				Foundation building = owner.GetComponent<Foundation>();
				if (tm != null && tm.text != "") Put(now, path, "\"" + tm.text + "\"" + (building != null ? " " + building.tag : ""));
				if (gt != null && gt.enabled && gt.text != "") Put(now, path, "\"" + gt.text + "\"");
				UICheckbox box = go.GetComponent<UICheckbox>();
				UISlider slider = go.GetComponent<UISlider>();
				if (box != null) Put(now, path, box.isChecked ? "[x]" : "[ ]");
				if (slider != null) Put(now, path, "slider " + slider.sliderValue.ToString("0.00", CultureInfo.InvariantCulture));
				Renderer rend = go.GetComponent<Renderer>();
				Texture main = rend != null && rend.enabled && rend.sharedMaterial != null ? rend.sharedMaterial.GetTexture("_MainTex") : null;
				if (main != null) Put(now, path, "[" + main.name + "]");
				if (tex != null && tex.enabled) Put(now, path, "[" + (tex.texture != null ? tex.texture.name : "") + "]");
				// Objects named like panels, menus or popups that have children are marked
				// "(shown)"; Put lets any real value for the same path replace that marker.
				if (t.childCount > 0 && (name.Contains("panel") || name.Contains("menu") || name.Contains("popup"))) Put(now, path, "(shown)");
			}
		foreach (var e in now)
		{
			string old;
			if (all || !shown.TryGetValue(e.Key, out old) || old != e.Value)
				Console.WriteLine("  " + e.Key + " " + e.Value);
		}
		// These are paths present before but not now. A gone path whose ancestor is also gone is
		// not printed, so hiding "Menu" together with "Menu/Play" prints only "Menu (gone)".
		List<string> gone = shown.Keys.Where(k => !now.ContainsKey(k)).ToList();
		foreach (string k in gone)
			if (!gone.Any(g => k.StartsWith(g + "/")))
				Console.WriteLine("  " + k + " (gone)");
		shown = now;
		// Records gathered by the engine host, such as the "sound" lines from audio sources, are
		// printed after a star.
		foreach (string r in EngineHost.TakeRecords())
			Console.WriteLine("* " + r);
		string f = iTween.cameraFadeAlpha.ToString("0.00", CultureInfo.InvariantCulture);
		if (f != fade)
			Console.WriteLine("fade: " + (fade = f));
		if (Time.timeScale != timeScale)
			Console.WriteLine("time scale: " + (timeScale = Time.timeScale));
	}

	// Objects of one path showing the same (units on their way) print once with their number: "[Soldier] x3".
	static void Put(Dictionary<string, string> d, string path, string value)
	{
		// n starts at 1, so a second identical value gives "x2"; int.TryParse overwrites n when
		// the old value already carries a count, so "[Soldier] x2" plus "[Soldier]" becomes
		// "[Soldier] x3". A different value is appended after a space.
		string old;
		int n = 1;
		if (!d.TryGetValue(path, out old) || old == "(shown)")
			d[path] = value;
		else if (old == value || old.StartsWith(value + " x") && int.TryParse(old.Substring(value.Length + 2), out n))
			d[path] = value + " x" + (n + 1);
		else
			d[path] = old + " " + value;
	}
}
