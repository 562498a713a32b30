// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): Time, Debug, Application, Screen,
// Input, PlayerPrefs (a plain file), SceneManager and the empty UnityEngine.SocialPlatforms. What they show is a console line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime => 0.02f;
        /// <summary>
        /// Always one fixed step scaled by timeScale, e.g. 0.02 × 0.5 = 0.01, where Unity gives the
        /// measured duration of the last frame.
        /// </summary>
        public static float deltaTime => fixedDeltaTime * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message?.ToString() ?? "Null");
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
        public static void Quit() => EngineHost.QuitRequested = true;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1080, where Unity reports the real screen width in pixels.
        /// </summary>
        public static int width => 1080;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineHost.keysDown.Contains(key);
    }

    // One "key<TAB>type<TAB>value" line a key, in PLAYERPREFS_FILE (default "playerprefs.save"); every set writes.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> data;
        private static string loadedFrom;

        private static string FilePath =>
            Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string p && p.Length > 0 ? p : "playerprefs.save";

        private static Dictionary<string, string> Data
        {
            get
            {
                string path = FilePath;
                if (data != null && loadedFrom == path) return data;
                data = new Dictionary<string, string>();
                loadedFrom = path;
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) data[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                }
                return data;
            }
        }

        internal static void Forget() => data = null;

        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) =>
            Get(key, "i") is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, "i", value.ToString(CultureInfo.InvariantCulture));

        public static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Data) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(loadedFrom, lines);
        }

        private static string Get(string key, string type) =>
            Data.TryGetValue(key, out string v) && v.StartsWith(type + "\t") ? v.Substring(2) : null;

        private static void Set(string key, string type, string value)
        {
            Data[key] = type + "\t" + value;
            Save();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = EngineHost.activeScene };

        // The load happens at the end of the frame.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            EngineHost.pendingScene = sceneBuildIndex;
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Holds the namespace, which the scripts import but do not use.
    internal static class Namespace { }
}
