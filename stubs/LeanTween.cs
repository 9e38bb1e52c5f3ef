// Stand-in for the LeanTween tweening library: real tweens from the current value to the target with an
// ease (linear by default), advanced by the engine each frame in scaled time, then the completion call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeOutBounce,
	easeSpring,
	easeOutSine,
	easeInSine
}

public class LTDescr
{
	internal GameObject target;
	internal float time;
	internal float passed;
	internal Action<float> apply;
	internal Action onComplete;
	internal LeanTweenType ease;

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setEase(LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}

	/// <summary>The ease's share of the way at t from 0 to 1.</summary>
	internal float Eased(float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeOutSine:
				return (float)Math.Sin(t * Math.PI / 2);
			case LeanTweenType.easeInSine:
				return 1f - (float)Math.Cos(t * Math.PI / 2);
			case LeanTweenType.easeSpring:
				return 1f - (float)(Math.Cos(t * Math.PI * 4.5) * Math.Pow(1 - t, 2));
			case LeanTweenType.easeOutBounce:
				const float n = 7.5625f, d = 2.75f;
				if (t < 1 / d)
					return n * t * t;
				if (t < 2 / d)
					return n * (t -= 1.5f / d) * t + 0.75f;
				if (t < 2.5f / d)
					return n * (t -= 2.25f / d) * t + 0.9375f;
				return n * (t -= 2.625f / d) * t + 0.984375f;
			default:
				return t;
		}
	}
}

public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();

	static LeanTween()
	{
		Engine.afterUpdate += Update;
	}

	/// <summary>Drops the tweens of destroyed objects, and calls whose owner is destroyed.</summary>
	static void Update()
	{
		foreach (LTDescr tween in tweens.ToList())
		{
			UnityEngine.Object owner = (object)tween.target != null ? tween.target : tween.onComplete == null ? null : tween.onComplete.Target as UnityEngine.Object;
			if (!tweens.Contains(tween))
				continue;
			if ((object)owner != null && owner == null)
			{
				tweens.Remove(tween);
				continue;
			}
			tween.passed += Time.deltaTime;
			float t = tween.time <= 0f ? 1f : Math.Min(1f, tween.passed / tween.time);
			if (tween.apply != null)
				tween.apply(t >= 1f ? 1f : tween.Eased(t));
			if (t >= 1f)
			{
				tweens.Remove(tween);
				try
				{
					if (tween.onComplete != null)
						tween.onComplete();
				}
				catch (Exception e)
				{
					Engine.LogError(e, tween.onComplete.Method.DeclaringType.Name + "." + tween.onComplete.Method.Name);
				}
			}
		}
	}

	static LTDescr Add(GameObject target, float time, Func<float> from, float to, Action<float> set)
	{
		return Add(target, time, () => new Vector3(from(), 0f, 0f), new Vector3(to, 0f, 0f), v => set(v.x));
	}

	static LTDescr Add(GameObject target, float time, Func<Vector3> from, Vector3 to, Action<Vector3> set)
	{
		Vector3 start = from();
		LTDescr tween = new LTDescr { target = target, time = time };
		tween.apply = k => set(start + (to - start) * k);
		tweens.Add(tween);
		return tween;
	}

	public static LTDescr moveX(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => t.position.x, to, x => { Vector3 p = t.position; p.x = x; t.position = p; });
	}

	public static LTDescr moveY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => t.position.y, to, y => { Vector3 p = t.position; p.y = y; t.position = p; });
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => t.localPosition.x, to, x => t.localPosition.x = x);
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => t.localPosition.y, to, y => t.localPosition.y = y);
	}

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => t.localPosition, to, p => t.localPosition = p);
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => t.localScale, to, s => t.localScale = s);
	}

	public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => t.localRotation.eulerAngles, to, r => t.localRotation = Quaternion.Euler(r));
	}

	public static LTDescr delayedCall(float delay, Action callback)
	{
		LTDescr tween = new LTDescr { time = delay, onComplete = callback };
		tweens.Add(tween);
		return tween;
	}

	/// <summary>A delayed call tied to the object: cancel drops it, and so does the object's end.</summary>
	public static LTDescr delayedCall(GameObject go, float delay, Action callback)
	{
		LTDescr tween = delayedCall(delay, callback);
		tween.target = go;
		return tween;
	}

	public static void cancel(GameObject go)
	{
		tweens.RemoveAll(tween => (object)tween.target == go);
	}
}
