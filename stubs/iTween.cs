// A plain stand-in for the iTween library: only ScaleTo and what its callers pass, written from those callers.
using System;
using System.Collections;
using UnityEngine;

/// <summary>A tween on its object: scales it to "scale" over "time" seconds of scaled time on the "easeType" curve.</summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutSine }

	Vector3 from, to;
	float duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.from = target.transform.localScale;
		tween.to = (Vector3)args["scale"];
		tween.duration = Convert.ToSingle(args["time"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = Math.Min(elapsed / duration, 1f);
		transform.localScale = from + (to - from) * (float)Math.Sin(k * Math.PI / 2);
		if (k >= 1f)
			Destroy(this);
	}
}
