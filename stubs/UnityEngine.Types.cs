// Stand-in for Unity's UnityEngine value types and static services (time, input, saved settings,
// resources, JSON, log). Not Unity's code; only what the game's scripts and its start call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    }

    /// <summary>
    /// Kept as Euler angles; nothing here rotates.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => default;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);

        public override string ToString() => $"({r:0.##},{g:0.##},{b:0.##},{a:0.##})";
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Max excluded.
        /// </summary>
        public static int Range(int min, int max) => random.Next(min, max);

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    /// <summary>
    /// One frame is 1/60 s of game time, scaled by timeScale.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;
        internal static float time;

        public static float deltaTime => timeScale / 60f;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>
        /// True for the one frame after the console pressed the key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Application
    {
        internal static bool quitting;

        public static string identifier => "local.sushibar";

        /// <summary>
        /// As Unity on Linux: under XDG_CONFIG_HOME (or ~/.config).
        /// </summary>
        public static string persistentDataPath => Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config"), "unity3d", "sushibar");

        public static void Quit()
        {
            quitting = true;
        }
    }

    /// <summary>
    /// Kept in memory, read from prefs.json under persistentDataPath on first use and written back
    /// on Save and on quit.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.json");

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Prefs.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;

        public static void SetInt(string key, int value) => Prefs[key] = value.ToString();

        public static string GetString(string key) => Prefs.TryGetValue(key, out string v) ? v : "";

        public static void SetString(string key, string value) => Prefs[key] = value;

        public static void DeleteAll() => Prefs.Clear();

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
        }

        /// <summary>
        /// Forgets what is in memory, so the next use reads the file as a new start would.
        /// </summary>
        internal static void Reload()
        {
            prefs = null;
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

    /// <summary>
    /// Reads Resources/NAME.json beside the program.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return (T)(Object)new TextAsset(File.ReadAllText(file));
        }
    }

    /// <summary>
    /// Public fields to and from JSON.
    /// </summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }
}
