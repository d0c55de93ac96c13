// Part of the Unity engine stand-in: the frame loop, time, input, the application, the log and resources.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Plays the engine's part for a scene built in code: runs its frames until Application.Quit.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static long frame;

		/// <summary>
		/// Runs frames of step seconds, calling afterFrame after each, until Application.Quit; then
		/// sends OnApplicationQuit and unloads the scene.
		/// </summary>
		public static void Run (float step, Action afterFrame)
		{
			Application.isPlaying = true;
			Application.quitting = false;
			try {
				for (frame = 0; !Application.quitting; frame++) {
					Time.time = (float)(frame * (double)step);
					Time.deltaTime = step;
					AudioSettings.dspTime = frame * (double)step;
					Frame ();
					afterFrame ();
				}
				foreach (MonoBehaviour behaviour in Find<MonoBehaviour> (false))
					behaviour.Send ("OnApplicationQuit");
			} finally {
				objects.Clear ();
				Input.held.Clear ();
				Application.isPlaying = false;
			}
		}

		static void Frame ()
		{
			List<MonoBehaviour> behaviours = Find<MonoBehaviour> (false);
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy) {
					behaviour.awoken = true;
					behaviour.Send ("Awake");
				}
			foreach (MonoBehaviour behaviour in behaviours)
				if (Live (behaviour) && behaviour.awoken && !behaviour.started) {
					behaviour.started = true;
					behaviour.Send ("Start");
				}
			Physics.Step (Time.deltaTime);
			Call (behaviours, "Update");
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour)
					behaviour.RunInvokes ();
			foreach (MonoBehaviour behaviour in behaviours)
				if (Live (behaviour))
					behaviour.RunCoroutines ();
			Call (behaviours, "LateUpdate");
			foreach (Camera camera in Find<Camera> (true))
				if (camera.enabled)
					camera.gameObject.Send ("OnRenderImage", new Texture { color = camera.backgroundColor }, camera.targetTexture ?? new RenderTexture ());
		}

		static void Call (List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour behaviour in behaviours)
				if (Live (behaviour) && behaviour.started)
					behaviour.Send (message);
		}

		static bool Live (MonoBehaviour behaviour)
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static List<T> Find<T> (bool activeOnly)
		{
			return objects.Where (o => o.activeInHierarchy || !activeOnly).SelectMany (o => o.components.OfType<T> ()).ToList ();
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		internal static bool quitting;

		public static bool isPlaying { get; internal set; }

		public static void Quit ()
		{
			quitting = true;
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		/// <summary>
		/// Holds the key down until the frame loop ends, in the player's place.
		/// </summary>
		public static void Hold (KeyCode key)
		{
			held.Add (key);
		}
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Every live object of the type in the scene, inactive ones too.
		/// </summary>
		public static Object[] FindObjectsOfTypeAll (Type type)
		{
			return Engine.objects.SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray<Object> ();
		}

		/// <summary>
		/// Cuts the PNG at Resources/path.png beside the program into square sprites, left to right;
		/// empty when there is none.
		/// </summary>
		public static T[] LoadAll<T> (string path) where T : Object
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file))
				return new T[0];
			byte[] png = File.ReadAllBytes (file);
			int width = BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (16)), height = BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (20));
			return Enumerable.Range (0, width / height).Select (i => (T)(Object)new Sprite { name = path + "_" + i }).ToArray ();
		}
	}
}
