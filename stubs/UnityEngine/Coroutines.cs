// Stands in for UnityEngine.MonoBehaviour with its coroutines (Coroutine, YieldInstruction,
// WaitForSeconds) and Invoke/InvokeRepeating/CancelInvoke, all on scaled time.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal static readonly List<Coroutine> running = new List<Coroutine>();
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		int wakeFrame; float wakeTime; Coroutine waitOn;

		internal void Step() {
			object y;
			try {
				if (!routine.MoveNext()) { done = true; return; }
				y = routine.Current;
			} catch (System.Exception e) { done = true; EngineHost.Fail(e); return; }
			wakeFrame = Time.frameCount + 1; wakeTime = float.MinValue; waitOn = null;
			if (y is WaitForSeconds w) wakeTime = Time.time + w.seconds;
			else if (y is Coroutine c) waitOn = c;
			else if (y is IEnumerator e) waitOn = owner.StartCoroutine(e);
		}

		// Once a frame, after Update: resumes every coroutine whose wait is over.
		internal static void RunAll() {
			foreach (var c in running.ToArray()) {
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
				if (Time.frameCount >= c.wakeFrame && Time.time >= c.wakeTime && (c.waitOn is null || c.waitOn.done)) c.Step();
			}
			running.RemoveAll(c => c.done);
		}
	}

	class Invocation {
		internal static readonly List<Invocation> all = new List<Invocation>();
		internal MonoBehaviour owner; internal string method; internal float at, rate;

		// Once a frame: calls every invoke that is due; they go on while their object is inactive.
		internal static void RunAll() {
			foreach (var i in all.ToArray()) {
				if (i.owner.destroyed) { all.Remove(i); continue; }
				if (Time.time < i.at || !all.Contains(i)) continue;
				if (i.rate < 0) all.Remove(i); else i.at += i.rate;
				var m = EngineHost.Method(i.owner.GetType(), i.method, false);
				if (m is null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else EngineHost.Invoke(i.owner, m, null);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (destroyed || go.IsAsset || !go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = this, routine = routine };
			Coroutine.running.Add(c);
			c.Step();
			return c;
		}
		public Coroutine StartCoroutine(string methodName) => StartNamed(methodName, null, false);
		public Coroutine StartCoroutine(string methodName, object value) => StartNamed(methodName, value, true);
		Coroutine StartNamed(string methodName, object value, bool hasValue) {
			var m = EngineHost.Method(GetType(), methodName, hasValue);
			if (m is null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return EngineHost.Invoke(this, m, m.GetParameters().Length == 1 ? new[] { value } : null) is IEnumerator e ? StartCoroutine(e) : null;
		}
		public void StopAllCoroutines() { foreach (var c in Coroutine.running) if (c.owner == (object)this) c.done = true; }

		public void Invoke(string methodName, float time) => Invocation.all.Add(new Invocation { owner = this, method = methodName, at = Time.time + time, rate = -1 });
		/// <summary>
		/// A repeat rate of zero or less is clamped to zero in this stub, so the method is called
		/// on every pass once it is due, while Unity instead throws an exception for a repeat rate
		/// that small.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Invocation.all.Add(new Invocation { owner = this, method = methodName, at = Time.time + time, rate = System.Math.Max(repeatRate, 0) });
		public void CancelInvoke() => Invocation.all.RemoveAll(i => i.owner == (object)this);
		public void CancelInvoke(string methodName) => Invocation.all.RemoveAll(i => i.owner == (object)this && i.method == methodName);
	}
}
