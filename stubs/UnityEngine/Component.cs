// Stands in for UnityEngine.Component and Behaviour: the parts attached to a GameObject and the
// activation messages (Awake, OnEnable, OnDisable) of behaviours.
using System;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }
		public bool active { get => go.active; set => go.active = value; }

		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => go.GetComponentsInChildren(type, includeInactive);

		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);

		public Renderer renderer => go.renderer;
		public AudioSource audio => go.audio;
		public Animation animation => go.animation;
		public Camera camera => go.camera;
		public GUIText guiText => go.guiText;
		public GUITexture guiTexture => go.guiTexture;
		public Collider collider => go.collider;
	}

	public class Behaviour : Component {
		internal bool isOn = true, hasAwoken, hasStarted, isLive;
		public bool enabled { get => isOn; set { if (isOn == value) return; isOn = value; Refresh(); } }

		// Awake once the object is first active; OnEnable/OnDisable when it goes live or not
		// (object active in hierarchy and behaviour enabled). Nothing for assets or while a scene builds.
		internal void Refresh() {
			if (destroyed || EngineHost.hold > 0 || go.IsAsset) return;
			if (!go.activeInHierarchy && this is MonoBehaviour m) m.StopAllCoroutines();
			if (go.activeInHierarchy && !hasAwoken) { hasAwoken = true; Call("Awake"); }
			bool now = !destroyed && isOn && go.activeInHierarchy;
			if (now != isLive) { isLive = now; Call(now ? "OnEnable" : "OnDisable"); }
		}

		internal void Call(string message) {
			var m = EngineHost.Method(GetType(), message, false);
			if (m is null) return;
			var r = EngineHost.Invoke(this, m, null);
			// Any message whose method returns an IEnumerator is started here as a coroutine on
			// the behaviour, including Awake, OnEnable and Update; Unity does this for Start, but
			// Awake, OnEnable and Update cannot run as coroutines there.
			if (r is System.Collections.IEnumerator e && this is MonoBehaviour mb) mb.StartCoroutine(e);
		}
	}
}
