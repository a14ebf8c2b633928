// Stands in for the iTween tweening plug-in: a component on the tweened object moves, turns, scales
// (or fades the full-screen camera fade) over time, then sends its oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutExpo, easeOutBounce }

	public static float cameraFadeAlpha;	// 0 clear .. 1 fully covered
	static GameObject cameraFade;

	string kind = "";
	Hashtable args;
	Vector3 from, to;
	float time, delay, elapsed, lastReal;
	bool started, local, realTime;
	EaseType ease = EaseType.easeOutExpo;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args, false); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { EngineHost.Record(target.name + " turns to " + (Launch(target, "rotation", args, false).to + Vector3.zero)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args, false); }

	public static void CameraFadeAdd()
	{
		if (cameraFade != null) return;
		cameraFade = new GameObject("iTween Camera Fade");
		cameraFadeAlpha = 0f;
	}

	public static void CameraFadeFrom(Hashtable args) { CameraFadeAdd(); Launch(cameraFade, "amount", args, true); }
	public static void CameraFadeTo(Hashtable args) { CameraFadeAdd(); Launch(cameraFade, "amount", args, false); }

	public static void CameraFadeDestroy()
	{
		if (cameraFade != null) Destroy(cameraFade);
		cameraFade = null;
		cameraFadeAlpha = 0f;
	}

	// kind is the args key holding the end value; a new tween of a kind replaces a running one.
	static iTween Launch(GameObject go, string kind, Hashtable h, bool fromValue)
	{
		foreach (iTween old in go.GetComponents<iTween>())
			if (old.kind == kind) { old.kind = ""; Destroy(old); }
		iTween t = go.AddComponent<iTween>();
		t.kind = kind;
		t.args = h;
		t.lastReal = Time.realtimeSinceStartup;
		t.time = F(h, "time", 1f);
		t.delay = F(h, "delay", 0f);
		// Only time, delay, islocal, ignoretimescale, easetype, the end value and the oncomplete
		// keys are read here. Keys that iTween accepts, such as speed, looptype, onstart or
		// onupdate, are ignored.
		t.local = h["islocal"] is bool && (bool)h["islocal"];
		t.realTime = h["ignoretimescale"] is bool && (bool)h["ignoretimescale"];
		// An ease type given by name as a string is ignored in this stub and easeOutExpo is used.
		// The real iTween also accepts the string form.
		if (h["easetype"] is EaseType) t.ease = (EaseType)h["easetype"];
		object v = h[kind];
		t.to = v is Vector3 ? (Vector3)v : v is Transform ? ((Transform)v).position : new Vector3(F(h, kind, 0f), 0f, 0f);
		if (fromValue) { Vector3 now = t.Get(); t.Put(t.to); t.to = now; }
		return t;
	}

	static float F(Hashtable h, string key, float none) { return h.ContainsKey(key) ? Convert.ToSingle(h[key]) : none; }

	Vector3 Get()
	{
		Transform tr = transform;
		switch (kind)
		{
			case "position": return local ? tr.localPosition : tr.position;
			case "rotation": return (local ? tr.localRotation : tr.rotation).eulerAngles;
			case "scale": return tr.localScale;
			default: return new Vector3(cameraFadeAlpha, 0f, 0f);
		}
	}

	void Put(Vector3 v)
	{
		Transform tr = transform;
		switch (kind)
		{
			case "position": if (local) tr.localPosition = v; else tr.position = v; break;
			case "rotation": if (local) tr.localRotation = Quaternion.Euler(v); else tr.rotation = Quaternion.Euler(v); break;
			case "scale": tr.localScale = v; break;
			default: cameraFadeAlpha = v.x; break;
		}
	}

	// Runs on scaled time, or real time with ignoretimescale.
	void Update()
	{
		if (kind == "" || kind == "amount" && gameObject != cameraFade) return;
		float now = Time.realtimeSinceStartup, dt = realTime ? now - lastReal : Time.deltaTime;
		lastReal = now;
		if (delay > 0f) { delay -= dt; return; }
		if (!started)
		{
			started = true;
			from = Get();
			if (kind == "rotation") to = from + new Vector3(Turn(to.x - from.x), Turn(to.y - from.y), Turn(to.z - from.z));
		}
		elapsed += dt;
		float p = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
		Put(from + (to - from) * Ease(p));
		if (p < 1f) return;
		kind = "";
		Destroy(this);
		string message = args["oncomplete"] as string;
		GameObject target = args["oncompletetarget"] as GameObject;
		if ((object)target == null) target = gameObject;
		object param = args["oncompleteparams"];
		if (message == null || target == null) return;
		if (param == null) target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else target.SendMessage(message, param, SendMessageOptions.DontRequireReceiver);
	}

	static float Turn(float d) { return ((d % 360f) + 540f) % 360f - 180f; }

	float Ease(float p)
	{
		switch (ease)
		{
			case EaseType.linear: return p;
			case EaseType.easeOutBounce:
				if (p < 1f / 2.75f) return 7.5625f * p * p;
				if (p < 2f / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + .75f; }
				if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + .9375f; }
				p -= 2.625f / 2.75f; return 7.5625f * p * p + .984375f;
			default: return p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p);
		}
	}
}
