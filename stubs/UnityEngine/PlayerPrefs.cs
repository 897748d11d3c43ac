// Stand-in for Unity's PlayerPrefs, written for this project: kept in a text file, one "key\ttype\tvalue" line a key.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string filePath = "playerprefs.txt";
        static Dictionary<string, (char type, string value)> entries;

        // Where the prefs are kept; setting it drops the cached values so they are read again.
        internal static string path
        {
            get => filePath;
            set { filePath = value; entries = null; }
        }

        static Dictionary<string, (char type, string value)> Entries
        {
            get
            {
                if (entries != null) return entries;
                entries = new Dictionary<string, (char, string)>();
                if (File.Exists(filePath))
                {
                    foreach (string line in File.ReadAllLines(filePath))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3 || p[1].Length != 1) continue;
                        entries[Unescape(p[0])] = (p[1][0], Unescape(p[2]));
                    }
                }
                return entries;
            }
        }

        /// <summary>
        /// Every set rewrites the whole file at once, unlike Unity, which keeps changes in memory
        /// until PlayerPrefs.Save or application quit.
        /// </summary>
        static void Set(string key, char type, string value)
        {
            Entries[key] = (type, value);
            var sb = new StringBuilder();
            foreach (var kv in entries)
                sb.Append(Escape(kv.Key)).Append('\t').Append(kv.Value.type).Append('\t').Append(Escape(kv.Value.value)).Append('\n');
            string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(filePath, sb.ToString());
        }

        static bool TryGet(string key, char type, out string value)
        {
            value = null;
            if (key == null || !Entries.TryGetValue(key, out var e) || e.type != type) return false;
            value = e.value;
            return true;
        }

        public static int GetInt(string key, int defaultValue) =>
            TryGet(key, 'i', out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;

        public static float GetFloat(string key, float defaultValue) =>
            TryGet(key, 'f', out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;

        public static string GetString(string key, string defaultValue) =>
            TryGet(key, 's', out string s) ? s : defaultValue;

        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, 's', value ?? "");

        static string Escape(string s) =>
            s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            if (s.IndexOf('\\') < 0) return s;
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
