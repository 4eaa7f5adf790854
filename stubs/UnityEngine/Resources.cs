// Stand-in for UnityEngine.Resources (Unity engine): loads Assets/Resources files (text, bytes, text-format prefabs, placeholders)
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Load(path) looks for Application.dataPath/Resources/&lt;path&gt;.&lt;ext&gt; (case-insensitive):
    /// .prefab -&gt; GameObject template (PrefabLoader; inactive for lifecycle, cached per path);
    /// .json/.txt/.bytes/.xml/.csv/.html/.yaml -&gt; TextAsset; other files -&gt; a named object of the asked type.
    /// Sprite, Texture2D, Texture, Material, Font, AudioClip, RenderTexture, Shader, Mesh and other plain asset types
    /// give a blank named placeholder when no file exists (missing art); a missing prefab or text gives null.
    /// Results are cached per path and type, so the same asset comes back each time, as in Unity.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly string[] s_TextExtensions = { ".json", ".txt", ".bytes", ".xml", ".csv", ".html", ".htm", ".yaml", ".md" };

        public static string Root => Path.Combine(Application.dataPath, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            path = path.Replace('\\', '/').Trim('/');
            string key = systemTypeInstance.FullName + "|" + path.ToLowerInvariant();
            if (s_Cache.TryGetValue(key, out Object cached) && !Object.IsNull(cached)) return cached;
            Object asset = LoadUncached(path, systemTypeInstance);
            if (!(asset is null)) s_Cache[key] = asset;
            return asset;
        }

        static Object LoadUncached(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            List<string> files = FindFiles(path);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = Load(path, typeof(GameObject)) as GameObject;
                return go == null ? null : go.GetComponent(type);
            }
            string prefab = files.Find(f => f.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase));
            if (prefab != null && (type == typeof(GameObject) || type == typeof(Object)))
            {
                GameObject go = PrefabLoader.Load(prefab, path);
                return go;
            }
            string text = files.Find(f => Array.IndexOf(s_TextExtensions, Path.GetExtension(f).ToLowerInvariant()) >= 0);
            if (text != null && (type == typeof(TextAsset) || type == typeof(Object)))
            {
                return new TextAsset(File.ReadAllBytes(text), name);
            }
            if (type == typeof(GameObject) || type == typeof(TextAsset)) return null;
            if (type == typeof(Object))
            {
                if (files.Count == 0) return null;
                type = typeof(Texture2D);
            }
            return Placeholder(type, name);
        }

        /// <summary>A blank named asset of the type (missing art or audio).</summary>
        internal static Object Placeholder(Type type, string name)
        {
            Object o;
            if (type == typeof(Sprite)) return Sprite.Blank(name);
            if (type == typeof(Texture2D) || type == typeof(Texture)) o = new Texture2D(4, 4);
            else if (type == typeof(RenderTexture)) o = new RenderTexture(256, 256, 24);
            else if (type == typeof(Material)) o = new Material(Shader.Find("Standard"));
            else if (type == typeof(Shader)) return Shader.Find(name);
            else if (type == typeof(Font)) o = new Font(name);
            else if (type.IsAbstract || type.Assembly != typeof(Object).Assembly) return null;
            else o = (Object)Cloner.New(type);
            o.name = name;
            return o;
        }

        /// <summary>Files named &lt;path&gt;.&lt;any extension&gt; under the Resources folder, matched case-insensitively.</summary>
        static List<string> FindFiles(string path)
        {
            List<string> result = new List<string>();
            string dir = Root;
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                dir = MatchEntry(Directory.Exists(dir) ? Directory.GetDirectories(dir) : new string[0], parts[i]);
                if (dir == null) return result;
            }
            if (!Directory.Exists(dir)) return result;
            string last = parts[parts.Length - 1];
            foreach (string f in Directory.GetFiles(dir))
            {
                if (string.Equals(Path.GetFileNameWithoutExtension(f), last, StringComparison.OrdinalIgnoreCase)
                    && !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) result.Add(f);
            }
            result.Sort((a, b) => string.CompareOrdinal(Path.GetFileName(a), Path.GetFileName(b)));
            return result;
        }

        static string MatchEntry(string[] entries, string name)
        {
            string fallback = null;
            foreach (string e in entries)
            {
                string n = Path.GetFileName(e);
                if (n == name) return e;
                if (fallback == null && string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) fallback = e;
            }
            return fallback;
        }

        internal static void ClearCache() => s_Cache.Clear();
    }
}
