// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts,
// the example and the tests call. What would reach the player is one line on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public void SetActive (bool value)
		{
			active = value;
		}
	}

	public class MonoBehaviour : Object
	{
		readonly List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>> ();

		public void Invoke (string methodName, float time)
		{
			invokes.Add (new KeyValuePair<string, float> (methodName, Time.time + time));
		}

		// Calls the named method, private ones too, as the engine calls Awake, Start and Update.
		public void SendMessage (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, null);
		}

		// Engine side: runs the delayed calls that have fallen due.
		public void RunInvokes ()
		{
			List<KeyValuePair<string, float>> due = invokes.FindAll (call => call.Value <= Time.time);
			invokes.RemoveAll (call => call.Value <= Time.time);
			due.ForEach (call => SendMessage (call.Key));
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		// Engine side: the key that went down before this frame.
		public static KeyCode keyDown;

		public static bool GetKeyDown (KeyCode key)
		{
			return key == keyDown;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		// Engine side: the scene that LoadLevel asked for, loaded after the frame.
		public static string levelToLoad;
		public static event Action quitting;

		public static void LoadLevel (string name)
		{
			Console.WriteLine ("LoadLevel: " + name);
			levelToLoad = name;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL: " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("Quit:");
			if (quitting != null)
				quitting ();
		}
	}

	// Kept in playerprefs.txt in the current folder, one key=value a line.
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int> ();
					if (File.Exists (file))
						foreach (string[] pair in File.ReadAllLines (file).Select (line => line.Split ('=')))
							values [pair [0]] = int.Parse (pair [1]);
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
		}

		public static void DeleteAll ()
		{
			values = new Dictionary<string, int> ();
		}

		public static void Save ()
		{
			File.WriteAllLines (file, Values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public class AudioSource : Object
	{
		public float volume = 1;
		public bool mute;

		public void Play ()
		{
			Console.WriteLine ("Play: " + name);
		}

		public void Stop ()
		{
			Console.WriteLine ("Stop: " + name);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Object
	{
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
	// GUIManager's using needs one type here.
	public class EventSystem : MonoBehaviour
	{
	}
}
