// Stand-in for Unity's static services (Time, Input, PlayerPrefs, Debug, Application, GUI, Screen,
// Physics), its yield instructions and attributes: only the members that src/ calls. What the
// engine would show a person (pages, quitting, GUI text, the log) is kept in Engine for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape, UpArrow }

    public static class Time
    {
        /// <summary>Seconds of the last frame, scaled by timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Engine.up.Contains(key);
        }
    }

    /// <summary>Held in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log.Add("" + message);
        }

        public static void LogWarning(object message)
        {
            Engine.Log.Add("Warning: " + message);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(int index)
        {
            Engine.loading = new AsyncOperation { index = index };
        }

        public static void LoadLevel(string name)
        {
            Engine.loading = new AsyncOperation { name = name };
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Engine.loading = new AsyncOperation { name = name };
        }

        public static void OpenURL(string url)
        {
            Engine.OpenedURL = url;
        }

        public static void Quit()
        {
            Engine.QuitAsked = true;
        }
    }

    /// <summary>A level load; it happens at the end of the frame once activation is allowed.</summary>
    public class AsyncOperation
    {
        internal int index = -1;
        internal string name;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class GUI
    {
        public static void Box(Rect position, string text)
        {
            Engine.Gui.Add(text);
        }

        public static void Label(Rect position, string text)
        {
            Engine.Gui.Add(text);
        }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
