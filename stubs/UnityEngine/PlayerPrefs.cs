// Stand-in for Unity's PlayerPrefs: not the engine, only what this project calls. Kept in memory, and in
// the file that PLAYERPREFS_FILE names when it is set (read at first use, written on each set).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (FilePath != null && File.Exists(FilePath))
                {
                    foreach (string[] p in File.ReadAllLines(FilePath).Select(l => l.Split('\t', 3)))
                    {
                        prefs[p[1]] = p[0] == "int" ? int.Parse(p[2]) : p[2];
                    }
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Set(string key, object value)
        {
            Prefs[key] = value;
            Save();
        }

        /// <summary>
        /// Writes the whole file on every set and on DeleteAll, whereas Unity keeps changes in
        /// memory until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        static void Save()
        {
            if (FilePath != null)
            {
                File.WriteAllLines(FilePath, Prefs.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
            }
        }
    }
}
