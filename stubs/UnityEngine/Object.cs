// Stands in for UnityEngine.Object: names, Instantiate (deep copy of a hierarchy), Destroy,
// DontDestroyOnLoad and the "fake null" of destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public class Object {
		string objName = "";
		internal bool destroyed;
		public virtual string name { get => objName; set => objName = value; }
		public override string ToString() => name + " (" + GetType().Name + ")";
		public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
		static bool IsNull(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);

		public static Object Instantiate(Object original) => Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation);

		static Object Clone(Object o, Vector3? pos, Quaternion? rot) {
			if (IsNull(o)) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = o as GameObject ?? (o as Component)?.go;
			if (src is null) { var c = (Object)o.MemberwiseClone(); c.name = o.name + "(Clone)"; return c; }
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy;
			EngineHost.hold++;
			try {
				copy = CopyTree(src, null, map);
				foreach (var kv in map.ToArray())
					if (kv.Key is Component sc && sc is not Transform) CopyFields(sc, kv.Value, map);
				copy.name = src.name + "(Clone)";
				copy.transform.localPosition = pos ?? src.transform.position;
				copy.transform.localRotation = rot ?? src.transform.rotation;
			} finally { EngineHost.hold--; }
			if (EngineHost.hold == 0) copy.Refresh();
			return o is Component ? (Object)map[o] : copy;
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<object, object> map) {
			var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, self = s.self };
			map[s] = g; map[s.transform] = g.transform;
			var t = g.transform; t.localScale = s.transform.localScale;
			t.localPosition = s.transform.localPosition; t.localRotation = s.transform.localRotation;
			if (parent is not null) { t.p = parent; parent.children.Add(t); }
			foreach (var c in s.components)
				if (c is not Transform && !c.destroyed) {
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = g; g.components.Add(n); map[c] = n;
					if (c is Behaviour b) ((Behaviour)n).isOn = b.isOn;
				}
			foreach (var ch in s.transform.children) CopyTree(ch.go, t, map);
			return g;
		}

		static readonly Type[] bases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(object) };
		static IEnumerable<FieldInfo> Fields(Type t) {
			for (; t != null && Array.IndexOf(bases, t) < 0; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		/// <summary>
		/// Every instance field is copied here, private and [NonSerialized] ones included, and
		/// other reference types such as dictionaries end up shared between original and clone.
		/// Unity's Instantiate copies only serialized fields.
		/// </summary>
		static void CopyFields(object s, object d, Dictionary<object, object> map) {
			foreach (var f in Fields(s.GetType())) f.SetValue(d, CopyValue(f.GetValue(s), map));
			if (d is MonoBehaviour) Defaults(d, new HashSet<Type>());
		}

		static object CopyValue(object v, Dictionary<object, object> map) {
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (map.TryGetValue(v, out var m)) return m;
			if (v is Object) return v;
			var t = v.GetType();
			if (v is Array a && a.Rank == 1) {
				var n = Array.CreateInstance(t.GetElementType(), a.Length); map[v] = n;
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				var n = (IList)Activator.CreateInstance(t); map[v] = n;
				foreach (var e in (IList)v) n.Add(CopyValue(e, map));
				return n;
			}
			if (Plain(t)) {
				var n = RuntimeHelpers.GetUninitializedObject(t); map[v] = n;
				CopyFields(v, n, map);
				return n;
			}
			return v;
		}

		// A [Serializable] class of the game (not an engine object, not a library type): the engine
		// stores it by value inside the component that holds it.
		internal static bool Plain(Type t) => t.IsClass && !t.IsAbstract && !t.IsArray && t.IsDefined(typeof(SerializableAttribute), false)
			&& !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
			&& t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System");

		// The engine's serialization defaults for public and [SerializeField] fields left null.
		internal static void Defaults(object o, HashSet<Type> path) {
			foreach (var f in Fields(o.GetType())) {
				if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
				var ft = f.FieldType; var v = f.GetValue(o);
				if (v == null) {
					if (ft == typeof(string)) v = "";
					else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
					else if (Plain(ft) && !path.Contains(ft) && ft.GetConstructor(Type.EmptyTypes) != null) v = Activator.CreateInstance(ft);
					if (v != null) f.SetValue(o, v);
				}
				if (v != null && Plain(ft) && path.Add(ft)) { Defaults(v, path); path.Remove(ft); }
			}
		}

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) {
			if (IsNull(obj)) return;
			EngineHost.pendingDestroy.Add((obj, Time.time + t));
		}

		internal static void DestroyNow(Object o) {
			if (IsNull(o)) return;
			if (o is GameObject g) {
				foreach (var c in g.components.ToArray()) if (c is not Transform) DestroyNow(c);
				foreach (var ch in g.transform.children.ToArray()) DestroyNow(ch.go);
				g.transform.p?.children.Remove(g.transform);
				g.transform.destroyed = g.destroyed = true;
				EngineHost.all.Remove(g);
			} else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted.");
			else if (o is Component c) {
				if (c is Behaviour b) {
					if (b.isLive) { b.isLive = false; b.Call("OnDisable"); }
					if (b.hasAwoken) b.Call("OnDestroy");
				}
				c.destroyed = true; c.go.components.Remove(c);
			} else o.destroyed = true;
		}

		/// <summary>
		/// A child object marks its whole root as kept here, whereas Unity applies
		/// DontDestroyOnLoad only to root objects and warns for a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
			var g = target as GameObject ?? (target as Component)?.go;
			if (g is not null) g.transform.root.go.keep = true;
		}
	}
}
