// Stand-in for the Unity engine's PlayerPrefs: the values live in a plain key=value file, so they
// last from one run to the next and a profile can be written by hand.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private static string file;

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    values[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
        }

        public static int GetInt(string key) =>
            values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;

        public static string GetString(string key) =>
            values.TryGetValue(key, out string value) ? value : string.Empty;

        public static void SetInt(string key, int value) => values[key] = value.ToString();

        public static void Save() => File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
    }
}
