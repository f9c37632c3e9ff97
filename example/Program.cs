// Plays the engine's part, as Unity does for the game: builds the scene, runs frames, fires the
// delayed calls and turns typed lines into button taps. Started with `dotnet run --project example`.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Engine
{
	/// <summary>
	/// Game seconds per frame, scaled by Time.timeScale; at scale 1, "wait 1.2" runs about 60
	/// frames.
	/// </summary>
	const float frameTime = 0.02f;

	// Shown when a scene loads; every other object of GUIManager starts hidden.
	static readonly string[] shown = { "buyModern", "buyDelta", "buyVictor", "MSG1Lock", "MSG2Lock", "D414G1Lock", "D414G2Lock", "V576GLock" };

	public GUIManager gui;
	public SoundManager sound;
	public bool quit;
	MonoBehaviour[] scripts;

	public Engine ()
	{
		// Application.Quit raises quitting, and quit then ends the read loop in Main.
		Application.quitting += () => quit = true;
		Load ("main menui");
	}

	void Load (string level)
	{
		// Cleared first: Frame, called at the end of Load, would otherwise find the old name and
		// load the same scene again and again.
		Application.levelToLoad = null;
		GameManager game = new GameManager ();
		// Only "main menui" starts in MENU; any other name, such as "HeliScene" or "myScene",
		// starts in GAME.
		game.mainstate = level == "main menui" ? GameManager.MainStates.MENU : GameManager.MainStates.GAME;
		sound = new SoundManager ();
		sound.buttonClick = new AudioSource { name = "click" };
		sound.enemyFiring = new AudioSource { name = "enemyFiring" };
		// s1 holds both effects; Display and the pause test walk s1 and then m1.
		sound.s1 = new[] { sound.buttonClick, sound.enemyFiring };
		sound.m1 = new[] { new AudioSource { name = "music" } };
		GunHanddle guns = new GunHanddle ();
		// Must be set before Awake below, which picks CurrentGun out of guns.
		guns.guns = new[] {
			new GunHanddle.Gun { ClipSize = 5, Clip = 5, Magazine = 3 },
			new GunHanddle.Gun { ClipSize = 7, Clip = 7, Magazine = 4 },
			new GunHanddle.Gun { ClipSize = 10, Clip = 10, Magazine = 5 },
			new GunHanddle.Gun { ClipSize = 12, Clip = 12, Magazine = 6 }
		};
		gui = new GUIManager ();
		// Each public GameObject or Text field of GUIManager gets a new object named after the
		// field, which is how Display and the tests find it; fields of other types are left alone.
		foreach (FieldInfo field in typeof (GUIManager).GetFields ())
		{
			if (field.FieldType == typeof (GameObject))
			{
				GameObject panel = new GameObject (field.Name);
				panel.SetActive (shown.Contains (field.Name));
				field.SetValue (gui, panel);
			}
			else if (field.FieldType == typeof (Text))
				field.SetValue (gui, new Text { name = field.Name });
		}
		// As in Unity, every script gets Awake before any gets Start, so each Start can use the
		// Instance set in any Awake.
		scripts = new MonoBehaviour[] { game, new ScoreManager (), sound, guns, new ads_code (), gui };
		foreach (MonoBehaviour script in scripts)
			script.SendMessage ("Awake");
		foreach (MonoBehaviour script in scripts)
			script.SendMessage ("Start");
		Frame ();
	}

	void Frame ()
	{
		// The clock moves before Update, so a delayed call is compared with this frame's time.
		Time.time += frameTime * Time.timeScale;
		foreach (MonoBehaviour script in scripts)
			script.SendMessage ("Update");
		foreach (MonoBehaviour script in scripts)
			script.RunInvokes ();
		// A pressed key lasts exactly one frame.
		Input.keyDown = KeyCode.None;
		// A scene asked for during the frame loads after it, and Load runs the new scene's first
		// frame.
		if (Application.levelToLoad != null)
			Load (Application.levelToLoad);
	}

	/// <summary>
	/// A public method of GUIManager taps that button; "escape" presses the back key; "wait SECONDS"
	/// lets game time pass; "NAME=VALUE" sets a script's int field. Then one frame runs.
	/// </summary>
	public void Command (string line)
	{
		MethodInfo button = typeof (GUIManager).GetMethod (line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		string[] pair = line.Split ('=');
		float seconds;
		int value;
		// A button name wins over the other forms; a "wait" with an unreadable number falls
		// through to the NAME=VALUE branch and is reported there.
		if (button != null && button.GetParameters ().Length == 0)
			button.Invoke (gui, null);
		else if (line == "escape")
			Input.keyDown = KeyCode.Escape;
		else if (line.StartsWith ("wait ") && float.TryParse (line.Substring (5), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			for (float end = Time.time + seconds; Time.time < end;)
				Frame ();
		else if (pair.Length != 2 || !int.TryParse (pair [1], out value) || !SetField (pair [0], value))
			Console.WriteLine ("nothing here is called " + line);
		// One more frame runs in every case, even after a wait or an unknown line.
		Frame ();
	}

	/// <summary>
	/// Sets the first public int field with this name, in the order of scripts, and returns false
	/// when no script has one.
	/// </summary>
	bool SetField (string name, int value)
	{
		foreach (MonoBehaviour script in scripts)
		{
			FieldInfo field = script.GetType ().GetField (name);
			if (field != null && field.FieldType == typeof (int))
			{
				field.SetValue (script, value);
				return true;
			}
		}
		return false;
	}

	public string Display ()
	{
		// Lists the names of active panels, each Text with non-empty text, and every sound's
		// volume and mute.
		object[] values = typeof (GUIManager).GetFields ().Select (field => field.GetValue (gui)).ToArray ();
		return "active: " + string.Join (" ", values.OfType<GameObject> ().Where (panel => panel.activeSelf).Select (panel => panel.name)) + "\n"
			+ string.Concat (values.OfType<Text> ().Where (text => !string.IsNullOrEmpty (text.text)).Select (text => text.name + ": " + text.text + "\n"))
			+ "sound: " + string.Join (" ", sound.s1.Concat (sound.m1).Select (source => source.name + "=" + source.volume + (source.mute ? " muted" : ""))) + "\n";
	}
}

static class Program
{
	static void Main ()
	{
		Engine engine = new Engine ();
		Console.Write (engine.Display ());
		string line;
		// Ends on quit or at end of input; saved values reach playerprefs.txt only through the
		// Save after the loop.
		while (!engine.quit && (line = Console.ReadLine ()) != null)
		{
			engine.Command (line);
			Console.Write (engine.Display ());
		}
		PlayerPrefs.Save ();
	}
}
