// A stand-in for the Unity engine's audio, not Unity itself: nothing is heard; what was played is
// kept so that a caller can tell.
namespace UnityEngine
{
	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		// The clip that PlayOneShot played last; the host may clear it.
		public AudioClip lastOneShot;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			lastOneShot = clip;
		}
	}

	public class AudioClip
	{
		public readonly string name;

		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
