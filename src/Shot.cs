/*
 * Turns on the camera of this object for the node's time span and turns it off when the span ends.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class Shot : TimedNode
{
	public override void Enter ()
	{
		GetComponent<Camera> ().enabled = true;
	}
	
	public override void Apply (float time)
	{

	}
	
	public override void Leave ()
	{
		GetComponent<Camera> ().enabled = false;
	}
}
