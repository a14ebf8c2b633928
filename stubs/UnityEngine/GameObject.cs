// Stands in for UnityEngine.GameObject: components, tag, layer, the own active flag, messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public sealed class GameObject : Object {
		/// <summary>
		/// Any string is accepted here; Unity throws when a tag that is not defined in the project
		/// is set.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		internal bool self = true, assetRoot, keep;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { go = this };
			components.Add(transform);
			EngineHost.all.Add(this);
		}

		public bool active { get => self; set => SetActive(value); }
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.p is null || transform.p.go.activeInHierarchy);
		public void SetActive(bool value) { if (self == value) return; self = value; Refresh(); }
		public void SetActiveRecursively(bool state) { SetAll(state); Refresh(); }
		void SetAll(bool state) { self = state; foreach (var c in transform.children) c.go.SetAll(state); }

		internal bool IsAsset => transform.root.go.assetRoot;

		// Brings every behaviour here and below up to date with its object's activation.
		internal void Refresh() {
			foreach (var c in components.ToArray()) if (c is Behaviour b) b.Refresh();
			foreach (var t in transform.children.ToArray()) t.go.Refresh();
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) is null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this; components.Add(c);
			if (c is MonoBehaviour) Defaults(c, new HashSet<Type>());
			if (c is Behaviour b) b.Refresh();
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => Below(false).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Below(includeInactive).SelectMany(g => g.components).OfType<T>().ToArray();
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) =>
			Below(includeInactive).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		IEnumerable<GameObject> Below(bool inactive) {
			if (!inactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (var t in transform.children.ToArray()) foreach (var g in t.go.Below(inactive)) yield return g;
		}

		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Collider collider => GetComponent<Collider>();

		public void SendMessage(string methodName) => Send(methodName, null, false, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => Send(methodName, value, true, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => Send(methodName, null, false, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => Send(methodName, value, true, options);

		// The engine calls the method on every script of an active object (enabled or not); a receiver
		// without a parameter is called when a value is passed.
		void Send(string method, object value, bool hasValue, SendMessageOptions options) {
			bool found = false;
			if (!destroyed && !IsAsset && activeInHierarchy)
				foreach (var c in components.ToArray()) {
					var m = EngineHost.Method(c.GetType(), method, hasValue);
					if (m is null || c.destroyed) continue;
					found = true;
					EngineHost.Invoke(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
				}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		// Every live scene object (not destroyed, not an asset), active or not.
		internal static IEnumerable<GameObject> SceneObjects() => EngineHost.all.Where(g => !g.destroyed && !g.IsAsset).ToArray();
	}
}
