// Part of the Unity engine stand-in: audio clips and sources timed by the audio clock; no sound is made.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		double startedAt = double.NaN;

		public void Play ()
		{
			startedAt = AudioSettings.dspTime;
		}

		/// <summary>
		/// From Play until the clip's length has passed on the audio clock.
		/// </summary>
		public bool isPlaying { get { return AudioSettings.dspTime - startedAt < clip.length; } }
	}

	public class AudioListener : Behaviour { }

	public static class AudioSettings
	{
		public static double dspTime { get; internal set; }
	}
}
