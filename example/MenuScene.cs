// Plays Unity's part for the main menu on the engine stand-in: makes the menu scene's objects,
// runs its frames, and reads the back key and button presses from standard input, one a line.
using System;
using System.Reflection;
using UnityEngine;

public static class MenuScene
{
	static readonly string[] Objects = { "MenuPanel", "LevelPanel", "QuitPanel", "SoundOn", "SoundOff", "MusicOn", "MusicOff", "Help" };

	// A new menu scene, all its objects active, as GameManager.Start expects.
	public static GameManager Load ()
	{
		Engine.NewScene ();
		var holder = new GameObject ("GameManager");
		holder.AddComponent<AudioSource> ();
		var game = holder.AddComponent<GameManager> ();
		game.TapSound = new AudioClip ("TapSound");
		game.TapSound2 = new AudioClip ("TapSound2");
		foreach (var name in Objects)
			new GameObject (name);
		return game;
	}

	// The names of the scene's objects that show.
	public static string Shown ()
	{
		return string.Join (" ", Array.FindAll (Objects, name => GameObject.Find (name) != null));
	}

	static void Main ()
	{
		var game = Load ();
		var audio = game.GetComponent<AudioSource> ();
		Engine.RunFrame ();
		Report (audio);
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
			if (line == "Escape") {
				Engine.RunFrame (KeyCode.Escape);
			} else {
				var handler = typeof (GameManager).GetMethod (line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (handler == null) {
					Console.WriteLine ("no handler named '" + line + "'");
					continue;
				}
				handler.Invoke (game, null);
				Engine.RunFrame ();
			}
			Report (audio);
		}
	}

	static void Report (AudioSource audio)
	{
		Console.WriteLine ("shown: " + Shown () + " | loop " + (audio.isPlaying ? "playing" : "stopped")
			+ (audio.lastOneShot != null ? " | tap " + audio.lastOneShot.name : "")
			+ (Application.loadedLevel != null ? " | load scene " + Application.loadedLevel : "")
			+ (Application.openedURL != null ? " | open " + Application.openedURL : "")
			+ (Application.quitRequested ? " | quit" : ""));
		audio.lastOneShot = null;
		Application.loadedLevel = Application.openedURL = null;
	}
}
