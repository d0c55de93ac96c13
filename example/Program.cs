using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds a small scene in code, as a scene file would hold it, and runs the
/// stand-in's frame loop until the show quits.
/// </summary>
static class Program
{
	static void Main ()
	{
		GameObject music = new GameObject ("music");
		music.AddComponent<AudioSource> ().clip = AudioClip.Create ("song", 4 * 44100, 2, 44100, false);
		music.AddComponent<AudioListener> ();
		music.AddComponent<MusicShotTimer> ();

		Camera camera = new GameObject ("camera").AddComponent<Camera> ();
		Span (camera.gameObject.AddComponent<Shot> (), 1, 3);

		GameObject box = new GameObject ("box");
		Renderer boxRenderer = box.AddComponent<Renderer> ();
		Span (box.AddComponent<Active> (), 0.5f, 2.5f);

		GameObject castle = new GameObject ("castle");
		Span (castle.AddComponent<HupfburgWiggleLoop> (), 0, 4);

		Engine.Run (1f / 64, () => {
			if (Time.time % 1 == 0)
				Console.WriteLine ("{0} s: camera {1}, box {2}, castle at {3}", Time.time, camera.enabled ? "on" : "off",
					box.activeInHierarchy && boxRenderer.enabled ? "shows" : "hidden", castle.transform.localPosition);
		});
		Console.WriteLine ("show ended at {0} s", Time.time);
	}

	static void Span (TimedNode node, float start, float end)
	{
		node.start_seconds = start;
		node.end_seconds = end;
	}
}
