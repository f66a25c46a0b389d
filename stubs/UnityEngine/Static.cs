// Stand-ins for Unity's static services (UnityEngine): time, input, screen, physics settings,
// saved preferences, the application and its scenes, resources and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }
    public enum KeyCode { Escape = 27, Space = 32, RightArrow = 275 }
    public enum TouchPhase { Began, Stationary }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1024 by 768 unless the host sets it; Unity reports the real screen size.
        /// </summary>
        public static int width { get; internal set; } = 1024;
        public static int height { get; internal set; } = 768;
    }

    // What the host holds down for the frame that runs.
    public static class Input
    {
        /// <summary>
        /// Holds one key at a time, so at most one KeyCode reads as held in a frame; Unity tracks
        /// every key on its own.
        /// </summary>
        internal static KeyCode? key;
        internal static bool keyDown;

        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static bool GetKeyDown(KeyCode code) => keyDown && key == code;
        public static bool GetKey(KeyCode code) => key == code;
    }

    // Kept as key=value lines in a plain file in the data folder, so they last between runs.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        internal static void Open(string folder)
        {
            file = Path.Combine(folder, "prefs.txt");
            values.Clear();
            if (File.Exists(file))
                foreach (var line in File.ReadAllLines(file))
                    values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
        }

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static IEnumerable<KeyValuePair<string, int>> All => values;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// Always Android here; Unity reports the platform it runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string persistentDataPath => Engine.dataPath;
        public static int loadedLevel => Engine.loadedLevel;
        public static string loadedLevelName => Engine.SceneName(Engine.loadedLevel);

        /// <summary>
        /// Only prints the URL, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("URL opened: " + url);

        public static void Quit()
        {
            Engine.Print("Application quit");
            Engine.quitting = true;
        }

        public static void LoadLevel(string name) => Engine.RequestLoad(Engine.SceneIndex(name), name, false);
        public static void LoadLevel(int index) => Engine.RequestLoad(index, "#" + index, false);
        public static void LoadLevelAdditive(string name) => Engine.RequestLoad(Engine.SceneIndex(name), name, true);
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        public static Object Load(string path) => registered.TryGetValue(path, out var found) ? found : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
    }

    public static class Gizmos
    {
        public static void DrawIcon(Vector3 center, string name) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
