// Stand-in for UnityEngine.JsonUtility (Unity engine): JSON with Unity's serialization rules, through System.Text.Json
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Unity's rules: fields only (no properties) that are public or [SerializeField], not static, const, readonly or
    /// [NonSerialized]; base-class fields first; nested classes/structs need [Serializable] (engine structs such as
    /// Vector2/Vector3/Color/Rect are written as {x,y..} objects); List&lt;T&gt; and arrays; enums as ints; Object references
    /// as {"instanceID":n}; ISerializationCallbackReceiver hooks. Reading ignores unknown members and keeps the defaults
    /// of missing ones.
    /// </summary>
    public static class JsonUtility
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        const int MaxDepth = 10;

        static readonly JsonDocumentOptions s_ReadOptions = new JsonDocumentOptions
        {
            AllowTrailingCommas = true,
            CommentHandling = JsonCommentHandling.Skip
        };

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            using (MemoryStream ms = new MemoryStream())
            {
                JsonWriterOptions options = new JsonWriterOptions
                {
                    Indented = prettyPrint,
                    IndentSize = 4,
                    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                };
                using (Utf8JsonWriter writer = new Utf8JsonWriter(ms, options))
                {
                    WriteObject(writer, obj, 0);
                }
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrWhiteSpace(json)) return null;
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            }
            object obj = Cloner.New(type);
            return Overwrite(json, obj);
        }

        static object Overwrite(string json, object obj)
        {
            // A malformed string makes JsonDocument.Parse throw System.Text.Json's JsonException
            // in this stub, which is not an ArgumentException, whereas Unity reports a JSON parse
            // error as an ArgumentException.
            using (JsonDocument doc = JsonDocument.Parse(json, s_ReadOptions))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                {
                    throw new ArgumentException("JSON must represent an object type.");
                }
                return ReadInto(doc.RootElement, obj, 0);
            }
        }

        /// <summary>The fields Unity would serialize, base class first.</summary>
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (Cloner.IsSerialized(f) && IsSerializableType(f.FieldType, true)) fields.Add(f);
                }
            }
            return fields;
        }

        static bool IsSerializableType(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return allowCollection && IsSerializableType(t.GetGenericArguments()[0], false);
            }
            if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return true;
            if (t.Assembly == typeof(Object).Assembly && t == typeof(AnimationCurve)) return true;
            return Cloner.IsSerializableClass(t) && !t.IsGenericTypeDefinition;
        }

        static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            if (obj is ISerializationCallbackReceiver receiver) receiver.OnBeforeSerialize();
            w.WriteStartObject();
            if (obj is Rect r)
            {
                w.WriteNumber("x", r.x);
                w.WriteNumber("y", r.y);
                w.WriteNumber("width", r.width);
                w.WriteNumber("height", r.height);
            }
            else
            {
                foreach (FieldInfo f in SerializedFields(obj.GetType()))
                {
                    if (depth >= MaxDepth && !f.FieldType.IsPrimitive && f.FieldType != typeof(string) && !f.FieldType.IsEnum) continue;
                    w.WritePropertyName(f.Name);
                    WriteValue(w, f.GetValue(obj), f.FieldType, depth + 1);
                }
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object v, Type t, int depth)
        {
            if (t == typeof(string))
            {
                w.WriteStringValue((string)v ?? "");
                return;
            }
            if (t.IsEnum)
            {
                w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture));
                return;
            }
            if (t == typeof(bool))
            {
                w.WriteBooleanValue((bool)v);
                return;
            }
            if (t == typeof(float))
            {
                w.WriteNumberValue((float)v);
                return;
            }
            if (t == typeof(double))
            {
                w.WriteNumberValue((double)v);
                return;
            }
            if (t == typeof(ulong))
            {
                w.WriteNumberValue((ulong)v);
                return;
            }
            if (t == typeof(decimal))
            {
                w.WriteNumberValue((decimal)v);
                return;
            }
            if (t == typeof(char))
            {
                w.WriteNumberValue((char)v);
                return;
            }
            if (t.IsPrimitive)
            {
                w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture));
                return;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                w.WriteStartObject();
                w.WriteNumber("instanceID", v is Object o && o ? o.GetInstanceID() : 0);
                w.WriteEndObject();
                return;
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                w.WriteStartArray();
                if (v != null)
                {
                    foreach (object item in (IEnumerable)v) WriteValue(w, item, element, depth);
                }
                w.WriteEndArray();
                return;
            }
            WriteObject(w, v ?? Cloner.New(t), depth);
        }

        static object ReadInto(JsonElement e, object obj, int depth)
        {
            Dictionary<string, JsonElement> props = new Dictionary<string, JsonElement>();
            foreach (JsonProperty p in e.EnumerateObject()) props[p.Name] = p.Value;
            if (obj is Rect r)
            {
                if (props.TryGetValue("x", out JsonElement x)) r.x = (float)x.GetDouble();
                if (props.TryGetValue("y", out JsonElement y)) r.y = (float)y.GetDouble();
                if (props.TryGetValue("width", out JsonElement wd)) r.width = (float)wd.GetDouble();
                if (props.TryGetValue("height", out JsonElement ht)) r.height = (float)ht.GetDouble();
                obj = r;
            }
            else
            {
                foreach (FieldInfo f in SerializedFields(obj.GetType()))
                {
                    if (!props.TryGetValue(f.Name, out JsonElement value)) continue;
                    if (typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                    if (depth >= MaxDepth && !f.FieldType.IsPrimitive && f.FieldType != typeof(string)) continue;
                    f.SetValue(obj, ReadValue(value, f.FieldType, f.GetValue(obj), depth + 1));
                }
            }
            if (obj is ISerializationCallbackReceiver receiver) receiver.OnAfterDeserialize();
            return obj;
        }

        static object ReadValue(JsonElement e, Type t, object existing, int depth)
        {
            if (t == typeof(string))
            {
                switch (e.ValueKind)
                {
                    case JsonValueKind.String: return e.GetString();
                    case JsonValueKind.Null: return "";
                    case JsonValueKind.Object:
                    case JsonValueKind.Array: return existing;
                    default: return e.GetRawText();
                }
            }
            if (t == typeof(bool))
            {
                if (e.ValueKind == JsonValueKind.True) return true;
                if (e.ValueKind == JsonValueKind.False) return false;
                if (e.ValueKind == JsonValueKind.Number) return e.GetDouble() != 0;
                if (e.ValueKind == JsonValueKind.String) return string.Equals(e.GetString(), "true", StringComparison.OrdinalIgnoreCase);
                return existing;
            }
            if (t.IsEnum)
            {
                if (e.ValueKind == JsonValueKind.Number) return Enum.ToObject(t, e.GetInt64());
                if (e.ValueKind == JsonValueKind.String && Enum.TryParse(t, e.GetString(), out object parsed)) return parsed;
                return existing;
            }
            if (t.IsPrimitive || t == typeof(decimal))
            {
                double d;
                if (e.ValueKind == JsonValueKind.Number)
                {
                    if (t == typeof(long) && e.TryGetInt64(out long l)) return l;
                    if (t == typeof(ulong) && e.TryGetUInt64(out ulong ul)) return ul;
                    if (t == typeof(decimal)) return e.GetDecimal();
                    d = e.GetDouble();
                }
                else if (e.ValueKind == JsonValueKind.String && double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double sd))
                {
                    d = sd;
                }
                else if (e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.False)
                {
                    d = e.ValueKind == JsonValueKind.True ? 1 : 0;
                }
                else
                {
                    return existing;
                }
                if (t == typeof(float)) return (float)d;
                if (t == typeof(double)) return d;
                if (t == typeof(char)) return (char)d;
                return Convert.ChangeType(Math.Truncate(d), t, CultureInfo.InvariantCulture);
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                if (e.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        list.Add(ReadValue(item, element, DefaultOf(element), depth));
                    }
                }
                if (!t.IsArray) return list;
                Array arr = Array.CreateInstance(element, list.Count);
                list.CopyTo(arr, 0);
                return arr;
            }
            if (e.ValueKind != JsonValueKind.Object) return existing ?? Cloner.New(t);
            object target = existing ?? Cloner.New(t);
            return ReadInto(e, target, depth);
        }

        static object DefaultOf(Type t)
        {
            if (t == typeof(string)) return "";
            if (t.IsValueType) return Activator.CreateInstance(t);
            return null;
        }
    }
}
