// Stand-in for Unity's object cloning (Unity engine): Instantiate copies a GameObject tree and remaps references
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Clones like Unity: the tree's GameObjects and components are recreated. Script fields that Unity serializes
    /// (public or [SerializeField], not [NonSerialized]) are copied; engine stand-in components copy every value
    /// field except [NonSerialized] runtime state (Unity keeps those natively). [Serializable] classes, arrays and
    /// List&lt;T&gt; are deep-copied; references to objects inside the cloned tree point at the clones. Non-serialized
    /// script fields keep their initializer values, as in Unity.
    /// </summary>
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.m_GameObject;
            if (source is null)
            {
                Object asset = original.CloneAsset();
                asset.m_Destroyed = false;
                asset.name = original.name + "(Clone)";
                return asset;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> kv in map)
            {
                if (kv.Key is Component src && !(src is Transform)) CopyComponent(src, (Component)kv.Value, map);
            }
            Transform t = clone.m_Transform;
            Transform st = source.m_Transform;
            if (position.HasValue)
            {
                t.SetParent(parent, false);
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (parent is null)
            {
                if (!(st.m_Parent is null))
                {
                    t.position = st.position;
                    t.rotation = st.rotation;
                }
            }
            else
            {
                t.SetParent(parent, false);
                if (worldSpace)
                {
                    t.position = st.position;
                    t.rotation = st.rotation;
                }
            }
            if (parent is null || !parent.m_GameObject.m_IsTemplate) PlayerLoop.GoLive(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, true);
            go.tag = src.tag;
            go.layer = src.layer;
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.hideFlags = src.hideFlags;
            map[src] = go;
            if (src.m_Transform is RectTransform) go.ReplaceTransform(new RectTransform());
            go.m_Transform.CopyLocalFrom(src.m_Transform);
            map[src.m_Transform] = go.m_Transform;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.AttachComponent(nc);
                map[c] = nc;
            }
            foreach (Transform ch in src.m_Transform.m_Children)
            {
                GameObject cc = CloneTree(ch.m_GameObject, map);
                cc.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cc.m_Transform);
            }
            return go;
        }

        static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
            dst.hideFlags = src.hideFlags;
            for (Type t = src.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsStatic || (engineType ? f.IsDefined(typeof(NonSerializedAttribute), false) : !IsSerialized(f))) continue;
                    object value = f.GetValue(src);
                    if (engineType && !Copyable(value)) continue;
                    f.SetValue(dst, CopyValue(value, map, 0));
                }
            }
        }

        static bool IsEngineBase(Type t) =>
            t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object)
            || t == typeof(Transform) || t == typeof(RectTransform);

        /// <summary>Unity's rule for a script field: public or [SerializeField], not static, const, readonly or [NonSerialized].</summary>
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return !typeof(Delegate).IsAssignableFrom(f.FieldType);
        }

        /// <summary>Engine fields holding other reference types (caches, delegates, events) keep the new component's own.</summary>
        static bool Copyable(object v)
        {
            if (v == null || v is Object || v is string || v is Array) return true;
            Type type = v.GetType();
            if (type.IsValueType) return true;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return true;
            return IsSerializableClass(type);
        }

        /// <summary>A [Serializable] class Unity would serialize by value (not a delegate, not a System collection).</summary>
        internal static bool IsSerializableClass(Type type) =>
            type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type)
            && !(type.Namespace ?? "").StartsWith("System");

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type type = v.GetType();
            // Value types come back whole, custom [Serializable] structs included: their
            // non-serialized fields are kept and object references inside them are not remapped to
            // the clones, whereas Unity serializes such a struct field by field.
            if (type.IsPrimitive || type.IsEnum || v is string || type.IsValueType) return v;
            if (depth > 10) return null;
            if (v is Array arr)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v) list.Add(CopyValue(item, map, depth + 1));
                return list;
            }
            // A null field of such a class stays null in the copy, while Unity's serializer, which
            // has no null for these classes, gives the clone a new instance.
            if (IsSerializableClass(type))
            {
                // The copy takes the value's runtime type, so a derived instance stays derived;
                // Unity serializes by the field's declared type.
                object copy = New(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(Flags))
                    {
                        if (IsSerialized(f)) f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
                    }
                }
                return copy;
            }
            // Any other reference in a script field, such as a Dictionary or a class without
            // [Serializable], is shared with the original; Unity skips such a field, so its clone
            // keeps the initializer value.
            return v;
        }

        internal static object New(Type type)
        {
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(type);
            }
        }
    }
}
