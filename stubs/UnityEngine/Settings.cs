// Stand-in for the Unity engine: time, keyboard input, application settings and PlayerPrefs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static int frameCount { get; internal set; }

        // Each frame is a fixed step of 1/60 s.
        public static float deltaTime
        {
            get { return 1f / 60f; }
        }

        public static float time
        {
            // Counted from frames at a fixed 1/60 s, so it advances only when the host steps a
            // frame; Unity's Time.time follows the real game clock.
            get { return frameCount / 60f; }
        }
    }

    public enum KeyCode
    {
        Return, Space, A, C, D, R, S, W, X, Z, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        internal static void Hold(params KeyCode[] keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !before.Contains(key);
        }

        // -1, 0 or 1 from the arrows and A/D.
        public static float GetAxisRaw(string axisName)
        {
            // Every axis but Horizontal gives 0 here, Vertical included, which Unity's default
            // input settings read from the up and down arrows and W and S.
            if (axisName != "Horizontal")
            {
                return 0;
            }
            int right = GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0;
            int left = GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0;
            return right - left;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        // False once Quit is called: the host's frame loop ends.
        public static bool isPlaying = true;

        public static void Quit()
        {
            PlayerPrefs.Save();
            isPlaying = false;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    // Kept in a file in the working folder, read back by the next run.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = File.Exists(file)
                        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        internal static void Reload()
        {
            prefs = null;
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Prefs.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Prefs[key] = value.ToString("R", CultureInfo.InvariantCulture);
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}
