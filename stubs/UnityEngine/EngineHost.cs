// NOT the engine's API: the host side of the engine stand-in. The host registers scene builders,
// makes prefabs, runs frames, moves and presses the pointer and reads what a player would notice.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class EngineHost {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
		internal static string pendingLoad;
		internal static int hold; // > 0 while a scene builds or a copy is made: no messages yet
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<string> records = new List<string>();
		static readonly Queue<bool> pointer = new Queue<bool>();

		public static readonly List<string> SceneList = new List<string>();
		public static float FrameTime = 1f / 30;
		// Exceptions thrown by scripts: logged and skipped, as the engine does; tests can check it.
		public static readonly List<string> Errors = new List<string>();

		public static void RegisterScene(string name, Action build) {
			builders[name] = build;
			if (!SceneList.Contains(name)) SceneList.Add(name);
		}
		internal static string SceneName(int index) => index >= 0 && index < SceneList.Count ? SceneList[index] : "#" + index;

		public static void SetScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }
		public static RuntimePlatform Platform { get => Application.platform; set => Application.platform = value; }
		public static string OperatingSystem { get => SystemInfo.operatingSystem; set => SystemInfo.operatingSystem = value; }

		public static void Record(string line) => records.Add(line);
		public static List<string> TakeRecords() { var r = records.ToList(); records.Clear(); return r; }

		public static void MovePointer(Vector3 screenPos) => Input.mousePosition = screenPos;
		public static void PressPointer() => pointer.Enqueue(true);
		public static void ReleasePointer() => pointer.Enqueue(false);

		// An asset: outside the scene, no messages; Instantiate makes live copies.
		public static GameObject MakePrefab(string name) => new GameObject(name) { assetRoot = true };

		public static IEnumerable<GameObject> Roots() => GameObject.SceneObjects().Where(g => g.transform.p is null);
		public static GameObject Find(string path) {
			var parts = path.Split(new[] { '/' }, 2);
			var r = Roots().FirstOrDefault(g => g.name == parts[0]);
			return r is null || parts.Length == 1 ? r : r.transform.Find(parts[1])?.go;
		}

		public static void Reset() {
			foreach (var g in all.ToArray()) if (g.transform.p is null) Object.DestroyNow(g);
			all.Clear(); pendingDestroy.Clear(); pendingLoad = null; hold = 0;
			Coroutine.running.Clear(); Invocation.all.Clear();
			PlayerPrefs.prefs.Clear(); records.Clear(); Errors.Clear(); pointer.Clear();
			Time.time = Time.deltaTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = 0; Time.frameCount = 0; Time.timeScale = 1;
			Input.down = Input.up = Input.held = false; Input.mousePosition = new Vector3(0, 0, 0);
			Application.loadedLevelName = ""; Application.loadedLevel = -1;
			SetScreenSize(1024, 768); Platform = RuntimePlatform.WindowsPlayer;
			OperatingSystem = System.Runtime.InteropServices.RuntimeInformation.OSDescription;
		}

		public static void LoadScene(string name) => Load(name);
		static void Load(string name) {
			if (!builders.TryGetValue(name, out var build)) { Debug.LogError("Level '" + name + "' couldn't be loaded: no such scene."); return; }
			foreach (var g in Roots().ToArray()) if (!g.keep) Object.DestroyNow(g);
			hold++;
			try { build(); } catch (Exception e) { Fail(e); } finally { hold--; }
			Application.loadedLevelName = name; Application.loadedLevel = SceneList.IndexOf(name);
			if (hold == 0) foreach (var g in Roots().ToArray()) g.Refresh();
		}

		public static void Run(float seconds) { for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Step(); }

		// One frame: time, input, Start, Update, invokes and coroutines, LateUpdate, OnGUI, contacts,
		// then the destroys and the level load due at the end of the frame.
		public static void Step() {
			Time.frameCount++;
			Time.unscaledDeltaTime = FrameTime; Time.realtimeSinceStartup += FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale; Time.time += Time.deltaTime;
			Input.down = Input.up = false;
			if (pointer.Count > 0 && pointer.Peek() != Input.held) { Input.held = pointer.Dequeue(); if (Input.held) Input.down = true; else Input.up = true; }
			else if (pointer.Count > 0) pointer.Dequeue();
			StartScripts();
			foreach (var b in Behaviours()) if (b.isLive && b.hasStarted) b.Call("Update");
			Invocation.RunAll();
			Coroutine.RunAll();
			foreach (var b in Behaviours()) if (b.isLive && b.hasStarted) b.Call("LateUpdate");
			foreach (var b in Behaviours()) if (b.isLive && b.hasStarted) b.Call("OnGUI");
			Physics.StepContacts();
			var due = pendingDestroy.Where(d => d.at <= Time.time).ToList();
			pendingDestroy.RemoveAll(d => d.at <= Time.time);
			foreach (var d in due) Object.DestroyNow(d.obj);
			if (pendingLoad != null) { var n = pendingLoad; pendingLoad = null; Load(n); }
		}

		// The Start of every live script that has not started, as a frame runs them first; the host also calls it
		// before printing a newly loaded scene, which the engine draws only after those Starts.
		public static void StartScripts() { foreach (var b in Behaviours()) if (b.isLive && !b.hasStarted) { b.hasStarted = true; b.Call("Start"); } }

		static List<Behaviour> Behaviours() => GameObject.SceneObjects().SelectMany(g => g.components.OfType<Behaviour>()).ToList();

		// Messages: a method of that name declared anywhere in the script's class chain, public or not, static too;
		// withArg prefers one taking a parameter, else takes one without.
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static MethodInfo Method(Type type, string name, bool withArg) {
			if (methods.TryGetValue((type, name, withArg), out var m)) return m;
			MethodInfo none = null, one = null;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && !mi.IsGenericMethodDefinition) {
						var n = mi.GetParameters().Length;
						if (n == 0 && none is null) none = mi; else if (n == 1 && one is null) one = mi;
					}
			return methods[(type, name, withArg)] = withArg ? one ?? none : none;
		}
		internal static object Invoke(object target, MethodInfo m, object[] args) {
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Fail(e.InnerException); }
			catch (ArgumentException e) { Fail(e); }
			return null;
		}
		internal static void Fail(Exception e) {
			var line = e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim();
			Errors.Add(line);
			Console.WriteLine("Exception: " + line);
		}
	}
}
