// Stand-in for the engine: PlayerPrefs, a small saved key-value store.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Ints, floats and strings by key, kept in memory. When filePath is set, every change writes
    /// the whole store to that file as a JSON object whose values are "i:", "f:" or "s:" followed
    /// by the value.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> store = new Dictionary<string, object>();

        /// <summary>
        /// The file the store is written to, or null to keep it in memory only.
        /// </summary>
        internal static string filePath;

        public static void SetInt(string key, int value)
        {
            store[key] = value;
            Write();
        }

        /// <summary>
        /// The int stored at key, or 0 when there is none or it is not an int.
        /// </summary>
        public static int GetInt(string key)
        {
            return store.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static void SetFloat(string key, float value)
        {
            store[key] = value;
            Write();
        }

        /// <summary>
        /// The float stored at key, or 0f when there is none or it is not a float.
        /// </summary>
        public static float GetFloat(string key)
        {
            return store.TryGetValue(key, out object value) && value is float f ? f : 0f;
        }

        public static void SetString(string key, string value)
        {
            store[key] = value;
            Write();
        }

        /// <summary>
        /// The string stored at key, or string.Empty when there is none or it is not a string.
        /// </summary>
        public static string GetString(string key)
        {
            return store.TryGetValue(key, out object value) && value is string s ? s : string.Empty;
        }

        public static bool HasKey(string key)
        {
            return store.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            store.Clear();
            Write();
        }

        /// <summary>
        /// Empties the store without writing the file.
        /// </summary>
        internal static void Clear()
        {
            store.Clear();
        }

        /// <summary>
        /// Uses path as the store's file: the store is emptied, then filled from the file when it
        /// exists.
        /// </summary>
        internal static void LoadFrom(string path)
        {
            filePath = path;
            store.Clear();
            if (!File.Exists(path))
            {
                return;
            }
            Dictionary<string, string> entries = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
            foreach (KeyValuePair<string, string> entry in entries)
            {
                string text = entry.Value.Substring(2);
                switch (entry.Value[0])
                {
                    case 'i':
                        store[entry.Key] = int.Parse(text, CultureInfo.InvariantCulture);
                        break;
                    case 'f':
                        store[entry.Key] = float.Parse(text, CultureInfo.InvariantCulture);
                        break;
                    default:
                        store[entry.Key] = text;
                        break;
                }
            }
        }

        private static void Write()
        {
            if (filePath == null)
            {
                return;
            }
            Dictionary<string, string> entries = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> entry in store)
            {
                if (entry.Value is int i)
                {
                    entries[entry.Key] = "i:" + i.ToString(CultureInfo.InvariantCulture);
                }
                else if (entry.Value is float f)
                {
                    entries[entry.Key] = "f:" + f.ToString("R", CultureInfo.InvariantCulture);
                }
                else
                {
                    entries[entry.Key] = "s:" + entry.Value;
                }
            }
            File.WriteAllText(filePath, JsonSerializer.Serialize(entries, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
