// Stand-in for the Unity engine's player loop: the loaded scene, its frames, scene loading and the
// calls into scripts. The scenes themselves are built by the host (example/).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The scenes that Application.LoadLevel can load, by name.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		// Every object of the loaded scene, children included.
		public static List<GameObject> objects = new List<GameObject>();
		// Exceptions thrown by scripts: printed and kept, and the program goes on, as Unity does.
		public static List<Exception> errors = new List<Exception>();
		internal static string pending;

		// Takes a built object and its children out of the scene, to be used as a prefab.
		public static GameObject Prefab(GameObject gameObject)
		{
			gameObject.Leave();
			return gameObject;
		}

		// Empties the scene, builds the named one anew and runs its scripts' Start.
		public static void Load(string name)
		{
			foreach (GameObject gameObject in objects)
			{
				gameObject.inScene = false;
			}
			objects.Clear();
			pending = null;
			scenes[name]();
			StartAll();
		}

		// One frame: Start for new scripts, then Update, for active objects only.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			StartAll();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy)
				{
					Run(() => behaviour.Call("Update"));
				}
			}
			LoadPending();
		}

		static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Exception thrown = e is TargetInvocationException ? e.InnerException : e;
				errors.Add(thrown);
				Console.WriteLine("Exception: " + thrown);
			}
		}

		// Runs a press or a physics call; a level loaded in it takes effect afterwards.
		public static void Press(Action action)
		{
			Run(action);
			LoadPending();
		}

		static void StartAll()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Run(() => behaviour.Call("Start"));
				}
			}
		}

		static MonoBehaviour[] Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void LoadPending()
		{
			if (pending != null)
			{
				Load(pending);
			}
		}
	}

	public static class Application
	{
		// Takes effect after the current frame or press.
		public static void LoadLevel(string name)
		{
			Engine.pending = name;
		}

		// Stand-in for the browser: the URL is printed.
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
