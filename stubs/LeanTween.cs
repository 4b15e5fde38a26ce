// Stand-in for the LeanTween tweening package: moveX, moveY, rotateZ and value tweens that run over
// game time with the eases the scripts name, end on their target (punch swings out and settles back),
// loop back and forth with pingPong, and can be cancelled. Own code.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	notUsed, linear, easeOutQuad, easeInQuad, easeInOutQuad, easeInOutSine,
	easeInBack, easeOutBack, easeOutBounce, easeOutElastic, punch, once, clamp, pingPong
}

public class LTDescr
{
	public int id;
	internal GameObject target;
	internal float from, to, start, time;
	internal Action<float> apply;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal bool pingPong;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	/// <summary>
	/// Only pingPong makes a tween repeat here; any other loop type, clamp included, gives a single
	/// run. In LeanTween, clamp restarts the tween from its start on each loop.
	/// </summary>
	public LTDescr setLoopType(LeanTweenType loopType) { pingPong = loopType == LeanTweenType.pingPong; return this; }
}

public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();
	static int lastId;
	static bool hooked;

	static LTDescr Add(GameObject go, float from, float to, float time, Action<float> apply)
	{
		if (!hooked) { hooked = true; Host.FrameStarted += Update; }
		LTDescr d = new LTDescr { id = ++lastId, target = go, from = from, to = to, start = Time.time, time = time, apply = apply };
		tweens.Add(d);
		return d;
	}

	public static LTDescr moveX(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, t.position.x, to, time, v => { Vector3 p = t.position; p.x = v; t.position = p; });
	}

	public static LTDescr moveY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, t.position.y, to, time, v => { Vector3 p = t.position; p.y = v; t.position = p; });
	}

	public static LTDescr rotateZ(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, t.localEulerAngles.z, to, time, v => { Vector3 e = t.localEulerAngles; e.z = v; t.localEulerAngles = e; });
	}

	public static LTDescr value(GameObject go, Action<float> callOnUpdate, float from, float to, float time)
	{
		return Add(go, from, to, time, callOnUpdate);
	}

	public static void cancel(GameObject go, int id) { tweens.RemoveAll(d => d.id == id && d.target == go); }
	public static void cancel(GameObject go) { tweens.RemoveAll(d => d.target == go); }

	static void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (!d.target) { tweens.Remove(d); continue; }
			float t = d.time <= 0f ? 1f : (Time.time - d.start) / d.time;
			if (t < 1f) { d.apply(d.from + (d.to - d.from) * Ease(d.ease, t)); continue; }
			d.apply(d.ease == LeanTweenType.punch ? d.from : d.to);
			// A pingPong tween swaps its ends and restarts, so it runs until cancelled or until
			// its target is destroyed, and its onComplete is never called.
			if (d.pingPong)
			{
				float f = d.from; d.from = d.to; d.to = f;
				d.start = Time.time;
				continue;
			}
			tweens.Remove(d);
			if (d.onComplete != null) d.onComplete();
		}
	}

	static float Ease(LeanTweenType e, float t)
	{
		const float s = 1.70158f;
		switch (e)
		{
			case LeanTweenType.easeOutQuad: return -t * (t - 2f);
			case LeanTweenType.easeInQuad: return t * t;
			case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case LeanTweenType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
			case LeanTweenType.easeInBack: return t * t * ((s + 1f) * t - s);
			case LeanTweenType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
			case LeanTweenType.easeOutElastic: return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * (2f * Mathf.PI) / 0.3f) + 1f;
			case LeanTweenType.punch: return Mathf.Sin(t * Mathf.PI * 4f) * (1f - t);
			case LeanTweenType.easeOutBounce:
				if (t < 1f / 2.75f) return 7.5625f * t * t;
				if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
			default: return t;
		}
	}
}
