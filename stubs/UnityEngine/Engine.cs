// Stands in for the Unity engine: its loop in simulated time, the build list and the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The scene's objects, the prefabs and what waits on scaled time; runs one frame of 1/60 s.
	/// </summary>
	internal static class Engine
	{
		internal class Pending
		{
			internal MonoBehaviour owner;
			internal string method;
			internal IEnumerator routine;
			internal double due;
			internal float repeat;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> assets = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static List<Pending> pending = new List<Pending>();
		internal static bool laying;
		internal static bool framing;
		internal static int levelToLoad = -1;
		static double time;
		static double fixedTime;

		/// <summary>
		/// Calls the named method on the component when it has one, and returns what it returns.
		/// </summary>
		internal static object Call (Component target, string method, object parameter = null)
		{
			var info = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (info == null)
				return null;
			return info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : new[] { parameter }, null);
		}

		internal static void Schedule (MonoBehaviour owner, string method, IEnumerator routine, double delay, float repeat)
		{
			pending.Add(new Pending { owner = owner, method = method, routine = routine, due = time + delay, repeat = repeat });
		}

		/// <summary>
		/// Runs a coroutine to its next yield, and has it resumed after a WaitForSeconds, else next frame.
		/// </summary>
		internal static void Step (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				Schedule(owner, null, routine, routine.Current is WaitForSeconds wait ? wait.seconds : 0, 0);
		}

		internal static void Awake (GameObject holder)
		{
			foreach (var component in holder.components.ToArray())
				Call(component, "Awake");
		}

		/// <summary>
		/// Ends the current scene, has the host lay the one at that build index, then wakes its objects.
		/// </summary>
		internal static void Lay (int index)
		{
			objects.Clear();
			pending.Clear();
			Application.loadedLevel = index;
			laying = true;
			Application.scenes[index].Value();
			laying = false;
			foreach (var holder in objects.ToArray())
				Awake(holder);
		}

		static void CallEach (string method)
		{
			foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				Call(behaviour, method);
		}

		internal static void Frame ()
		{
			framing = true;
			double step = Time.timeScale / 60.0;
			time += step;
			foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				if (!behaviour.started) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			for (fixedTime += step; fixedTime >= 0.02 - 1e-9; fixedTime -= 0.02)
				CallEach("FixedUpdate");
			CallEach("Update");
			foreach (var waiting in pending.ToArray()) {
				if (waiting.due > time + 1e-9 || !pending.Contains(waiting))
					continue;
				if (waiting.repeat > 0)
					waiting.due += waiting.repeat;
				else
					pending.Remove(waiting);
				if (waiting.routine != null)
					Step(waiting.owner, waiting.routine);
				else
					Call(waiting.owner, waiting.method);
			}
			Input.Clear();
			foreach (var holder in destroyed) {
				objects.Remove(holder);
				pending.RemoveAll(p => p.owner.gameObject == holder);
			}
			destroyed.Clear();
			framing = false;
			if (levelToLoad >= 0) {
				int index = levelToLoad;
				levelToLoad = -1;
				Lay(index);
			}
		}
	}

	/// <summary>
	/// The build list, scene loading and the game's loop.
	/// </summary>
	public static class Application
	{
		/// <summary>
		/// The build list: each scene's name, in order, and how the host lays it.
		/// </summary>
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static int targetFrameRate;

		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0)
				Console.WriteLine("LoadLevel " + name + ": not in the build list");
			else
				LoadLevel(index);
		}

		/// <summary>
		/// Lays the scene at that build index at the end of the frame, or at once between frames.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Console.WriteLine("LoadLevel " + scenes[index].Key);
			if (Engine.framing)
				Engine.levelToLoad = index;
			else
				Engine.Lay(index);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		/// <summary>
		/// Unity's loop: runs frames of 1/60 s for that much game time.
		/// </summary>
		public static void Run (float seconds)
		{
			for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--)
				Engine.Frame();
		}
	}

	/// <summary>
	/// The touch, key and pointer position of the current frame.
	/// </summary>
	public static class Input
	{
		static bool touch;
		static KeyCode key;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown (int button)
		{
			return touch && button == 0;
		}

		public static bool GetKeyDown (KeyCode code)
		{
			return code != KeyCode.None && code == key;
		}

		/// <summary>
		/// Sets the touch, key and mouse position that the next frame reads.
		/// </summary>
		public static void SetNextFrame (bool touch, KeyCode key, Vector3 mousePosition)
		{
			Input.touch = touch;
			Input.key = key;
			Input.mousePosition = mousePosition;
		}

		internal static void Clear ()
		{
			touch = false;
			key = KeyCode.None;
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Time
	{
		/// <summary>
		/// How fast scaled time runs; 0 stops FixedUpdate, invokes and WaitForSeconds.
		/// </summary>
		public static float timeScale = 1;
	}
}
