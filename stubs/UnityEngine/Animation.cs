// Part of the Unity engine stand-in: animation clips of one local-position curve, and their states by name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		readonly List<(float time, Vector3 position)> keys = new List<(float, Vector3)> ();

		public float length { get { return keys [keys.Count - 1].time; } }

		/// <summary>
		/// Adds a key of the local-position curve; keys are added in time order, two at least.
		/// </summary>
		public void AddKey (float time, Vector3 localPosition)
		{
			keys.Add ((time, localPosition));
		}

		/// <summary>
		/// Poses the object's local position by the curve at time, holding the end keys outside it.
		/// </summary>
		public void SampleAnimation (GameObject go, float time)
		{
			int i = 1;
			while (i < keys.Count - 1 && keys [i].time < time)
				i++;
			var (a, b) = (keys [i - 1], keys [i]);
			go.transform.localPosition = Vector3.Lerp (a.position, b.position, (time - a.time) / (b.time - a.time));
		}
	}

	public class AnimationState
	{
		public AnimationClip clip { get; internal set; }
		public float time;

		public float normalizedTime {
			get { return time / clip.length; }
			set { time = value * clip.length; }
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public void AddClip (AnimationClip clip, string newName)
		{
			states [newName] = new AnimationState { clip = clip };
		}

		public AnimationState this [string name] { get { return states [name]; } }

		public IEnumerator GetEnumerator ()
		{
			return states.Values.GetEnumerator ();
		}
	}
}
