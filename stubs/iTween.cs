// Stand-in for the iTween tween plugin. MoveTo, ScaleTo and FadeTo really tween an object's
// position, scale or GUI texture alpha, from its value when the tween begins (after "delay") to the
// given one (axes not given keep their value) over "time", in scaled time. Every ease is linear.
// A new tween of the same kind on an object replaces the one still running there.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "fade", args);

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (var running in target.GetComponents<iTween>())
			if (running.kind == kind)
				Destroy(running);
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Arg(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	// A fade keeps the alpha in x.
	Vector3 Value
	{
		get => kind == "move" ? transform.position : kind == "scale" ? transform.localScale
			: new Vector3(guiTexture ? guiTexture.color.a : 0, 0, 0);
		set
		{
			if (kind == "move") transform.position = value;
			else if (kind == "scale") transform.localScale = value;
			else if (guiTexture) guiTexture.color.a = value.x;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Arg("delay", 0), time = Arg("time", 1);
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = Value;
			to = kind == "fade" ? new Vector3(Arg("alpha", from.x), 0, 0) : new Vector3(Arg("x", from.x), Arg("y", from.y), Arg("z", from.z));
		}
		float t = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		Value = Vector3.Lerp(from, to, t);
		if (t >= 1) Destroy(this);
	}
}
