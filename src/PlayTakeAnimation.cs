/*
 * Scrubs every clip of the object's Animation to the point matching the node's progress, sampling
 * the pose directly, also in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PlayTakeAnimation : TimedNode
{
	public override void Enter ()
	{
	}

	public override void Apply (float time)
	{
		float t = (time - start_seconds) / (end_seconds - start_seconds);

		foreach (AnimationState state in GetComponent<Animation>()) {
			state.normalizedTime = t;
			state.clip.SampleAnimation (gameObject, state.time);
		}
	}

	public override void Leave ()
	{
	}
}
