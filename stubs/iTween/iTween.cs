// Small working replacement for iTween (not iTween's code): RotateTo turns the object's y angle from
// the current one to the target over the given time, linearly, then back and forth for ever.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	public enum LoopType
	{
		pingPong
	}

	float from, to, time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.from = target.transform.rotation.eulerAngles.y;
		tween.to = Convert.ToSingle(args["y"]);
		tween.time = Convert.ToSingle(args["time"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float leg = elapsed / time % 2;
		var angles = transform.rotation.eulerAngles;
		transform.rotation = Quaternion.Euler(angles.x, from + (to - from) * (leg <= 1 ? leg : 2 - leg), angles.z);
	}
}
