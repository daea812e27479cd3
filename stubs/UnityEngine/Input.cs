// A plain stand-in for the Unity engine: input, time, cursor, screen, application, saved settings and
// resources. The host sets the input of each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { A, D, K, M, S, W, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>Host side: the keys held, the mouse's move and the fingers of this frame.</summary>
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static Vector2 mouse;
        public static List<Touch> touches = new List<Touch>();
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();

        static float Key(KeyCode k) => held.Contains(k) ? 1 : 0;

        /// <summary>Horizontal follows A and D, Vertical S and W, Mouse X and Y the mouse.</summary>
        public static float GetAxis(string axisName) => axisName switch
        {
            "Horizontal" => Key(KeyCode.D) - Key(KeyCode.A),
            "Vertical" => Key(KeyCode.W) - Key(KeyCode.S),
            "Mouse X" => mouse.x,
            "Mouse Y" => mouse.y,
            _ => 0
        };
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Time
    {
        public static float deltaTime, fixedDeltaTime = 0.02f, timeScale = 1;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Screen
    {
        public static int width = 1920;
    }

    public static class Application
    {
        /// <summary>Host side: set once the game asked to quit.</summary>
        public static bool quit;
        public static void Quit() => quit = true;
    }

    /// <summary>Saved settings, kept in a file of key and value lines that outlives the program.</summary>
    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        /// <summary>Host side: the file's path.</summary>
        public static string path { get => file; set { file = value; prefs = null; } }

        static Dictionary<string, string> All => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => All.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            All.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        static void Set(string key, string value)
        {
            All[key] = value;
            File.WriteAllLines(file, All.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Resources
    {
        /// <summary>Finds a file of that name in the Resources folder beside the program, else null.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            return Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0 ? new T { name = path } : null;
        }
    }
}
