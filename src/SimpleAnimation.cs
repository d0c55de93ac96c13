/*
 * Animates local position, rotation and scale between keyframes placed on the node's span,
 * normalized to 0..1. Keys are sorted by time once in Awake. Each Apply finds the first key at or
 * after the current time and interpolates from the key before it, holding the first or last key
 * outside the range.
 */
using UnityEngine;
using System;

public class SimpleAnimation : TimedNode
{
	/// <summary>
	/// Inside this class the name Transform refers to this nested type; the inherited transform
	/// property is still a UnityEngine.Transform.
	/// </summary>
	[System.Serializable]
	public class Transform
	{
		public float time;
		public Vector3 translation;
		/// <summary>
		/// Euler angles in degrees, converted with Quaternion.Euler.
		/// </summary>
		public Vector3 rotation;
		public Vector3 scale = Vector3.one;
	}
	
	[SerializeField]
	public Transform[] keys = new Transform[0];
	
	public bool timeAsParameter = true;
	
	public void Awake ()
	{
		Array.Sort (keys, (x, y) => x.time.CompareTo (y.time));
	}
	
	public override void Enter ()
	{
	}
	
	public override void Apply (float time)
	{
		time =(time - start_seconds) / (end_seconds - start_seconds);

		if (keys.Length == 0) {
			return;
		}
		
		// There is no return here, so the loop below runs with a negative t, which Lerp and Slerp
		// clamp, again giving the first key.
		if (time < keys [0].time) {
			transform.localPosition = keys [0].translation;
			transform.localRotation = Quaternion.Euler (keys [0].rotation);
			transform.localScale = keys [0].scale;
		}
		
		for (int i=1; i<keys.Length; i++) {
			if (keys [i].time < time) {
				continue;
			}
			
			// Example: keys at 0.2 and 0.6 with a time of 0.5 give t 0.75.
			float t = (time - keys [i - 1].time) / (keys [i].time - keys [i - 1].time);
			transform.localPosition = Vector3.Lerp (keys [i - 1].translation, keys [i].translation, t);
			transform.localRotation =
				Quaternion.Slerp (Quaternion.Euler (keys [i - 1].rotation), Quaternion.Euler (keys [i].rotation), t);
			transform.localScale = Vector3.Lerp (keys [i - 1].scale, keys [i].scale, t);
			return;
		}
		
		transform.localPosition = keys [keys.Length - 1].translation;
		transform.localRotation = Quaternion.Euler (keys [keys.Length - 1].rotation);
		transform.localScale = keys [keys.Length - 1].scale;
	}
	
	public override void Leave ()
	{
	}
}
