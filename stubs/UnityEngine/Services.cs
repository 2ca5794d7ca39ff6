// Stand-in for the Unity engine's services (Time, Input, Application, PlayerPrefs, WWW, Debug, GUI,
// Screen): frame-counted time, input set by the host, no network, prefs in memory or in a text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get { return (float)Engine.time; } }
        public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelStart); } }
        public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }
    }

    public static class Input
    {
        internal static bool mouseDown;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        internal static void Clear()
        {
            mouseDown = false;
            touches = new Touch[0];
            keysDown.Clear();
            keysUp.Clear();
        }
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static NetworkReachability internetReachability;
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name)); }
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static void OpenURL(string url) { Engine.Log("[open " + url + "]"); }

        public static void Quit()
        {
            Engine.Quit = true;
            Engine.Log("[quit]");
        }
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string>();
        static string file;

        public static string GetString(string key) { return values.ContainsKey(key) ? values[key] : ""; }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        public static IEnumerable<KeyValuePair<string, string>> All() { return values.ToArray(); }

        // Keeps the prefs in the named text file (key, tab, value a line), or in memory alone when null.
        public static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
                if (line.Contains('\t')) values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
        }

        static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    // No network call: done at once, failing when the host has the device offline.
    public class WWW
    {
        public string error;

        public WWW(string url)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable) error = "no internet connection";
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message.ToString()); }
    }

    public static class GUI
    {
        // True in the frame in which the host presses the button with this label (a line break reads as a space).
        public static bool Button(Rect position, string text) { return Engine.guiPress == text.Replace('\n', ' '); }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
