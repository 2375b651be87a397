// Stand-in for the Unity engine: time, input, screen, application, logging, saved preferences,
// resources and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Time, input, screen, application, logging, saved values, resources and inspector attributes
    /// as plain statics, several of them set by Host through internal setters.
    /// </summary>
    public static class Time
    {
        internal static double time, realtime;

        /// <summary>Game time of the last frame: the fixed frame step times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup => (float)realtime;
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int height { get; internal set; } = 1920;
        public static int sleepTimeout { get; set; }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer,
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;

        public static void Quit()
        {
            Host.Quit();
        }

        /// <summary>No browser here: the address is printed and kept for the host.</summary>
        public static void OpenURL(string url)
        {
            Host.OpenedUrls.Add(url);
            Console.WriteLine("[open url] " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>Saved values kept in one text file, rewritten on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedPath;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null || loadedPath != Host.PrefsPath)
                    Load();
                return values;
            }
        }

        static void Load()
        {
            loadedPath = Host.PrefsPath;
            values = new Dictionary<string, object>();
            if (!File.Exists(loadedPath))
                return;
            foreach (string line in File.ReadAllLines(loadedPath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                    continue;
                string value = Unescape(parts[2]);
                values[Unescape(parts[1])] = parts[0] switch
                {
                    "int" => int.Parse(value, CultureInfo.InvariantCulture),
                    "float" => float.Parse(value, CultureInfo.InvariantCulture),
                    _ => value,
                };
            }
        }

        static void Save()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(loadedPath));
            Directory.CreateDirectory(folder);
            File.WriteAllLines(loadedPath, values.Select(pair =>
            {
                string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                return type + "\t" + Escape(pair.Key) + "\t" + Escape(value);
            }));
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            var result = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char next = s[++i];
                    result.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
                }
                else
                    result.Append(s[i]);
            }
            return result.ToString();
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            // Unity keeps changes in memory until PlayerPrefs.Save or quit; here each Set writes
            // the file at once.
            Save();
        }

        public static void SetString(string key, string value) => Set(key, value);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
                Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    /// <summary>Loads `&lt;path&gt;.txt` as a TextAsset and `&lt;path&gt;.wav` as an AudioClip from the Resources folder.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object cached))
                return cached;
            string file = Path.Combine(Host.ResourcesPath, path);
            Object asset = null;
            // Only .txt counts as text here; Unity also makes TextAssets of .json, .bytes, .csv
            // and other text files, and loads audio in more formats than WAV.
            if (File.Exists(file + ".txt"))
                asset = new TextAsset(File.ReadAllText(file + ".txt"));
            else if (File.Exists(file + ".wav"))
                asset = AudioClip.FromWav(File.ReadAllBytes(file + ".wav"));
            if (asset != null)
            {
                asset.name = Path.GetFileName(path);
                loaded[path] = asset;
            }
            return asset;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped, unlike Unity's attribute, which keeps it in its header
        /// field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute() { }
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspectorAttribute : Attribute
    {
    }
}
