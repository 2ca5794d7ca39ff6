/*
 * Reads commands from standard input, one per line, and turns each into calls on the simulated
 * engine until Engine.Quit is set or input ends. Start resets the engine, opens the optional prefs
 * file, registers the scenes, loads MenuScene and runs one frame. Run strips any text after '#'
 * from the line, then splits it into a verb and a single argument. Each verb has its own case in a
 * switch: waits, taps, touches, swipes, the back key, network and pause changes, scene loads and
 * direct calls on components. Press, Touch and scene run a frame after acting, and Show prints the
 * visible labels, the sliders and the stored prefs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part of loading the scenes and handing the player's typed
/// commands to the scripts. Usage: dotnet run --project example [-- PREFS_FILE] &lt; commands
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// The first command-line argument is the prefs file; with no arguments, null is passed.
		Start(args.Length > 0 ? args[0] : null);
		string line;
		// Quit is tested before the next read, so once a command sets it no further input line is
		// consumed.
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Start(string prefsFile)
	{
		Engine.Reset(0);
		PlayerPrefs.Open(prefsFile);
		Scenes.Register();
		Engine.Load("MenuScene");
		Engine.Frame();
	}

	public static void Run(string line)
	{
		// "tap Play # start" becomes "tap Play", and a line holding only a comment becomes empty
		// and is skipped.
		line = line.Split('#')[0].Trim();
		if (line == string.Empty) return;
		// At most two parts, so the argument keeps its spaces: "press A.B 3" gives verb "press"
		// and argument "A.B 3".
		string[] words = line.Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			// Invariant culture makes "0.5" parse the same on every locale.
			case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "tap": Tap(arg); break;
			case "press": Press(arg); break;
			// Only "down" swipes downward; any other argument, including none, swipes up.
			case "swipe": Swipe(arg == "down" ? -100 : 100); break;
			case "doubletap": Engine.Touch(new Touch { position = new Vector2(400, 240), phase = TouchPhase.Began, tapCount = 2 }); break;
			case "back": Engine.Key(KeyCode.Escape, true); Engine.Key(KeyCode.Escape, false); break;
			case "touch": Touch(arg); break;
			case "gui": Engine.Gui(arg); break;
			case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
			case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
			case "background": Engine.Broadcast("OnApplicationPause", true); break;
			case "foreground": Engine.Broadcast("OnApplicationPause", false); break;
			case "scene": Engine.Load(arg); Engine.Frame(); break;
			case "show": Show(); break;
			default: Engine.Log("unknown command: " + line); break;
		}
	}

	static GameObject Find(string name, bool active)
	{
		// With active true only objects active in the hierarchy match; with false inactive ones
		// match too. The first match in Engine.Objects order wins.
		return Engine.Objects().FirstOrDefault(go => go.name == name && (go.activeInHierarchy || !active));
	}

	static void Tap(string name)
	{
		GameObject go = Find(name, true);
		if (go == null) Engine.Log("no active object " + name);
		else Engine.Tap(go);
	}

	// Calls a public method of an active component, as a UI button's On Click does.
	static void Press(string arg)
	{
		string[] words = arg.Split(' ');
		string[] names = words[0].Split('.');
		// The type is looked up by name in the assembly that holds the game's scripts, so a plain
		// class name such as MenuController works.
		Type type = typeof(MenuController).Assembly.GetType(names[0]);
		GameObject go = type == null ? null : Engine.Objects().FirstOrDefault(o => o.activeInHierarchy && o.GetComponent(type) != null);
		if (go == null)
		{
			Engine.Log("no active " + names[0]);
			return;
		}
		MethodInfo method = type.GetMethod(names[1]);
		object[] args = null;
		if (words.Length > 1)
		{
			int number;
			// One argument at most: "5" is passed as the int 5, while any other word is looked up
			// as an object name, inactive objects included.
			args = new object[] { int.TryParse(words[1], out number) ? (object)number : Find(words[1], false) };
		}
		Engine.Try(() => method.Invoke(go.GetComponent(type), args));
		// The frame lets the scripts react to the call before the next command.
		Engine.Frame();
	}

	static void Swipe(float dy)
	{
		// Swipes, like doubletap, start at the fixed screen point (400, 240).
		Vector2 start = new Vector2(400, 240);
		Engine.Touch(new Touch { position = start, phase = TouchPhase.Began, tapCount = 1 });
		// With dy -100 the Moved and Ended touches both sit at (400, 140).
		Engine.Touch(new Touch { position = new Vector2(start.x, start.y + dy), phase = TouchPhase.Moved, tapCount = 1 });
		Engine.Touch(new Touch { position = new Vector2(start.x, start.y + dy), phase = TouchPhase.Ended, tapCount = 1 });
	}

	// The runner's collider meets the first active object whose name starts with the given one.
	static void Touch(string name)
	{
		GameObject runner = Find("MonkeyCollider", true);
		// The name is a prefix, so any object whose name begins with it can match, as long as it
		// has a collider.
		GameObject other = Engine.Objects().FirstOrDefault(go => go.activeInHierarchy && go.name.StartsWith(name) && go.GetComponent<Collider2D>() != null);
		if (runner == null || other == null)
		{
			Engine.Log("nothing to touch: " + name);
			return;
		}
		Engine.Contact(runner.GetComponent<Collider2D>(), other.GetComponent<Collider2D>());
		Engine.Frame();
	}

	static void Show()
	{
		foreach (GameObject go in Engine.Objects().Where(o => o.activeInHierarchy))
		{
			// An object with more than one of these components prints one line per component.
			if (go.GetComponent<TextMesh>() != null) Engine.Log(go.name + ": " + go.GetComponent<TextMesh>().text);
			if (go.GetComponent<Text>() != null) Engine.Log(go.name + ": " + go.GetComponent<Text>().text);
			if (go.GetComponent<Slider>() != null) Engine.Log(go.name + ": " + go.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture));
		}
		// Prefs print as key=value pairs separated by spaces.
		Engine.Log("prefs: " + string.Join(" ", PlayerPrefs.All().Select(p => p.Key + "=" + p.Value)));
	}
}
