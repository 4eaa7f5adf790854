// Stand-in for Unity's prefab assets (Unity engine): builds a GameObject template from the text prefab format
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Text prefab format (Assets/Resources/**/*.prefab): one GameObject a line, two spaces of indent a level,
    /// '#' comment lines, blank lines ignored:
    ///     Name [tag=UIRoot] [layer=5] [inactive]: Component, Component(field=value, field=value)
    /// Components are found by simple or full type name in the loaded assemblies (engine types first); Transform or
    /// RectTransform in the list configures (or replaces) the object's transform, and a type already added through
    /// [RequireComponent] is configured rather than added twice. Fields or settable properties (any
    /// access level, inherited ones too) take: numbers, true/false, "text" (\" \\ \n \t escapes), #RRGGBB or
    /// #RRGGBBAA colours, (x,y) (x,y,z) vectors and (r,g,b[,a]) colours, "Resources/path" for an asset-typed field
    /// (Material, Texture, Sprite, Font, RenderTexture, AudioClip...), @Path/Of/Child (from the prefab root; @ alone =
    /// the root) for a GameObject or a component of the field's type on that object, and [a, b, ...] for arrays and
    /// lists. References are resolved after the whole tree is built. Unset serialized fields of scripts get Unity's
    /// serializer defaults: "" for strings, empty arrays/lists, new [Serializable] objects.
    /// The result is a template: not in the scene and without lifecycle until instantiated.
    /// </summary>
    internal static class PrefabLoader
    {
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        sealed class Pending
        {
            public object Target;
            public MemberInfo Member;
            public Type MemberType;
            public string Value;
            public int Line;
        }

        internal static GameObject Load(string file, string resourcePath)
        {
            // Unity stores prefab assets as serialized YAML asset files, not in this line-based
            // text format, so a prefab saved by the Unity editor cannot be read here.
            string[] lines = File.ReadAllLines(file, Encoding.UTF8);
            List<GameObject> stack = new List<GameObject>();
            GameObject root = null;
            List<Pending> pending = new List<Pending>();
            HashSet<Component> explicitFields = new HashSet<Component>();
            for (int i = 0; i < lines.Length; i++)
            {
                string raw = lines[i].TrimEnd();
                string trimmed = raw.TrimStart();
                if (trimmed.Length == 0 || trimmed[0] == '#') continue;
                int indent = (raw.Length - trimmed.Length) / 2;
                string where = resourcePath + ".prefab:" + (i + 1);
                if (indent > stack.Count || (root != null && indent == 0) || (root == null && indent != 0))
                {
                    throw new FormatException(where + ": bad indentation");
                }
                int colon = trimmed.IndexOf(':');
                string header = colon < 0 ? trimmed : trimmed.Substring(0, colon);
                string components = colon < 0 ? "" : trimmed.Substring(colon + 1);
                GameObject go = new GameObject("", true);
                ParseHeader(go, header, where);
                if (indent == 0)
                {
                    root = go;
                }
                else
                {
                    stack.RemoveRange(indent, stack.Count - indent);
                    Transform parent = stack[indent - 1].m_Transform;
                    go.m_Transform.m_Parent = parent;
                    parent.m_Children.Add(go.m_Transform);
                }
                if (stack.Count > indent) stack.RemoveRange(indent, stack.Count - indent);
                stack.Add(go);
                foreach (string spec in SplitTop(components, ','))
                {
                    if (spec.Trim().Length == 0) continue;
                    AddComponent(go, spec.Trim(), where, pending, i + 1);
                }
            }
            if (root == null) throw new FormatException(resourcePath + ".prefab: no objects");
            foreach (Pending p in pending) Resolve(root, p, resourcePath);
            ApplySerializerDefaults(root);
            return root;
        }

        static void ParseHeader(GameObject go, string header, string where)
        {
            string name = header;
            while (true)
            {
                string t = name.TrimEnd();
                if (!t.EndsWith("]")) break;
                int open = t.LastIndexOf('[');
                if (open < 0) break;
                string token = t.Substring(open + 1, t.Length - open - 2).Trim();
                if (token == "inactive") go.m_ActiveSelf = false;
                else if (token.StartsWith("tag=")) go.tag = token.Substring(4).Trim();
                else if (token.StartsWith("layer=")) go.layer = int.Parse(token.Substring(6).Trim(), CultureInfo.InvariantCulture);
                else break;
                name = t.Substring(0, open);
            }
            go.name = name.Trim();
            if (go.name.Length == 0) throw new FormatException(where + ": object without a name");
        }

        static void AddComponent(GameObject go, string spec, string where, List<Pending> pending, int line)
        {
            int paren = spec.IndexOf('(');
            string typeName = (paren < 0 ? spec : spec.Substring(0, paren)).Trim();
            // Unity links a prefab's script components by the script asset's GUID, while this
            // loader matches the type by its full or simple name in the loaded assemblies.
            Type type = FindType(typeName);
            if (type == null)
            {
                Debug.LogError(where + ": component type '" + typeName + "' not found");
                return;
            }
            // a component already added through [RequireComponent] (or the transform) is configured, not doubled
            Component c = go.m_Components.Find(x => x.GetType() == type) ?? go.AddComponent(type);
            if (paren < 0) return;
            if (!spec.EndsWith(")")) throw new FormatException(where + ": missing ')' in " + typeName);
            string args = spec.Substring(paren + 1, spec.Length - paren - 2);
            foreach (string assignment in SplitTop(args, ','))
            {
                if (assignment.Trim().Length == 0) continue;
                int eq = assignment.IndexOf('=');
                if (eq < 0) throw new FormatException(where + ": expected field=value in " + typeName);
                string field = assignment.Substring(0, eq).Trim();
                string value = assignment.Substring(eq + 1).Trim();
                MemberInfo member = FindMember(c.GetType(), field, out Type memberType);
                if (member == null)
                {
                    Debug.LogError(where + ": " + c.GetType().Name + " has no field or settable property '" + field + "'");
                    continue;
                }
                Pending p = new Pending { Target = c, Member = member, MemberType = memberType, Value = value, Line = line };
                if (value.Contains('@')) pending.Add(p);
                else SetMember(p, ParseValue(value, memberType, null, where));
            }
        }

        static MemberInfo FindMember(Type type, string name, out Type memberType)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, flags);
                if (f != null && !f.IsLiteral)
                {
                    memberType = f.FieldType;
                    return f;
                }
                PropertyInfo p = t.GetProperty(name, flags);
                if (p != null && p.GetIndexParameters().Length == 0)
                {
                    MethodInfo setter = p.GetSetMethod(true) ?? p.DeclaringType.GetProperty(name, flags)?.GetSetMethod(true);
                    if (setter != null)
                    {
                        memberType = p.PropertyType;
                        return p;
                    }
                }
            }
            memberType = null;
            return null;
        }

        static void SetMember(Pending p, object value)
        {
            if (p.Member is FieldInfo f) f.SetValue(p.Target, value);
            else ((PropertyInfo)p.Member).SetValue(p.Target, value);
        }

        static void Resolve(GameObject root, Pending p, string resourcePath)
        {
            string where = resourcePath + ".prefab:" + p.Line;
            SetMember(p, ParseValue(p.Value, p.MemberType, root, where));
        }

        /// <summary>Finds a component type by full or simple name; engine (stand-in) types win over others.</summary>
        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type cached)) return cached;
            Type found = Search(name);
            if (found == null)
            {
                try
                {
                    Assembly.Load("Assembly-CSharp");
                }
                catch (IOException)
                {
                }
                found = Search(name);
            }
            if (found != null) s_Types[name] = found;
            return found;
        }

        static Type Search(string name)
        {
            Type best = null;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = Array.FindAll(e.Types, t => t != null);
                }
                foreach (Type t in types)
                {
                    if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract) continue;
                    if (t.FullName == name) return t;
                    if (t.Name != name) continue;
                    if (best == null || (t.Assembly == typeof(Object).Assembly && best.Assembly != typeof(Object).Assembly)) best = t;
                }
            }
            return best;
        }

        /// <summary>Splits at the separator outside quotes, parentheses and brackets.</summary>
        static List<string> SplitTop(string s, char separator)
        {
            List<string> parts = new List<string>();
            int depth = 0;
            bool quoted = false;
            int start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (quoted)
                {
                    if (ch == '\\') i++;
                    else if (ch == '"') quoted = false;
                    continue;
                }
                if (ch == '"') quoted = true;
                else if (ch == '(' || ch == '[') depth++;
                else if (ch == ')' || ch == ']') depth--;
                else if (ch == separator && depth == 0)
                {
                    parts.Add(s.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(s.Substring(start));
            return parts;
        }

        static object ParseValue(string text, Type type, GameObject root, string where)
        {
            text = text.Trim();
            Type element = type.IsArray ? type.GetElementType()
                : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                if (!text.StartsWith("[") || !text.EndsWith("]")) throw new FormatException(where + ": expected [..] for " + type.Name);
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                string inner = text.Substring(1, text.Length - 2);
                if (inner.Trim().Length > 0)
                {
                    foreach (string item in SplitTop(inner, ',')) list.Add(ParseValue(item, element, root, where));
                }
                if (!type.IsArray) return list;
                Array arr = Array.CreateInstance(element, list.Count);
                list.CopyTo(arr, 0);
                return arr;
            }
            if (text.StartsWith("@")) return Reference(text.Substring(1), type, root, where);
            if (text.StartsWith("\""))
            {
                string s = Unquote(text, where);
                if (type == typeof(string) || type == typeof(object)) return s;
                if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
                {
                    Object asset = Resources.Load(s, type);
                    if (asset is null) Debug.LogError(where + ": asset '" + s + "' (" + type.Name + ") not found");
                    return asset;
                }
                return ParseScalar(s, type, where);
            }
            if (text.StartsWith("#")) return ParseHex(text, where);
            if (text.StartsWith("(")) return ParseTuple(text, type, where);
            return ParseScalar(text, type, where);
        }

        static object ParseScalar(string text, Type type, string where)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            if (type == typeof(bool)) return bool.Parse(text);
            if (type == typeof(string)) return text;
            if (type == typeof(float)) return float.Parse(text, inv);
            if (type == typeof(double)) return double.Parse(text, inv);
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(decimal.Parse(text, NumberStyles.Float, inv), type, inv);
            throw new FormatException(where + ": cannot read '" + text + "' as " + type.Name);
        }

        static string Unquote(string text, string where)
        {
            if (text.Length < 2 || !text.EndsWith("\"")) throw new FormatException(where + ": unterminated string");
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i < text.Length - 1; i++)
            {
                char ch = text[i];
                if (ch == '\\' && i + 1 < text.Length - 1)
                {
                    char next = text[++i];
                    sb.Append(next == 'n' ? '\n' : next == 't' ? '\t' : next);
                }
                else
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        static Color ParseHex(string text, string where)
        {
            if (!ColorUtility.TryParseHtmlString(text, out Color c)) throw new FormatException(where + ": bad colour " + text);
            return c;
        }

        static object ParseTuple(string text, Type type, string where)
        {
            if (!text.EndsWith(")")) throw new FormatException(where + ": missing ')' in " + text);
            string[] parts = text.Substring(1, text.Length - 2).Split(',');
            float[] v = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++) v[i] = float.Parse(parts[i].Trim(), CultureInfo.InvariantCulture);
            float Get(int i) => i < v.Length ? v[i] : 0f;
            if (type == typeof(Vector2)) return new Vector2(Get(0), Get(1));
            if (type == typeof(Vector3)) return new Vector3(Get(0), Get(1), Get(2));
            if (type == typeof(Color)) return new Color(Get(0), Get(1), Get(2), v.Length > 3 ? v[3] : 1f);
            throw new FormatException(where + ": a tuple does not fit " + type.Name);
        }

        static object Reference(string path, Type type, GameObject root, string where)
        {
            Transform t = path.Length == 0 ? root.m_Transform : root.m_Transform.Find(path);
            if (t is null)
            {
                Debug.LogError(where + ": no object at @" + path);
                return null;
            }
            GameObject go = t.m_GameObject;
            if (type == typeof(GameObject) || type == typeof(Object) || type == typeof(object)) return go;
            Component c = go.GetComponent(type);
            if (c is null) Debug.LogError(where + ": @" + path + " has no " + type.Name);
            return c;
        }

        /// <summary>Unity's serializer never leaves serialized strings, lists, arrays or [Serializable] objects null.</summary>
        static void ApplySerializerDefaults(GameObject go)
        {
            foreach (Component c in go.m_Components)
            {
                if (c is MonoBehaviour && c.GetType().Assembly != typeof(Object).Assembly) FillDefaults(c, 0);
            }
            foreach (Transform ch in go.m_Transform.m_Children) ApplySerializerDefaults(ch.m_GameObject);
        }

        static void FillDefaults(object obj, int depth)
        {
            // A [Serializable] object created eight levels below the component is still set on its
            // field, but its own null fields stay null here; Unity's serializer allows nesting up
            // to a depth of ten.
            if (depth > 7) return;
            foreach (FieldInfo f in JsonUtility.SerializedFields(obj.GetType()))
            {
                if (f.GetValue(obj) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(obj, "");
                else if (t.IsArray) f.SetValue(obj, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(t));
                else if (!t.IsValueType && !typeof(Object).IsAssignableFrom(t))
                {
                    object value = Cloner.New(t);
                    FillDefaults(value, depth + 1);
                    f.SetValue(obj, value);
                }
            }
        }
    }
}
