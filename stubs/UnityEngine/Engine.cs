// Stand-in for the Unity engine (UnityEngine): Application, Screen, Input, Time, SystemInfo, Debug, PlayerPrefs and immediate-mode GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11, LinuxPlayer = 13, FlashPlayer = 15,
        MetroPlayerX86 = 18, MetroPlayerX64 = 19, MetroPlayerARM = 20, WP8Player = 21, BB10Player = 22,
    }

    public static class Application
    {
        internal static RuntimePlatform s_platform = RuntimePlatform.LinuxPlayer;

        public static RuntimePlatform platform { get { return s_platform; } }
        /// <summary>
        /// isEditor stays false here even after SetPlatform picks an editor platform, whereas Unity
        /// answers true when running in the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }

        /// <summary>$UNITY_PERSISTENT_DATA_PATH, or a folder under the temp dir; created on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");
                Directory.CreateDirectory(p);
                return p;
            }
        }


        /// <summary>At the end of the current frame (at once outside a frame): drops what is not DontDestroyOnLoad and builds the registered scene.</summary>
        public static void LoadLevel(string name) { UnityHost.LoadLevel(name); }

        /// <summary>
        /// OpenURL only prints the address to the console; Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }

    public static class Screen
    {
        /// <summary>
        /// The screen size starts at 640 by 960 and changes only through UnityHost.SetScreen, while
        /// Unity reports the real display.
        /// </summary>
        internal static int s_width = 640, s_height = 960;
        internal static ScreenOrientation s_orientation = ScreenOrientation.Portrait;
        public static int width { get { return s_width; } }
        public static int height { get { return s_height; } }
        public static ScreenOrientation orientation { get { return s_orientation; } set { s_orientation = value; } }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get { return UnityHost.MousePosition; } }
        /// <summary>
        /// Only button 0 is modelled, so buttons 1 and 2 always read false here, while Unity
        /// reports them.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && UnityHost.MouseHeldLastFrame; }
    }

    public static class Time
    {
        internal static float s_time, s_deltaTime, s_realtime;
        internal static int s_frameCount;
        public static float time { get { return s_time; } }
        public static float deltaTime { get { return s_deltaTime; } }
        /// <summary>Unscaled seconds of the frames the host has run.</summary>
        public static float realtimeSinceStartup { get { return s_realtime; } }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        internal static int frameCount { get { return s_frameCount; } }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// This stub returns a fixed model name per platform, where Unity reports the actual
        /// device.
        /// </summary>
        public static string deviceModel
        {
            get
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.Android: return "Amazon KFTT";
                    case RuntimePlatform.IPhonePlayer: return "iPhone5,2";
                    default: return "PC";
                }
            }
        }

        public static string operatingSystem
        {
            get
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.Android: return "Android OS 4.0.3 / API-15 (IML74K/1.2.0_user_2403620)";
                    case RuntimePlatform.IPhonePlayer: return "iPhone OS 6.1.4";
                    default: return "Linux " + Environment.OSVersion.Version;
                }
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(Str(message)); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + Str(message)); }
        public static void LogError(object message) { Console.WriteLine("Error: " + Str(message)); }
        internal static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
        static string Str(object o) { return o == null ? "Null" : Convert.ToString(o, CultureInfo.InvariantCulture); }
    }

    /// <summary>Saved to UnityHost.PlayerPrefsPath on every change; loaded on first use (again when the path changes).</summary>
    public static class PlayerPrefs
    {
        static readonly object s_lock = new object();
        static Dictionary<string, object> s_values;
        static string s_loadedPath;

        static Dictionary<string, object> Values()
        {
            string path = UnityHost.PlayerPrefsPath;
            if (s_values != null && s_loadedPath == path) return s_values;
            s_values = new Dictionary<string, object>();
            s_loadedPath = path;
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string key = Unescape(p[1]), val = Unescape(p[2]);
                    switch (p[0])
                    {
                        case "i": s_values[key] = int.Parse(val, CultureInfo.InvariantCulture); break;
                        case "f": s_values[key] = float.Parse(val, CultureInfo.InvariantCulture); break;
                        case "s": s_values[key] = val; break;
                    }
                }
            return s_values;
        }

        static void Write()
        {
            var sb = new StringBuilder();
            foreach (var kv in s_values)
            {
                string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(s_loadedPath));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(s_loadedPath, sb.ToString(), new UTF8Encoding(false));
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Every Set rewrites the whole file at once, whereas Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        static void Set(string key, object value) { lock (s_lock) { Values()[key] = value; Write(); } }
        static T Get<T>(string key, T defaultValue)
        {
            lock (s_lock)
            {
                object v;
                return Values().TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
            }
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static bool HasKey(string key) { lock (s_lock) return Values().ContainsKey(key); }
        public static void Save() { lock (s_lock) { Values(); Write(); } }
    }

    /// <summary>Immediate-mode GUI: nothing is drawn (UnityHost.GuiControls lists what was); a Button answers the click the host queued for this OnGUI pass.</summary>
    public static class GUI
    {

        static bool s_clickUsed;


        static List<(string kind, Rect rect, string text)> s_drawn = new List<(string, Rect, string)>();

        internal static void BeginPass() { s_clickUsed = false; s_drawn = new List<(string, Rect, string)>(); }
        internal static IReadOnlyList<(string kind, Rect rect, string text)> EndPass() { return s_drawn.AsReadOnly(); }

        static Rect Record(string kind, Rect position, string text)
        {
            s_drawn.Add((kind, position, text));
            return position;
        }

        public static void Label(Rect position, string text) { Record("Label", position, text); }
        public static void Box(Rect position, string text) { Record("Box", position, text); }

        /// <summary>
        /// Button returns true only in the pass that carries a host-queued click inside its rect,
        /// and only for the first such button. Unity's Button reacts to real mouse events.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            Rect r = Record("Button", position, text);
            Vector2? click = UnityHost.CurrentClick;
            if (click == null || s_clickUsed) return false;
            if (!r.Contains(click.Value)) return false;
            s_clickUsed = true;
            return true;
        }
    }
}
