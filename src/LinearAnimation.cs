/*
 * Moves and turns a target transform in a straight line from start's pose to end's pose as time
 * crosses the node's span.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LinearAnimation : TimedNode
{
	[SerializeField] Transform start;
	[SerializeField] Transform end;
	[SerializeField] Transform target;
	
	public override void Enter ()
	{
	}
	
	public override void Apply (float time)
	{
		// Lerp clamps t, so before the span the target sits at start and after it at end.
		float t = (time - start_seconds) / (end_seconds - start_seconds);
		target.position = Vector3.Lerp (start.position, end.position, t);
		target.rotation = Quaternion.Lerp (start.rotation, end.rotation, t);
	}
	
	public override void Leave ()
	{
	}
}
