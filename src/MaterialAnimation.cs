/*
 * Keyframes float, color and vector properties of one material over the node's time span. Time is
 * normalized to 0..1 across the span, then each track finds the pair of keys around it and
 * interpolates linearly. Before the first key a track holds the first value, and after the last
 * key it holds the last value. Keys are expected in ascending parameter order for the search to
 * pick the right pair.
 */
using UnityEngine;

[SerializeField]
public class MaterialAnimation : TimedNode
{
	#region Keys and Tracks
	
	[System.Serializable]
	struct ColorKey
	{
		/// <summary>
		/// Position of the key on the normalized 0..1 span, not in seconds.
		/// </summary>
		public float parameter;
		public Color value;
	}
	
	[System.Serializable]
	struct ColorTrack
	{
		/// <summary>
		/// Shader property name passed to SetColor.
		/// </summary>
		public string attribute;
		public ColorKey[] keys;
	}
	
	[System.Serializable]
	struct FloatKey
	{
		public float parameter;
		public float value;
	}
	
	[System.Serializable]
	struct FloatTrack
	{
		public string attribute;
		public FloatKey[] keys;
	}
	
	[System.Serializable]
	struct VectorKey
	{
		public float parameter;
		public Vector4 value;
	}
	
	[System.Serializable]
	struct VectorTrack
	{
		public string attribute;
		public VectorKey[] keys;
	}
	
	#endregion
	
	/// <summary>
	/// Values are written straight onto this material, so every renderer using it sees them.
	/// </summary>
	[SerializeField] Material target;
	[SerializeField] FloatTrack[] floatAnimations;
	[SerializeField] ColorTrack[] colorAnimations;
	[SerializeField] VectorTrack[] vectorAnimations;
	
	public override void Enter ()
	{
	}
	
	public override void Apply (float time)
	{
		// Example: a span of 10 to 20 s and a time of 15 gives t = 0.5.
		float t = (time - start_seconds) / (end_seconds - start_seconds);

		foreach (FloatTrack track in floatAnimations) {
			// An empty keys array throws here, so each track needs at least one key.
			if (track.keys [0].parameter > t) {
				target.SetFloat (track.attribute, track.keys [0].value);
			} else {
				bool found = false;
				int count = track.keys.Length;

				for (int i=1; i<count; i++) {
					if (track.keys [i].parameter > t) {
						// Example: keys at 0.2 (value 1) and 0.6 (value 3) with t 0.5 give ratio
						// 0.75 and value 2.5.
						float ratio = (t - track.keys [i - 1].parameter) /
						              (track.keys [i].parameter - track.keys [i - 1].parameter);

						target.SetFloat (track.attribute, (track.keys [i].value - track.keys [i - 1].value) * ratio + track.keys [i - 1].value);
						found = true;
						break;
					}
				}
			
				if (found) {
					continue;
				}

				// Reached only when t is at or past the last key's parameter, or the track has a
				// single key, so the last value holds.
				target.SetFloat (track.attribute, track.keys [count - 1].value);
			}
		}

		foreach (ColorTrack track in colorAnimations) {
			if (track.keys [0].parameter > t) {
				target.SetColor (track.attribute, track.keys [0].value);
			} else {
				bool found = false;
				int count = track.keys.Length;
				
				for (int i=1; i<count; i++) {
					if (track.keys [i].parameter > t) {
						float ratio = (t - track.keys [i - 1].parameter) /
							(track.keys [i].parameter - track.keys [i - 1].parameter);

						target.SetColor (track.attribute, Color.Lerp (track.keys [i - 1].value, track.keys [i].value, ratio) );
						found = true;
						break;
					}
				}
				
				if (found) {
					continue;
				}
				
				target.SetColor (track.attribute, track.keys [count - 1].value);
			}
		}

		foreach (VectorTrack track in vectorAnimations) {
			if (track.keys [0].parameter > t) {
				target.SetVector (track.attribute, track.keys [0].value);
			} else {
				bool found = false;
				int count = track.keys.Length;
				
				for (int i=1; i<count; i++) {
					if (track.keys [i].parameter > t) {
						float ratio = (t - track.keys [i - 1].parameter) /
							(track.keys [i].parameter - track.keys [i - 1].parameter);

						target.SetVector (track.attribute, Vector4.Lerp (track.keys [i - 1].value, track.keys [i].value, ratio) );
						found = true;
						break;
					}
				}
				
				if (found) {
					continue;
				}
				
				print (count - 1);
				target.SetVector (track.attribute, track.keys [count - 1].value);
			}
		}
	}
	
	public override void Leave ()
	{
	}
}
