using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scene, Timeline and Scheduler are static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds scenes in code, as a scene file would hold them, and plays them on the stand-in's frame loop.
/// </summary>
static class Scene
{
	public const float Step = 1f / 16;

	public static T Node<T> (float start, float end, GameObject gameObject = null) where T : TimedNode, new ()
	{
		T node = (gameObject ?? new GameObject ()).AddComponent<T> ();
		node.start_seconds = start;
		node.end_seconds = end;
		return node;
	}

	/// <summary>
	/// Plays the scene through MusicShotTimer with music of the given length.
	/// </summary>
	public static void Show (float length, System.Action<float> frame)
	{
		GameObject music = new GameObject ("music");
		music.AddComponent<AudioSource> ().clip = AudioClip.Create ("song", (int)(length * 1024), 1, 1024, false);
		music.AddComponent<AudioListener> ();
		music.AddComponent<MusicShotTimer> ();
		Run (length + 1, frame);
	}

	/// <summary>
	/// Runs frames, calling frame with the time after each, and quits after the given time.
	/// </summary>
	public static void Run (float seconds, System.Action<float> frame)
	{
		Engine.Run (Step, () => {
			frame (Time.time);
			if (Time.time >= seconds)
				Application.Quit ();
		});
	}

	/// <summary>
	/// Fills a field as the scene would, private [SerializeField] ones too.
	/// </summary>
	public static void Set (object target, string field, object value)
	{
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
	}

	/// <summary>
	/// An array of a script's private serialized struct, each item given as field name, value pairs.
	/// </summary>
	public static System.Array Structs (System.Type owner, string type, params object[][] items)
	{
		System.Type itemType = owner.GetNestedType (type, BindingFlags.NonPublic);
		System.Array array = System.Array.CreateInstance (itemType, items.Length);
		for (int i = 0; i < items.Length; i++) {
			object item = System.Activator.CreateInstance (itemType);
			for (int f = 0; f < items [i].Length; f += 2)
				Set (item, (string)items [i] [f], items [i] [f + 1]);
			array.SetValue (item, i);
		}
		return array;
	}

	public static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.True ((expected - actual).magnitude < 1e-3f, expected + " expected, not " + actual);
	}

	public static void Near (Quaternion expected, Quaternion actual)
	{
		Near (expected * new Vector3 (1, 2, 3), actual * new Vector3 (1, 2, 3));
	}
}

/// <summary>
/// A timed node that records what the timeline calls on it: Enter and Leave with the frame's time,
/// Apply with the time it is given.
/// </summary>
public class Probe : TimedNode
{
	public List<(string, float)> log = new List<(string, float)> ();

	public override void Enter () { log.Add (("Enter", Time.time)); }
	public override void Apply (float time) { log.Add (("Apply", time)); }
	public override void Leave () { log.Add (("Leave", Time.time)); }
}
