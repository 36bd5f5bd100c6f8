// A stand-in for the Unity engine, not Unity itself: Application, Time, Input and the UnityEngine.UI
// namespace, with only the members that this project calls.
namespace UnityEngine
{
	// No process exit, browser or scene load here: what was asked is kept for the host to show.
	public static class Application
	{
		public static bool quitRequested;
		public static string openedURL;
		public static string loadedLevel;

		public static void Quit ()
		{
			quitRequested = true;
		}

		public static void OpenURL (string url)
		{
			openedURL = url;
		}

		public static void LoadLevel (string name)
		{
			loadedLevel = name;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static KeyCode[] keysDown = new KeyCode[0];

		// True only in the frame in which the key went down.
		public static bool GetKeyDown (KeyCode key)
		{
			return System.Array.IndexOf (keysDown, key) >= 0;
		}
	}
}

namespace UnityEngine.UI
{
	// GameManager imports this namespace but uses none of its types.
	class Placeholder
	{
	}
}
