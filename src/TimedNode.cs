/*
 * Base class for timeline-driven effects, holding a start and end time in seconds, a track, and
 * hooks for entering, updating within and leaving the span. OnCreate registers the node in
 * Timeline.nodes once and calls Leave so the node starts switched off.
 */
using UnityEngine;

[ExecuteInEditMode]
public abstract class TimedNode : MonoBehaviour
{
    public float start_seconds;
    public float end_seconds = 1;
	
	public int track;
	
	[HideInInspector]
	public float last_update = -1;

	public virtual void OnCreate ()
	{
		last_update = -1;
		
		if (!Timeline.nodes.Contains (this)) {
			Timeline.nodes.Add (this);
		}	
		
		// clean
		Leave ();
	}
	
    private void OnApplicationQuit ()
	{
		OnDestroy ();
	}
	
    protected virtual void OnDestroy ()
	{
		Timeline.nodes.Remove (this);
	}
	
	public abstract void Enter ();
    public abstract void Apply (float time);
    public abstract void Leave ();
}
