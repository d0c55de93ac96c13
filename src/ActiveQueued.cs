/*
 * Queues activation of its object and all descendants through Scheduler on entry, and deactivation
 * on leave, leaving renderers untouched.
 */
using UnityEngine;

public class ActiveQueued : TimedNode
{
	public override void Enter ()
	{
		Scheduler.Activate (transform, true);
	}
		
	public override void Apply (float time)
	{
	}
		
	public override void Leave ()
	{
		Scheduler.Deactivate (transform, true);
	}
}
