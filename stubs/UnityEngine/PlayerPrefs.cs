// A plain stand-in for the Unity engine: PlayerPrefs. Each key keeps its type, as in Unity. Save,
// and the end of the program, write a file whose place the environment variable UNITY_PLAYERPREFS gives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")
                    ?? Path.Combine(Path.GetTempPath(), "unity-standin", "playerprefs.json");
            }
        }

        // Loaded from the file on first use: "i", "f" or "s" before each value gives its type.
        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                // Unity writes PlayerPrefs to disk when the application quits.
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save();
                if (File.Exists(FilePath))
                    foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)))
                    {
                        string v = kv.Value.Substring(1);
                        prefs[kv.Key] = kv.Value[0] == 'i' ? int.Parse(v, CultureInfo.InvariantCulture)
                            : kv.Value[0] == 'f' ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
                    }
                return prefs;
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            return Prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }

        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void SetFloat(string key, float value) { Prefs[key] = value; }
        public static void SetString(string key, string value) { Prefs[key] = value; }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

        public static void DeleteAll() { Prefs.Clear(); }

        public static void Save()
        {
            var data = new Dictionary<string, string>();
            foreach (var kv in Prefs)
                data[kv.Key] = kv.Value is int i ? "i" + i.ToString(CultureInfo.InvariantCulture)
                    : kv.Value is float f ? "f" + f.ToString("R", CultureInfo.InvariantCulture) : "s" + kv.Value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(data));
        }
    }
}
