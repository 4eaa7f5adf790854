// Stand-in for UnityEngine.PlayerPrefs (Unity engine): key/value store kept in persistentDataPath/PlayerPrefs.json
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// Loaded lazily from persistentDataPath/PlayerPrefs.json; written by Save() and PlayerLoop.Quit().
    /// Each key holds one typed value, stored as {"i": int} / {"f": float} / {"s": string}.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonNode> s_Values;
        static string s_File;

        static Dictionary<string, JsonNode> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                // Unity keeps PlayerPrefs in a platform store, such as the Windows registry or a
                // macOS plist file, rather than in a JSON file under persistentDataPath; this stub
                // reads and writes that file instead.
                s_File = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                s_Values = new Dictionary<string, JsonNode>();
                if (File.Exists(s_File))
                {
                    JsonObject root = JsonNode.Parse(File.ReadAllText(s_File)) as JsonObject;
                    if (root != null)
                    {
                        foreach (KeyValuePair<string, JsonNode> kv in root) s_Values[kv.Key] = kv.Value?.DeepClone();
                    }
                }
                return s_Values;
            }
        }

        static JsonNode Get(string key, string kind)
        {
            return Values.TryGetValue(key, out JsonNode node) && node is JsonObject o && o.ContainsKey(kind) ? o[kind] : null;
        }

        static void Set(string key, string kind, JsonNode value)
        {
            Values[key] = new JsonObject { [kind] = value };
        }

        public static void SetInt(string key, int value) => Set(key, "i", JsonValue.Create(value));
        public static int GetInt(string key, int defaultValue) => Get(key, "i")?.GetValue<int>() ?? defaultValue;

        public static void SetFloat(string key, float value) => Set(key, "f", JsonValue.Create(value));
        public static float GetFloat(string key, float defaultValue) => Get(key, "f")?.GetValue<float>() ?? defaultValue;

        public static void SetString(string key, string value) => Set(key, "s", JsonValue.Create(value ?? ""));
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, "s")?.GetValue<string>() ?? defaultValue;

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            Dictionary<string, JsonNode> values = Values;
            JsonObject root = new JsonObject();
            foreach (KeyValuePair<string, JsonNode> kv in values) root[kv.Key] = kv.Value?.DeepClone();
            Directory.CreateDirectory(Path.GetDirectoryName(s_File));
            File.WriteAllText(s_File, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }

        /// <summary>Forgets the in-memory values; the next access reloads from the current persistentDataPath.</summary>
        internal static void ResetMemory()
        {
            s_Values = null;
            s_File = null;
        }
    }
}
