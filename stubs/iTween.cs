// Small working replacement for the iTween package: a tween is a behaviour on its target that moves
// or turns it, in world space, from where it is to the target over the given seconds of game time.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private bool isRotation;
	private Vector3 from;
	private Vector3 to;
	private float duration;
	private float elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Launch(target, false, target.transform.position, position, time);
	}

	// Each angle turns the short way round to its target.
	public static void RotateTo(GameObject target, Vector3 eulerAngles, float time)
	{
		Vector3 from = target.transform.eulerAngles;
		Vector3 turn = new Vector3(Shortest(eulerAngles.x - from.x), Shortest(eulerAngles.y - from.y), Shortest(eulerAngles.z - from.z));
		Launch(target, true, from, from + turn, time);
	}

	// Reads "y" (degrees added) and "time" (1 second when absent).
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.eulerAngles;
		float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		Launch(target, true, from, from + new Vector3(0, Convert.ToSingle(args["y"]), 0), time);
	}

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			Destroy(tween);
	}

	public virtual void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Math.Min(1, elapsed / duration) : 1;
		Vector3 value = from + (to - from) * t;
		if (isRotation)
			transform.eulerAngles = value;
		else
			transform.position = value;
		if (t >= 1)
			Destroy(this);
	}

	// A new tween of the same kind replaces the one running.
	private static void Launch(GameObject target, bool isRotation, Vector3 from, Vector3 to, float time)
	{
		foreach (iTween running in target.GetComponents<iTween>().Where(t => t.isRotation == isRotation))
			Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.isRotation = isRotation;
		tween.from = from;
		tween.to = to;
		tween.duration = time;
	}

	private static float Shortest(float degrees)
	{
		degrees = ((degrees % 360) + 360) % 360;
		return degrees > 180 ? degrees - 360 : degrees;
	}
}
