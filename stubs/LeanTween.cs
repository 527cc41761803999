// A small working replacement for LeanTween, which is not served by NuGet here: the tweens the
// scripts call advance with the frames (the LeanTween object's Update), onComplete runs once a
// tween ends, setLoopClamp repeats it, and cancel drops an object's tweens without completing them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
	internal GameObject target;
	internal float time, passed;
	internal Action<float> apply;
	internal Action onComplete;
	internal bool loop;

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

	public LTDescr setLoopClamp() { loop = true; return this; }
}

public class LeanTween : MonoBehaviour
{
	static List<LTDescr> tweens = new List<LTDescr>();
	static LeanTween runner;

	static LeanTween()
	{
		Host.OnNewScene += () => { tweens = new List<LTDescr>(); runner = null; };
	}

	static LTDescr Add(GameObject target, float time, Action<float> apply)
	{
		if (runner == null) runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		LTDescr tween = new LTDescr { target = target, time = time, apply = apply };
		tweens.Add(tween);
		return tween;
	}

	static LTDescr Tween(GameObject target, Vector3 from, Vector3 to, float time, Action<Vector3> set)
	{
		return Add(target, time, ratio => set(Vector3.Lerp(from, to, ratio)));
	}

	void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (!tweens.Contains(tween)) continue;
			tween.passed += Time.deltaTime;
			tween.apply(tween.time <= 0 ? 1 : Math.Min(1, tween.passed / tween.time));
			if (tween.passed < tween.time) continue;
			if (tween.loop)
			{
				tween.passed = 0;
				continue;
			}
			tweens.Remove(tween);
			tween.onComplete?.Invoke();
		}
	}

	public static void cancel(GameObject target)
	{
		tweens.RemoveAll(t => t.target == target);
	}

	/// <summary>Tweens the alpha of the object's tk2dSprite color.</summary>
	public static LTDescr alpha(GameObject target, float to, float time)
	{
		tk2dSprite sprite = target.GetComponent<tk2dSprite>();
		float from = sprite != null ? sprite.color.a : 1;
		return Add(target, time, ratio =>
		{
			if (sprite == null) return;
			Color c = sprite.color;
			c.a = from + (to - from) * ratio;
			sprite.color = c;
		});
	}

	public static LTDescr move(GameObject target, Vector3 to, float time)
	{
		return Tween(target, target.transform.position, to, time, v => target.transform.position = v);
	}

	public static LTDescr moveLocal(GameObject target, Vector3 to, float time)
	{
		return Tween(target, target.transform.localPosition, to, time, v => target.transform.localPosition = v);
	}

	/// <summary>Tweens the local x alone.</summary>
	public static LTDescr moveLocalX(GameObject target, float to, float time)
	{
		float from = target.transform.localPosition.x;
		return Add(target, time, ratio => target.transform.localPosition.x = from + (to - from) * ratio);
	}

	/// <summary>Tweens the local y alone.</summary>
	public static LTDescr moveLocalY(GameObject target, float to, float time)
	{
		float from = target.transform.localPosition.y;
		return Add(target, time, ratio => target.transform.localPosition.y = from + (to - from) * ratio);
	}

	/// <summary>Turns the z angle in the world the short way round to the given angle.</summary>
	public static LTDescr rotateZ(GameObject target, float to, float time)
	{
		Vector3 from = target.transform.eulerAngles;
		while (to - from.z > 180) to -= 360;
		while (from.z - to > 180) to += 360;
		return Tween(target, from, new Vector3(from.x, from.y, to), time, v => target.transform.eulerAngles = v);
	}

	public static LTDescr scale(GameObject target, Vector3 to, float time)
	{
		return Tween(target, target.transform.localScale, to, time, v => target.transform.localScale = v);
	}

	public static LTDescr scaleY(GameObject target, float to, float time)
	{
		Vector3 from = target.transform.localScale;
		return scale(target, new Vector3(from.x, to, from.z), time);
	}
}

public static class LeanTweenExtensions
{
	public static LTDescr LeanMoveLocal(this GameObject target, Vector3 to, float time)
	{
		return LeanTween.moveLocal(target, to, time);
	}
}
