// A stand-in for the Unity engine, not Unity itself: scene objects, components and the frame,
// with only the members that this project calls.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public readonly string name;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			scene.Add (this);
		}

		// Only active objects are found; null where none is.
		public static GameObject Find (string name)
		{
			return scene.Find (o => o.activeSelf && o.name == name);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.components.OfType<T> ().FirstOrDefault ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	// What Unity does by itself, which the host (the example or a test) calls in its place.
	public static class Engine
	{
		// A new empty scene; what the last one asked of Application is forgotten.
		public static void NewScene ()
		{
			GameObject.scene.Clear ();
			Application.quitRequested = false;
			Application.openedURL = Application.loadedLevel = null;
		}

		// One frame with these keys down in it: on active objects, each behaviour's Start once before
		// its first frame, then every FixedUpdate, then every Update, called by name.
		public static void RunFrame (params KeyCode[] keys)
		{
			Input.keysDown = keys;
			var behaviours = GameObject.scene.Where (o => o.activeSelf)
				.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var behaviour in behaviours.Where (b => !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			behaviours.ForEach (b => Call (b, "FixedUpdate"));
			behaviours.ForEach (b => Call (b, "Update"));
			Input.keysDown = new KeyCode[0];
		}

		static void Call (MonoBehaviour behaviour, string message)
		{
			behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (behaviour, null);
		}
	}
}
