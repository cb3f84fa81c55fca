// Stand-in for the game engine (Unity): Time, Debug, Input, Application, Resources, PlayerPrefs
// (kept in a file), RenderSettings and AsyncOperation.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.s_time; } }
        public static float deltaTime { get { return Engine.s_deltaTime; } }
        public static float timeScale { get { return Engine.s_timeScale; } set { Engine.s_timeScale = value; } }
    }

    /// <summary>Each message is one line on standard output.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum KeyCode { X }

    public static class Input
    {
        /// <summary>True in the frame in which the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) { return Engine.KeyDown(key); }
        /// <summary>Button 0 is the mouse's left button or the first touch; the host moves it.</summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.MouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.MouseUp; }
        public static Vector3 mousePosition { get { return Engine.MousePosition; } }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.SceneIndex; } }
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneNameAt(index)); }
    }

    public static class Resources
    {
        /// <summary>The prefab that the host registered under that name, or null.</summary>
        public static Object Load(string path) { return Engine.Prefab(path); }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientSkyColor;
    }

    public class AsyncOperation
    {
        internal string m_scene;
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    /// <summary>Saved ints and strings, kept in the file named by PLAYERPREFS_FILE (else
    /// playerprefs.txt in the working directory), one "i|s TAB key TAB value" line each.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;
        static Dictionary<string, bool> s_isInt;
        static string s_path;

        static string PathNow { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

        internal static void Reload() { s_values = null; }

        static void Load()
        {
            if (s_values != null && s_path == PathNow) return;
            s_path = PathNow;
            s_values = new Dictionary<string, string>();
            s_isInt = new Dictionary<string, bool>();
            if (!File.Exists(s_path)) return;
            foreach (string line in File.ReadAllLines(s_path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                s_values[parts[1]] = parts[2];
                s_isInt[parts[1]] = parts[0] == "i";
            }
        }

        static void Save()
        {
            List<string> lines = new List<string>();
            foreach (var kv in s_values) lines.Add((s_isInt[kv.Key] ? "i" : "s") + "\t" + kv.Key + "\t" + kv.Value);
            File.WriteAllLines(s_path, lines);
        }

        public static bool HasKey(string key) { Load(); return s_values.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            Load();
            string v; int i;
            return s_values.TryGetValue(key, out v) && s_isInt[key] && int.TryParse(v, out i) ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            Load();
            string v;
            return s_values.TryGetValue(key, out v) && !s_isInt[key] ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Load(); s_values[key] = value.ToString(); s_isInt[key] = true; Save(); }

        public static void SetString(string key, string value) { Load(); s_values[key] = value; s_isInt[key] = false; Save(); }
    }
}
