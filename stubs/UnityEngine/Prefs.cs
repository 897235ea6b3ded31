// Stand-in for the Unity engine's PlayerPrefs: kept in a file, so values survive a restart.
// FilePath is the stand-in's own setting (a test points it at a file of its own).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity-standin", "PlayerPrefs.txt");

        public static string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                values = null;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(filePath))
                    {
                        foreach (string[] cells in File.ReadAllLines(filePath).Select(l => l.Split('\t')).Where(c => c.Length == 3))
                        {
                            string v = Uri.UnescapeDataString(cells[2]);
                            values[Uri.UnescapeDataString(cells[1])] = cells[0] == "i" ? int.Parse(v) : cells[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            // Set values reach the file only through Save or DeleteAll; Unity also writes them
            // when the application quits, which this stub does not.
            Values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        /// <summary>Writes the values to the file.</summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllLines(filePath, Values.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t"
                + Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }
    }
}
