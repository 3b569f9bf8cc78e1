// Stand-in for the Unity engine: the player loop, scene loading, time, screen, input, saved prefs and logging.
// Engine is the stand-in's own entry for the host; the rest keeps the names of Unity's API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static List<GameObject> objects = new List<GameObject>();

		internal static string pending_scene;

		private static Vector2? queued_click;

		internal static Vector2? click;

		public static string scene { get; private set; }

		// what the last frame drew, in order
		public static readonly List<Drawn> drawn = new List<Drawn>();

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void LoadScene(string name)
		{
			objects = new List<GameObject>();
			scene = name;
			scenes[name]();
		}

		// the first GUI.Button of the next frame whose rect holds this point returns true, once
		public static void QueueClick(float x, float y)
		{
			queued_click = new Vector2(x, y);
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			bool started = true;
			while (started)
			{
				started = false;
				foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
				{
					if (behaviour.gameObject.activeInHierarchy)
					{
						behaviour.started = true;
						started = true;
						Call(behaviour, "Start", null);
					}
				}
			}
			Send("Update");
			drawn.Clear();
			click = queued_click;
			queued_click = null;
			Send("OnGUI");
			click = null;
			if (pending_scene != null)
			{
				string name = pending_scene;
				pending_scene = null;
				LoadScene(name);
			}
		}

		private static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		private static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && behaviour.gameObject.activeInHierarchy)
				{
					Call(behaviour, message, null);
				}
			}
		}

		internal static void Call(MonoBehaviour behaviour, string message, object value)
		{
			Type type = behaviour.GetType();
			MethodInfo method;
			if (!methods.TryGetValue((type, message), out method))
			{
				method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, message)] = method;
			}
			if (method != null)
			{
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null);
			}
		}
	}

	public static class Application
	{
		// the scene is replaced after the frame that asks for it
		public static void LoadLevel(string name)
		{
			Engine.pending_scene = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("page opened: " + url);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 1280;

		public static int height = 720;
	}

	public struct Touch
	{
		// counted from the bottom left of the screen, as Unity does
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static Vector3 acceleration;
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static float GetFloat(string key)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is float ? (float)value : 0f;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}
}
