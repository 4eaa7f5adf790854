// Stand-in for UnityEngine.GameObject (Unity engine): components, active state, tag, layer, Find
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;

        /// <summary>True for prefab templates (Resources) and clones under construction: no lifecycle, not in the scene.</summary>
        internal bool m_IsTemplate;

        string m_Tag = "Untagged";

        public GameObject()
            : this("New Game Object")
        {
        }

        public GameObject(string name)
            : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components)
            : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool template)
        {
            this.name = name;
            m_IsTemplate = template;
            m_Transform = new Transform();
            AttachComponent(m_Transform);
            if (!template) PlayerLoop.RegisterObject(this);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;

        public string tag
        {
            get { return m_Tag; }
            // This stub accepts any non-empty string and stores null or empty as "Untagged", while
            // Unity throws for a tag that is not defined in the project's tag list.
            set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        }

        /// <summary>
        /// Any int is stored here, while Unity allows only layers 0 to 31 and reports an error for
        /// anything else.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf) return false;
                Transform p = m_Transform.m_Parent;
                return p is null || p.m_GameObject.activeInHierarchy;
            }
        }

        /// <summary>Old Unity property: reads activeInHierarchy-like state, sets active.</summary>
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (was != now && !m_IsTemplate) PlayerLoop.HierarchyActiveChanged(this, now);
        }

        /// <summary>
        /// This stub compares the strings directly, so an undefined tag simply gives false, while
        /// Unity also logs an error for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string tag) => m_Tag == tag;

        internal void AttachComponent(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_Transform;
            if (componentType == typeof(RectTransform) || componentType.IsSubclassOf(typeof(RectTransform)))
            {
                if (m_Transform is RectTransform existing) return existing;
                ReplaceTransform((Transform)Activator.CreateInstance(componentType, true));
                return m_Transform;
            }
            foreach (object attr in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                // This stub adds only the first required type, while Unity's RequireComponent can
                // name up to three types and adds each one that is missing.
                Type req = ((RequireComponent)attr).m_Type0;
                if (GetComponent(req) is null) AddComponent(req);
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            AttachComponent(c);
            if (!m_IsTemplate && c is MonoBehaviour mb) PlayerLoop.ComponentAdded(mb);
            return c;
        }

        internal void ReplaceTransform(Transform nt)
        {
            Transform old = m_Transform;
            nt.m_GameObject = this;
            nt.m_Parent = old.m_Parent;
            nt.CopyLocalFrom(old);
            if (!(old.m_Parent is null))
            {
                int idx = old.m_Parent.m_Children.IndexOf(old);
                old.m_Parent.m_Children[idx] = nt;
            }
            foreach (Transform ch in old.m_Children)
            {
                ch.m_Parent = nt;
                nt.m_Children.Add(ch);
            }
            old.m_Children.Clear();
            int ci = m_Components.IndexOf(old);
            m_Components[ci] = nt;
            m_Transform = nt;
            old.m_Destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T t && !c.m_Destroyed) return t;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            GetComponents(result);
            return result.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in m_Components)
            {
                if (c is T t && !c.m_Destroyed) results.Add(t);
            }
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (T t in EnumerateInChildren<T>(includeInactive)) return t;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return new List<T>(EnumerateInChildren<T>(includeInactive)).ToArray();
        }

        internal IEnumerable<T> EnumerateInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (Component c in m_Components.ToArray())
            {
                if (c is T t && !c.m_Destroyed) yield return t;
            }
            foreach (Transform ch in m_Transform.m_Children.ToArray())
            {
                foreach (T t in ch.m_GameObject.EnumerateInChildren<T>(includeInactive)) yield return t;
            }
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (Transform t = m_Transform; !(t is null); t = t.m_Parent)
            {
                if (!includeInactive && !t.m_GameObject.activeInHierarchy) continue;
                T c = t.m_GameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        /// <summary>Finds an active GameObject by name, or by path "A/B/C" from a root object.</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                if (slash < 0) path += "/";
                slash = path.IndexOf('/');
                string rootName = path.Substring(0, slash);
                foreach (GameObject go in PlayerLoop.SceneObjects())
                {
                    if (go.m_Transform.m_Parent is null && go.name == rootName)
                    {
                        Transform t = go.m_Transform.Find(path.Substring(slash + 1));
                        if (!(t is null) && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
                    }
                }
                return null;
            }
            foreach (GameObject go in PlayerLoop.SceneObjects())
            {
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in PlayerLoop.SceneObjects())
            {
                // An undefined tag simply finds nothing and returns null here, while Unity throws
                // a UnityException for a tag that does not exist.
                if (go.m_Tag == tag && go.activeInHierarchy) return go;
            }
            return null;
        }
    }
}
