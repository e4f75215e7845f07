// A small working replacement for LeanTween.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutBack, easeOutBounce }

public class LTDescr
{
	internal GameObject gameObject;
	internal float time, passed;
	internal Action<float> apply;
	internal LeanTweenType ease;
	internal Action onComplete;

	public LTDescr setEase (LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setOnComplete (Action onComplete) { this.onComplete = onComplete; return this; }

	internal float Eased (float t)
	{
		// Only linear, easeOutBack and easeOutBounce exist here, far fewer than in LeanTween; any
		// ease that is neither linear nor easeOutBack takes the bounce branch.
		if (t >= 1 || ease == LeanTweenType.linear)
			return Math.Min (t, 1);
		if (ease == LeanTweenType.easeOutBack)
			return --t * t * (2.70158f * t + 1.70158f) + 1;
		float c = 0, h = 1;
		for (; t >= (c + h) / 2.75f; h /= 2)
			c += 1.5f * h;
		return 7.5625f * (t - c / 2.75f) * (t - c / 2.75f) + 1 - h * h;
	}
}

public class LeanTween : MonoBehaviour
{
	static List<LTDescr> tweens = new List<LTDescr> ();
	static GameObject runner;

	static LTDescr Add (GameObject gameObject, float time, Action<float> apply)
	{
		if (runner == null)
			(runner = new GameObject ("LeanTween")).AddComponent<LeanTween> ();
		tweens.Add (new LTDescr { gameObject = gameObject, time = time, apply = apply });
		return tweens[tweens.Count - 1];
	}

	public static LTDescr move (GameObject gameObject, Vector3 to, float time)
	{
		var from = gameObject.transform.position;
		return Add (gameObject, time, t => gameObject.transform.position = from * (1 - t) + to * t);
	}

	public static LTDescr rotateAround (GameObject gameObject, Vector3 axis, float add, float time)
	{
		var from = gameObject.transform.rotation;
		return Add (gameObject, time, t => gameObject.transform.rotation = from * Quaternion.AngleAxis (add * t, axis));
	}

	public static LTDescr scale (GameObject gameObject, Vector3 to, float time)
	{
		var from = gameObject.transform.localScale;
		return Add (gameObject, time, t => gameObject.transform.localScale = from * (1 - t) + to * t);
	}

	public static void cancel (GameObject gameObject) { tweens.RemoveAll (tween => tween.gameObject == gameObject); }

	void Update ()
	{
		tweens.RemoveAll (tween => !Engine.scene.Contains (tween.gameObject));
		foreach (var tween in tweens.ToArray ())
		{
			tween.passed += Time.deltaTime;
			float t = tween.passed / tween.time;
			tween.apply (tween.Eased (t));
			if (t >= 1 && tweens.Remove (tween) && tween.onComplete != null)
				tween.onComplete ();
		}
	}

	void OnDestroy () { tweens.Clear (); runner = null; }
}
