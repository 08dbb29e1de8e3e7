// Stand-in for the Unity engine: only the members that the game's scripts call, and a small player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		List<Component> components = new List<Component>();
		public bool activeSelf = true;

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		// Calls the method of that name on every component, as a message or a button's OnClick would.
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no component has is silently skipped here, whereas Unity's SendMessage
			// by default logs an error when nothing receives it.
			foreach (Component component in components)
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(component, value == null ? null : new[] { value });
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { PlayerLoop.Run(routine); }

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	// The engine's player loop: loads a scene's objects and runs frames.
	public static class PlayerLoop
	{
		public static float time;
		static GameObject[] scene = { };
		static List<IEnumerator> routines = new List<IEnumerator>();

		public static void Load(params GameObject[] objects)
		{
			foreach (GameObject old in scene)
				old.SendMessage("OnDisable");
			routines.Clear();
			scene = objects;
			foreach (GameObject loaded in scene)
			{
				loaded.SendMessage("Awake");
				loaded.SendMessage("OnEnable");
			}
			// Start runs at once inside Load here, while Unity calls it just before an object's
			// first Update.
			foreach (GameObject loaded in scene)
				loaded.SendMessage("Start");
		}

		public static void Frame()
		{
			time += Time.deltaTime;
			// Inactive objects still get Update here, unlike in Unity.
			foreach (GameObject loaded in scene)
				loaded.SendMessage("Update");
			foreach (IEnumerator routine in routines.ToArray())
				if ((!(routine.Current is YieldInstruction wait) || wait.done) && !routine.MoveNext())
					routines.Remove(routine);
		}

		internal static void Run(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add(routine);
		}
	}

	public class YieldInstruction
	{
		internal virtual bool done { get { return true; } }
	}

	public class WaitForSeconds : YieldInstruction
	{
		float until;
		public WaitForSeconds(float seconds) { until = PlayerLoop.time + seconds; }
		internal override bool done { get { return until <= PlayerLoop.time; } }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool allowSceneActivation = true;

		internal override bool done
		{
			get
			{
				if (allowSceneActivation)
					Application.loadedLevelName = scene;
				return allowSceneActivation;
			}
		}
	}

	public class WWW : YieldInstruction
	{
		public string error;

		public WWW(string url)
		{
			try
			{
				// Blocks for up to ten seconds in the constructor, while Unity's WWW downloads in
				// the background.
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
					client.GetAsync(url).Result.EnsureSuccessStatusCode();
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	public static class Application
	{
		public static string identifier = Environment.GetEnvironmentVariable("BUNDLE_ID") ?? "com.example.game";
		public static string loadedLevelName;
		public static bool hasQuit;

		public static AsyncOperation LoadLevelAsync(string name) { return new AsyncOperation { scene = name }; }
		/// <summary>
		/// Only prints the index, where Unity would load that scene.
		/// </summary>
		public static void LoadLevel(int index) { Console.WriteLine("Loading scene " + index); }
		public static void Quit() { hasQuit = true; Console.WriteLine("Quit"); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts a fixed quarter second, unlike Unity, which measures each frame.
		/// </summary>
		public static float deltaTime = 0.25f;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// Keeps its values in a text file in the working folder.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values = File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { return values.GetValueOrDefault(key, defaultValue); }

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll()
		{
			values.Clear();
			File.Delete(file);
		}
	}

	public class Sprite
	{
		public string name;
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public float fillAmount;
	}

	public class Button : MonoBehaviour
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IScore
	{
		long value { get; }
	}
}
