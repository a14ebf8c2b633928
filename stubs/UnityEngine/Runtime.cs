// Stands in for the engine's runtime services: Time, Input, Screen, Application, PlayerPrefs, Debug,
// Resources, SystemInfo, their enums and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	// The pointer is the mouse and "Fire1" its button; the host moves and presses it.
	public static class Input {
		internal static bool down, up, held;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && down;
		public static bool GetButtonUp(string buttonName) => buttonName == "Fire1" && up;
		public static bool GetButton(string buttonName) => buttonName == "Fire1" && held;
	}

	public static class Screen {
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
	}

	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, IPhonePlayer, Android, BB10Player }
	public enum SystemLanguage { English, Spanish, French, German, Italian, Portuguese, Unknown }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.WindowsPlayer;
		/// <summary>
		/// This value is fixed in this stub, while Unity reports the device's own language.
		/// </summary>
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		// Both load at the end of the current frame.
		public static void LoadLevel(string name) => EngineHost.pendingLoad = name;
		public static void LoadLevel(int index) => LoadLevel(EngineHost.SceneName(index));
		/// <summary>
		/// The async load does the same end-of-frame load as LoadLevel and returns nothing, unlike
		/// Unity, which loads over several frames and returns an AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync(string name) => LoadLevel(name);
		public static void LoadLevelAsync(int index) => LoadLevel(index);
		public static void OpenURL(string url) { EngineHost.Record("open URL " + url); }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T>(string key, T def) => prefs.TryGetValue(key, out var v) && v is T t ? t : def;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteKey(string key) => prefs.Remove(key);
		/// <summary>
		/// Prefs live only in memory in this stub and are lost when the process ends, while Unity's
		/// Save writes them to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Resources {
		// Nothing is cached here, so there is nothing to unload.
		public static void UnloadUnusedAssets() { }
	}

	public static class SystemInfo {
		public static string operatingSystem { get; internal set; } = System.Runtime.InteropServices.RuntimeInformation.OSDescription;
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
