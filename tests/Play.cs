using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's commands on fresh scenes and reads what they left behind.
/// </summary>
public abstract class Play : System.IDisposable
{
	protected Play()
	{
		Engine.Echo = false;
		Constants.ResetVariables();
		Constants.showAd = 0;
		Program.Start(null);
	}

	// No script may have thrown on the way.
	public void Dispose()
	{
		Assert.Empty(Engine.Errors);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	// A run after the tutorial, started as the menu's Play button starts it.
	protected static void StartRun()
	{
		PlayerPrefs.SetString("demoCheck", "demoFinished");
		Run("scene MenuScene", "press MenuController.ClickOnLaterButton", "tap Play", "wait 0.1");
	}

	// A cutter kills the runner and the save-me countdown runs out unpaid.
	protected static void Die() { Run("touch Cutter", "wait 4"); }

	protected static T Get<T>(string name) where T : Component { return Named(name).GetComponent<T>(); }

	protected static int Clones(string name) { return Engine.Objects().Count(go => go.name.StartsWith(name + "(Clone)") && go.activeInHierarchy); }

	protected static string Prefs(string key) { return PlayerPrefs.GetString(key); }

	protected static GameObject Named(string name) { return Engine.Objects().FirstOrDefault(go => go.name == name); }

	protected static string Text(string name)
	{
		GameObject go = Named(name);
		return go.GetComponent<TextMesh>() != null ? go.GetComponent<TextMesh>().text : go.GetComponent<UnityEngine.UI.Text>().text;
	}

	protected static bool Shown(string name) { return Named(name) != null && Named(name).activeInHierarchy; }
}
