/*
 * Wobbles its object continuously from absolute time: a small vertical bob and a slower depth sway
 * in local position, plus a matching x/y scale pulse of up to 10 percent.
 */
using UnityEngine;

public class HupfburgWiggleLoop : TimedNode
{
	public override void Enter ()
	{
	}

	public override void Apply (float time)
	{
		float t = time * 7.0f;
		transform.localPosition = new Vector3 (0.0f, Mathf.Sin (t) * 0.01f, Mathf.Sin (t * 0.3f) * 0.1f);
		float scale = Mathf.Sin (t) * 0.1f;
		transform.localScale = Vector3.one + new Vector3 (scale, scale, 0.0f);
	}

	public override void Leave ()
	{
	}
}
