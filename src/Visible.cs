/*
 * Queues enabling of every renderer under this object for the span, and disabling when the span
 * ends.
 */
using UnityEngine;

public class Visible : TimedNode
{
	public override void Enter ()
	{
		Scheduler.EnableRenderers (gameObject, true);
	}
	
	public override void Apply (float time)
	{
	}
	
	public override void Leave ()
	{
		Scheduler.DisableRenderers (gameObject, true);
	}
}
