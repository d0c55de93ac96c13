/*
 * Keeps each listed object switched on only while the timeline time lies inside its entry's own
 * window, with both ends inclusive. Objects are switched directly, not through Scheduler.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class QueueOnOff : TimedNode
{
	[System.Serializable]
	struct Entry
	{
		public GameObject node;
		/// <summary>
		/// Absolute timeline time, not relative to the node's span.
		/// </summary>
		public float start;
		public float end;
	}

	[SerializeField] Entry[] entries;

	public override void Enter ()
	{
	}
	
	public override void Apply (float time)
	{
		List<GameObject> activate = new List<GameObject> ();
		List<GameObject> deactivate = new List<GameObject> ();

		for (int i=0; i<entries.Length; i++) {
			if (time >= entries [i].start && time <= entries [i].end) {
				activate.Add (entries [i].node);
			} else {
				deactivate.Add (entries [i].node);
			}
		}

		foreach (GameObject obj in activate) {
			if (!obj.activeSelf) {
				obj.SetActive (true);
			}
		}

		foreach (GameObject obj in deactivate) {
			// An object listed in several entries stays on if any of its windows holds, since
			// activation wins over deactivation.
			if (activate.Contains (obj)) {
				continue;
			}

			if (obj.activeSelf) {
				obj.SetActive (false);
			}
		}
	}

	public override void Leave ()
	{
	}
}
