// Stands in for UnityEngine.Transform: the position, rotation and scale hierarchy of objects.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal Transform p;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp, ls = new Vector3(1, 1, 1);
		Quaternion lr = new Quaternion(0, 0, 0, 1);

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 position { get => p is null ? lp : p.TransformPoint(lp); set => lp = p is null ? value : p.InverseTransformPoint(value); }
		public Quaternion rotation { get => p is null ? lr : Mul(p.rotation, lr); set => lr = p is null ? value : Mul(Inv(p.rotation), value); }
		public Vector3 eulerAngles { get => ToEuler(rotation); set => rotation = Euler(value); }
		public Vector3 localEulerAngles { get => ToEuler(lr); set => lr = Euler(value); }
		/// <summary>
		/// Parent and local scales are multiplied per axis, with the parent's rotation ignored.
		/// Unity's lossyScale takes rotated parents into account, so the results differ when a
		/// scaled parent is turned.
		/// </summary>
		public Vector3 lossyScale => p is null ? ls : Scale(p.lossyScale, ls);
		public Vector3 up => Rot(rotation, new Vector3(0, 1, 0));
		public Vector3 forward => Rot(rotation, new Vector3(0, 0, 1));
		public Vector3 right => Rot(rotation, new Vector3(1, 0, 0));

		public Transform parent { get => p; set => SetParent(value); }
		// Keeps the world position, rotation and scale by default, as setting parent does.
		public void SetParent(Transform parent, bool worldPositionStays = true) {
			if (ReferenceEquals(parent, p)) return;
			for (var t = parent; t is not null; t = t.p) if (t == this) return;
			Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
			p?.children.Remove(this);
			p = parent;
			p?.children.Add(this);
			if (worldPositionStays) {
				position = wp; rotation = wr;
				// The new local scale is the kept world scale divided per axis by the parent's
				// lossyScale, which ignores rotation. A zero parent axis gives 0 through Div, so a
				// rotated or flattened parent does not keep the world scale as Unity does.
				var ps = p is null ? new Vector3(1, 1, 1) : p.lossyScale;
				ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			go.Refresh();
		}

		public Transform root { get { var t = this; while (t.p is not null) t = t.p; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
		public Transform FindChild(string name) => Find(name);
		public Transform Find(string name) {
			var t = this;
			foreach (var part in name.Split('/')) {
				t = t.children.Find(c => c.go.name == part);
				if (t is null) return null;
			}
			return t;
		}

		public Vector3 TransformPoint(Vector3 v) {
			var x = lp + Rot(lr, Scale(ls, v));
			return p is null ? x : p.TransformPoint(x);
		}
		public Vector3 InverseTransformPoint(Vector3 v) {
			var x = (p is null ? v : p.InverseTransformPoint(v)) - lp;
			var r = Rot(Inv(lr), x);
			return new Vector3(Div(r.x, ls.x), Div(r.y, ls.y), Div(r.z, ls.z));
		}
		public Vector3 TransformDirection(Vector3 v) => Rot(rotation, v);
		public void Translate(Vector3 translation) => position = position + TransformDirection(translation);
		public void Rotate(Vector3 eulerAngles) => lr = Mul(lr, Euler(eulerAngles));
		public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, new Vector3(0, 1, 0));
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) {
			var f = worldPosition - position;
			if (Dot(f, f) > 1e-12f) rotation = LookRotation(f, worldUp);
		}

		// Quaternion maths (engine conventions: left-handed, Euler order Z, X, Y, degrees).
		static float Div(float a, float b) => b == 0 ? 0 : a / b;
		static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		static Vector3 Norm(Vector3 a) { var l = (float)Math.Sqrt(Dot(a, a)); return l == 0 ? a : new Vector3(a.x / l, a.y / l, a.z / l); }
		static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		static Quaternion Inv(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
		static Quaternion Mul(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		static Vector3 Rot(Quaternion q, Vector3 v) {
			var u = new Vector3(q.x, q.y, q.z);
			var t = Cross(u, v); t = new Vector3(2 * t.x, 2 * t.y, 2 * t.z);
			var c = Cross(u, t);
			return new Vector3(v.x + q.w * t.x + c.x, v.y + q.w * t.y + c.y, v.z + q.w * t.z + c.z);
		}
		static Quaternion Axis(float deg, int i) {
			double h = deg * Math.PI / 360; float s = (float)Math.Sin(h), c = (float)Math.Cos(h);
			return new Quaternion(i == 0 ? s : 0, i == 1 ? s : 0, i == 2 ? s : 0, c);
		}
		static Quaternion Euler(Vector3 e) => Mul(Mul(Axis(e.y, 1), Axis(e.x, 0)), Axis(e.z, 2));
		static Vector3 ToEuler(Quaternion q) {
			float m12 = 2 * (q.y * q.z - q.w * q.x);
			double x, y, z;
			if (Math.Abs(m12) > 0.99999f) {
				x = -Math.Sign(m12) * Math.PI / 2; z = 0;
				y = Math.Atan2(-2 * (q.x * q.z - q.w * q.y), 1 - 2 * (q.y * q.y + q.z * q.z));
			} else {
				x = Math.Asin(-m12);
				y = Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y));
				z = Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z));
			}
			float D(double r) { var d = (float)(r * 180 / Math.PI) % 360; return d < 0 ? d + 360 : d; }
			return new Vector3(D(x), D(y), D(z));
		}
		static Quaternion LookRotation(Vector3 forward, Vector3 up) {
			var z = Norm(forward); var x = Cross(up, z);
			if (Dot(x, x) < 1e-12f) x = Cross(Math.Abs(z.y) < 0.9f ? new Vector3(0, 1, 0) : new Vector3(1, 0, 0), z);
			x = Norm(x); var y = Cross(z, x);
			float t = x.x + y.y + z.z, s;
			if (t > 0) { s = (float)Math.Sqrt(t + 1) * 2; return new Quaternion((y.z - z.y) / s, (z.x - x.z) / s, (x.y - y.x) / s, s / 4); }
			if (x.x > y.y && x.x > z.z) { s = (float)Math.Sqrt(1 + x.x - y.y - z.z) * 2; return new Quaternion(s / 4, (y.x + x.y) / s, (z.x + x.z) / s, (y.z - z.y) / s); }
			if (y.y > z.z) { s = (float)Math.Sqrt(1 + y.y - x.x - z.z) * 2; return new Quaternion((y.x + x.y) / s, s / 4, (z.y + y.z) / s, (z.x - x.z) / s); }
			s = (float)Math.Sqrt(1 + z.z - x.x - y.y) * 2; return new Quaternion((z.x + x.z) / s, (z.y + y.z) / s, s / 4, (x.y - y.x) / s);
		}
	}
}
