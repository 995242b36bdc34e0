/*
 * Animates this object with iTween: a short scale and fade-in, then an endless loop that
 * alternates scaling to zero and to 0.025.
 */
using UnityEngine;

public class Pingpong : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		// Negative x and y targets mirror the object on both axes while it fades to full opacity
		// over the same 0.5 seconds.
		iTween.ScaleTo(gameObject, iTween.Hash("x", -0.08,"y", -0.04, "time", 0.5, "delay", 0, "easetype", "linear"));
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1,"time", 0.5, "delay", 0, "easetype", "linear"));
		Invoke("youBlink1", 1f);
	}

	void OnComplete()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("x", 0,"y",0,"z",0,"time", 0.8,"delay",1, "easetype", "easeOutElastic"));
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1,"time", 0.2, "delay", 1, "easetype", "easeincubic"));
	}

	void OnComplete1()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("x", 0,"y",0,"z",0,"time", 0.8,"delay",1, "easetype", "easeOutElastic"));
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1,"time", 0.2, "delay", 1, "easetype", "easeincubic"));
	}

	void youBlink1 () 
	{
		iTween.ScaleTo(gameObject,iTween.Hash("x", 0,"y",0,"z",0,"time", 2,"delay",0, "easetype", "easeOutElastic"));
		// youBlink1 and youBlink2 schedule each other 0.5 seconds apart, so each 2 second tween is
		// replaced before it finishes.
		Invoke("youBlink2", 0.5f);
	}

	void youBlink2 ()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.025,"y",0.025, "z", 0, "time", 2, "delay", 0, "easetype", "easeOutElastic"));
		Invoke("youBlink1", 0.5f);
	}

	
	// Update is called once per frame
	void Update () 
	
	{
		
	}
}
