using UnityEngine;

/// <summary>
/// A running TW tween: a behaviour on the tweened object that moves, turns or feeds a value each
/// frame until its duration has passed, then calls its end action. One per kind and object.
/// </summary>
public class TWTween : MonoBehaviour
{
	public enum Kind { Move, Rotate, Value }

	const float DefaultDuration = 0.5f;

	public Kind kind;
	bool running;
	Vector3 fromVector, toVector;
	float fromValue, toValue;
	ValueTween onValue;
	EmptyFinishAction onEnd;
	float duration, elapsed, lastRealTime;
	bool realTime, easeOutQuad;

	/// <summary>
	/// The object's tween of that kind, reset: a running one is replaced. A replaced rotation still
	/// runs its end action (ArrowButton waits for it); a replaced move or value drops it.
	/// </summary>
	public static TWTween For(GameObject target, Kind kind)
	{
		TWTween tween = null;
		foreach (TWTween t in target.GetComponents<TWTween>())
			if (t.kind == kind)
				tween = t;
		if (tween == null)
		{
			tween = target.AddComponent<TWTween>();
			tween.kind = kind;
		}
		else if (tween.running && kind == Kind.Rotate && tween.onEnd != null)
			tween.onEnd();
		tween.running = true;
		tween.onEnd = null;
		tween.onValue = null;
		tween.duration = DefaultDuration;
		tween.elapsed = 0;
		tween.realTime = false;
		tween.easeOutQuad = false;
		tween.lastRealTime = Time.realtimeSinceStartup;
		return tween;
	}

	public TWTween Vectors(Vector3 from, Vector3 to)
	{
		fromVector = from;
		toVector = to;
		return this;
	}

	public TWTween Values(float from, float to, ValueTween action)
	{
		fromValue = from;
		toValue = to;
		onValue = action;
		return this;
	}

	public TWTween Dur(float seconds)
	{
		duration = seconds;
		return this;
	}

	public TWTween OnEnd(EmptyFinishAction action)
	{
		onEnd = action;
		return this;
	}

	/// <summary>
	/// Runs on real time, so the tween plays while Time.timeScale is 0.
	/// </summary>
	public TWTween NoTimeScale()
	{
		realTime = true;
		return this;
	}

	public TWTween EaseOutQuad()
	{
		easeOutQuad = true;
		return this;
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		float dt = realTime ? now - lastRealTime : Time.deltaTime;
		lastRealTime = now;
		if (!running)
			return;
		elapsed += dt;
		bool done = elapsed >= duration;
		float t = done ? 1f : elapsed / duration;
		if (easeOutQuad)
			t = t * (2f - t);
		Apply(t);
		if (done)
		{
			running = false;
			if (onEnd != null)
				onEnd();
		}
	}

	void Apply(float t)
	{
		switch (kind)
		{
		case Kind.Move:
			transform.localPosition = fromVector + (toVector - fromVector) * t;
			break;
		case Kind.Rotate:
			transform.localEulerAngles = fromVector + (toVector - fromVector) * t;
			break;
		case Kind.Value:
			if (onValue != null)
				onValue(gameObject, fromValue + (toValue - fromValue) * t);
			break;
		}
	}
}
