// Stand-in for UnityEngine.PlayerPrefs (Unity engine core): int, float and string settings kept in a file
// whose location is a setting (PlayerPrefs.path, or the environment variable PLAYERPREFS_PATH).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, object> values;

        /// The file the settings are kept in; setting it reloads them from there.
        public static string path
        {
            get => file ??= Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? System.IO.Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt");
            set { file = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(path)) return values;
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] p = line.Split('\t');
                    if (p.Length < 3) continue;
                    string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
                    values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                }
                return values;
            }
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        /// <summary>
        /// Only Save and DeleteAll write the file; Unity also writes preferences by itself when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(path, Values.Select(kv =>
                (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" +
                Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }
    }
}
