// Stand-in for the Unity player loop. Not part of Unity's API: the small driver that the example
// and the tests use to register scenes, run frames, set input, hand in contacts and reset everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly this long, unlike Unity's frames, whose length varies. Fixed
        /// steps use the same length, so at time scale 1 each Frame runs one FixedUpdate, at 0.5
        /// one every second frame, and at 0 none.
        /// </summary>
        public const float FrameTime = 0.02f;
        public static readonly List<string> Lines = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static bool Echo = true, Quit;

        class Timer { public MonoBehaviour b; public string method; public double due; public long frame; public IEnumerator routine; public object wait; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        static List<Timer> invokes = new List<Timer>(), routines = new List<Timer>();
        static List<Action> later = new List<Action>();
        static bool building;
        static long frame;
        static int pendingLevel = -1;
        internal static int loadedLevel;
        internal static double time, levelStart, realtime, fixedTime;
        internal static string guiPress;

        public static void Reset(int seed)
        {
            foreach (GameObject go in objects.ToArray()) Remove(go);
            scenes.Clear(); invokes.Clear(); routines.Clear(); later.Clear(); Lines.Clear(); Errors.Clear();
            Quit = false; frame = 0; pendingLevel = -1; loadedLevel = 0; guiPress = null;
            time = levelStart = realtime = fixedTime = 0;
            Time.timeScale = 1;
            Input.Clear();
            PlayerPrefs.Open(null);
            Application.internetReachability = NetworkReachability.NotReachable;
            Random.generator = new System.Random(seed);
            FB.Reset();
            Soomla.Store.SoomlaStore.Reset();
            StartApp.StartAppWrapper.adsShown = 0;
        }

        public static void Log(string line)
        {
            Lines.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        // --- scenes and objects ---
        public static void Register(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
        public static void Load(string name) { DoLoad(SceneIndex(name)); }
        internal static void RequestLoad(int level) { pendingLevel = level; }

        static void DoLoad(int level)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept) Remove(go);
            loadedLevel = level;
            levelStart = time;
            Log("[load " + scenes[level].Key + "]");
            building = true;
            try { scenes[level].Value(); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray()) AwakeTree(go);
            foreach (GameObject go in objects.ToArray())
                if (go.kept) go.SendMessage("OnLevelWasLoaded", level);
        }

        // A template that the host made: kept out of the scene, only copied by Instantiate.
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            go.inScene = false;
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        internal static void Add(GameObject go) { objects.Add(go); go.inScene = true; }
        public static IEnumerable<GameObject> Objects() { return objects.ToArray(); }

        internal static void Remove(GameObject go)
        {
            go.destroyed = true;
            go.inScene = false;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy", null);
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            }
            foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        // --- calls by name, as the engine makes them ---
        internal static void Call(Component c, string name, object value)
        {
            var key = new KeyValuePair<Type, string>(c.GetType(), name);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
                methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            Try(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }));
        }

        public static void Try(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                string line = e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim();
                Errors.Add(line);
                Log(line);
            }
        }

        static void EachBehaviour(Action<MonoBehaviour> action)
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour && !c.destroyed && go.activeInHierarchy) action((MonoBehaviour)c);
        }

        static void Start(MonoBehaviour b)
        {
            if (b.started) return;
            b.started = true;
            Call(b, "Start", null);
        }

        public static void Broadcast(string name, object value) { EachBehaviour(b => Call(b, name, value)); }

        // --- timers ---
        internal static void Schedule(MonoBehaviour b, string method, float delay)
        {
            invokes.Add(new Timer { b = b, method = method, due = time + delay, frame = frame });
        }

        internal static void Cancel(MonoBehaviour b, string method) { invokes.RemoveAll(t => t.b == b && t.method == method); }
        internal static void Later(Action action) { later.Add(action); }

        internal static void StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            var t = new Timer { b = b, routine = routine };
            if (Step(t)) routines.Add(t);
        }

        static bool Step(Timer t)
        {
            bool more = false;
            Try(() => more = t.routine.MoveNext());
            t.frame = frame;
            t.wait = more ? t.routine.Current : null;
            WaitForSeconds w = t.wait as WaitForSeconds;
            if (w != null) t.due = time + w.seconds;
            return more;
        }

        // --- one frame ---
        public static void Frame()
        {
            frame++;
            realtime += FrameTime;
            time += FrameTime * Time.timeScale;
            EachBehaviour(Start);
            while (fixedTime + FrameTime <= time + 1e-6)
            {
                fixedTime += FrameTime;
                EachBehaviour(b => { Start(b); Call(b, "FixedUpdate", null); });
            }
            if (Input.mouseDown)
            {
                RaycastHit2D hit = Physics2D.Raycast(Input.mousePosition, Vector2.zero);
                if (hit.collider != null) hit.collider.gameObject.SendMessage("OnMouseDown", null);
            }
            EachBehaviour(b => { Start(b); Call(b, "Update", null); });
            if (Time.timeScale > 0)
                foreach (Timer t in invokes.Where(t => t.frame < frame && t.due <= time + 1e-6).OrderBy(t => t.due).ToList())
                    if (invokes.Remove(t) && t.b != null) Call(t.b, t.method, null);
            invokes.RemoveAll(t => t.b == null);
            foreach (Timer t in routines.ToArray())
            {
                if (t.b == null || !t.b.gameObject.activeInHierarchy) routines.Remove(t);
                else if (t.frame < frame && (!(t.wait is WaitForSeconds) || t.due <= time + 1e-6) && !Step(t)) routines.Remove(t);
            }
            foreach (Action a in later.ToArray()) { later.Remove(a); Try(a); }
            EachBehaviour(b => Call(b, "OnGUI", null));
            // Touches, keys and the mouse press are cleared after every frame, so input given by
            // Tap, Touch or Key lasts that one frame. In Unity a finger held down stays in
            // Input.touches from frame to frame.
            Input.Clear();
            guiPress = null;
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                DoLoad(level);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Quit; i--) Frame();
        }

        // --- input and contacts, one frame at a time ---
        public static void Tap(GameObject go)
        {
            Input.mouseDown = true;
            Input.mousePosition = go.transform.position;
            Frame();
        }

        public static void Touch(params Touch[] touches)
        {
            Input.touches = touches;
            Frame();
        }

        public static void Key(KeyCode key, bool down)
        {
            (down ? Input.keysDown : Input.keysUp).Add(key);
            Frame();
        }

        public static void Gui(string text)
        {
            guiPress = text;
            Frame();
        }

        /// <summary>
        /// The messages go out at once, outside any frame, and only the Enter ones. Unity's physics
        /// finds contacts itself and also sends Stay and Exit messages.
        /// </summary>
        public static void Contact(Collider2D a, Collider2D b)
        {
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
                b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
            else
            {
                a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(b));
                b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(a));
            }
        }
    }
}
