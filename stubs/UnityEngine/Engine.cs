// The stand-in's player loop: not Unity API. Unity runs the game's scripts; here the host
// (example/ and the tests) drives frames through Engine, delivers keys, and reads what the engine
// would have shown a person.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float at;
        }

        class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            internal int frame;
            internal float since;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
        internal static AsyncOperation loading;
        /// <summary>Scaled seconds since the start.</summary>
        internal static float now;
        static int frame;

        /// <summary>The last page that Application.OpenURL asked for.</summary>
        public static string OpenedURL;
        /// <summary>Set once Application.Quit is asked for.</summary>
        public static bool QuitAsked;
        /// <summary>The texts that the last frame's OnGUI drew.</summary>
        public static readonly List<string> Gui = new List<string>();
        public static readonly List<string> Log = new List<string>();

        /// <summary>A key pressed for the next frame.</summary>
        public static void KeyDown(KeyCode key)
        {
            nextDown.Add(key);
        }

        /// <summary>A key released for the next frame.</summary>
        public static void KeyUp(KeyCode key)
        {
            nextUp.Add(key);
        }

        /// <summary>
        /// One frame: Start before a script's first Update, Update, coroutines and Invoke on scaled
        /// time, OnGUI, then a level load asked for during the frame.
        /// </summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            Next(down, nextDown);
            Next(up, nextUp);
            List<MonoBehaviour> scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in scripts)
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in scripts)
                if (Runs(b) && b.started)
                    Call(b, "Update");
            foreach (Routine r in routines.ToList())
                if (r.steps.Current is WaitForSeconds w ? now >= r.since + w.seconds : r.steps.Current is AsyncOperation a ? a.isDone : frame > r.frame)
                    Step(r);
            foreach (Invocation i in invocations.Where(i => i.at <= now).ToList())
                if (invocations.Remove(i) && i.owner)
                    Call(i.owner, i.method);
            Gui.Clear();
            foreach (MonoBehaviour b in scripts)
                if (Runs(b) && b.started)
                    Call(b, "OnGUI");
            if (loading != null && loading.allowSceneActivation)
                Load();
        }

        /// <summary>Clears the engine for the next test: objects, prefs, time, keys and loads.</summary>
        public static void Reset()
        {
            objects.Where(g => g.transform.parent == null).ToList().ForEach(Object.Destroy);
            invocations.Clear();
            routines.Clear();
            down.Clear();
            up.Clear();
            nextDown.Clear();
            nextUp.Clear();
            PlayerPrefs.ints.Clear();
            Gui.Clear();
            Log.Clear();
            loading = null;
            now = 0;
            frame = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Application.loadedLevel = 0;
            Application.loadedLevelName = null;
            OpenedURL = null;
            QuitAsked = false;
        }

        static void Next(HashSet<KeyCode> current, HashSet<KeyCode> next)
        {
            current.Clear();
            current.UnionWith(next);
            next.Clear();
        }

        internal static bool Runs(MonoBehaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }

        // Every object not kept by DontDestroyOnLoad goes; the host then builds the new level.
        static void Load()
        {
            AsyncOperation op = loading;
            loading = null;
            objects.Where(g => g.transform.parent == null && !g.kept).ToList().ForEach(Object.Destroy);
            Application.loadedLevel = op.index;
            Application.loadedLevelName = op.name;
            op.isDone = true;
        }

        internal static void Added(MonoBehaviour b)
        {
            Call(b, "Awake");
            if (Runs(b))
                Call(b, "OnEnable");
        }

        // Runs to the first yield at once, as Unity does; stops when its object is gone or inactive.
        internal static void Run(MonoBehaviour owner, IEnumerator steps)
        {
            Step(new Routine { owner = owner, steps = steps });
        }

        static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.steps.MoveNext())
                return;
            r.frame = frame;
            r.since = now;
            routines.Add(r);
        }

        /// <summary>Calls a script's method by name, private ones too, if it has one taking these arguments.</summary>
        internal static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
