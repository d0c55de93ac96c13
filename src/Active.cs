/*
 * When its time span starts, queues its whole subtree and every renderer under it for activation
 * through Scheduler, and queues both for deactivation when the span ends.
 */
using UnityEngine;

public class Active : TimedNode
{
	public override void Enter ()
	{
		Scheduler.Activate (transform, true);
		Scheduler.EnableRenderers (gameObject, true);
	}
	
	public override void Apply (float time)
	{
	}
	
	public override void Leave ()
	{
		Scheduler.Deactivate (transform, true);
		Scheduler.DisableRenderers (gameObject, true);
	}
}
