// Stand-in for UnityEngine.PlayerPrefs (Unity engine): small settings kept in memory for this process.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void DeleteAll() { values.Clear(); }

        public static void Save()
        {
        }
    }
}
