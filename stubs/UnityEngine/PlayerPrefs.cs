// Stand-in for UnityEngine.PlayerPrefs (Unity engine): small settings kept in PlayerPrefs.json in the data folder, read at first use and written by Save.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    string path = FilePath;
                    values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(path)) : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        /// <summary>A new process: forgets what was read, so the next use reads the file again.</summary>
        internal static void Reset() { values = null; }
    }
}
