// A small working replacement of the iTween library: a tween is a component, run on the engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { loop }

	int kind;
	float? x, y;
	Vector3 from;
	float time, delay, elapsed;
	bool loop;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, args, 0);
	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, args, 1);

	// The alpha goes from "a" back to the current one.
	public static void FadeFrom(GameObject target, Hashtable args)
	{
		iTween tween = Add(target, args, 2);
		tween.x = tween.from.x;
		tween.from.x = (float)Value(args, "a");
		tween.Set(tween.from);
	}

	static iTween Add(GameObject target, Hashtable args, int kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = tween.Get();
		tween.x = Value(args, "x");
		tween.y = Value(args, "y");
		tween.time = (float)Value(args, "time");
		tween.delay = Value(args, "delay") ?? 0;
		tween.loop = Equals(args["looptype"], LoopType.loop);
		return tween;
	}

	static float? Value(Hashtable args, string key) => args[key] == null ? null : Convert.ToSingle(args[key]);

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		float t = Math.Min((elapsed - delay) / time, 1);
		Vector3 v = Get();
		// Only x and y change, and always linearly. The easetype argument is never read, while the
		// real iTween also moves z and eases by easeOutExpo by default.
		v.x = x == null ? v.x : from.x + (x.Value - from.x) * t;
		v.y = y == null ? v.y : from.y + (y.Value - from.y) * t;
		Set(v);
		if (t < 1)
			return;
		if (loop)
			elapsed = delay;
		else
			Destroy(this);
	}

	// The alpha stands in x.
	Vector3 Get() => kind == 0 ? transform.position : kind == 1 ? transform.localScale : new Vector3(GetComponent<SpriteRenderer>().color.a, 0, 0);

	void Set(Vector3 v)
	{
		if (kind == 0)
			transform.position = v;
		else if (kind == 1)
			transform.localScale = v;
		else
			GetComponent<SpriteRenderer>().color.a = v.x;
	}
}
