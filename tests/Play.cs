using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's commands on fresh scenes and reads what they left behind.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		Engine.Echo = false;
		Constants.ResetVariables();
		Constants.showAd = 0;
		Program.Start(null);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	protected static string Prefs(string key) { return PlayerPrefs.GetString(key); }

	protected static GameObject Named(string name) { return Engine.Objects().FirstOrDefault(go => go.name == name); }

	protected static string Text(string name)
	{
		GameObject go = Named(name);
		return go.GetComponent<TextMesh>() != null ? go.GetComponent<TextMesh>().text : go.GetComponent<UnityEngine.UI.Text>().text;
	}

	protected static bool Shown(string name) { return Named(name) != null && Named(name).activeInHierarchy; }
}
