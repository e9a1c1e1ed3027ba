/*
 * Replacement for iTween, written from the game's calls to it: a small tweener run in the engine
 * stand-in's frame loop. Each tween is a component on the object it moves, so it pauses while the
 * object is inactive and ends with it. Hash keys are read without regard to case. A tween starts
 * after its delay, from the values the object has then, and ends a running tween of the same kind
 * on that object. It lasts "time" seconds (1 by default), or its distance over "speed". Easing
 * types are accepted, and every tween moves linearly. At the end of a tween that doesn't loop,
 * "oncomplete" is sent to "oncompletetarget", the tweened object by default.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutElastic, easeInOutBounce, easeOutBounce, easeInOutElastic, easeInOutSine }

	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Shake }

	Kind kind;
	Hashtable args;
	Vector3? given;
	Vector3 from;
	Vector3 to;
	float wait;
	float duration;
	float elapsed;
	bool running;
	bool backwards;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Scale, args);
	}

	/// <summary>Sets the scale to the given values at once, then tweens back to the scale the object had.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		target.transform.localScale = Target(scale, args);
		Launch(target, Kind.Scale, args).given = scale;
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Rotate, args);
	}

	/// <summary>Shakes about the starting position by up to the given amounts, fading out, and ends there.</summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Shake, args);
	}

	static iTween Launch(GameObject target, Kind kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.wait = Number(args, "delay", 0);
		return tween;
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args[key] == null ? otherwise : Convert.ToSingle(args[key]);
	}

	static Vector3 Target(Vector3 current, Hashtable args)
	{
		Vector3 target = args["position"] is Vector3 position ? position : current;
		return new Vector3(Number(args, "x", target.x), Number(args, "y", target.y), Number(args, "z", target.z));
	}

	/// <summary>A LoopType, or a LoopType's name in any case; anything else, another enum too, is none.</summary>
	LoopType Loop => args["looptype"] is LoopType loop ? loop
		: args["looptype"] is string name && Enum.GetNames<LoopType>().Contains(name, StringComparer.OrdinalIgnoreCase)
		? Enum.Parse<LoopType>(name, true) : LoopType.none;

	void Begin()
	{
		running = true;
		foreach (iTween tween in gameObject.components.OfType<iTween>().ToArray())
		{
			if (tween != this && tween.running && tween.kind == kind && tween.enabled)
			{
				tween.enabled = false;
				Destroy(tween);
			}
		}
		from = kind == Kind.Scale ? transform.localScale : kind == Kind.Rotate ? transform.eulerAngles : transform.position;
		to = given ?? Target(kind == Kind.Shake ? Vector3.zero : from, args);
		duration = args["speed"] == null ? Number(args, "time", 1) : (to - from).magnitude / Number(args, "speed", 1);
	}

	void Update()
	{
		if (!running)
		{
			wait -= Time.deltaTime;
			if (wait > 0.0001f)
			{
				return;
			}
			Begin();
		}
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
		Apply(backwards ? 1 - t : t);
		if (t < 1)
		{
			return;
		}
		elapsed = 0;
		if (Loop == LoopType.pingPong)
		{
			backwards = !backwards;
		}
		else if (Loop == LoopType.none)
		{
			enabled = false;
			Destroy(this);
			if (args["oncomplete"] is string message)
			{
				(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
			}
		}
	}

	void Apply(float t)
	{
		Vector3 value = from + (to - from) * t;
		if (kind == Kind.Move)
		{
			transform.position = value;
		}
		else if (kind == Kind.Scale)
		{
			transform.localScale = value;
		}
		else if (kind == Kind.Rotate)
		{
			transform.eulerAngles = value;
		}
		else
		{
			float fade = t < 1 ? 1 - t : 0;
			transform.position = from + new Vector3(to.x * UnityEngine.Random.Range(-1f, 1f), to.y * UnityEngine.Random.Range(-1f, 1f), to.z * UnityEngine.Random.Range(-1f, 1f)) * fade;
		}
	}
}
