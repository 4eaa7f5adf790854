// Stand-in for Unity's player loop (Unity engine): scene registry, lifecycle messages and one frame at a time
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The host and the tests drive the engine through this class:
    ///   RunFrame()      one frame: pending Start, FixedUpdate, Update, coroutines, LateUpdate,
    ///                   end-of-frame coroutines, deferred Destroy, Input frame end, Time += 1/60 s.
    ///   RunFrames(n)    n frames.
    ///   Quit()          OnApplicationQuit on every script, Application.quitting, then PlayerPrefs.Save().
    ///   Reset()         forgets every object (no messages), coroutines, pending destroys, Resources cache,
    ///                   and resets Time, Input, Screen, Random, PlayerPrefs (reloaded lazily) and
    ///                   Application state (paths, flags, log and quit subscribers), so a test can boot again.
    /// </summary>
    public static class PlayerLoop
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();

        /// <summary>All GameObjects in the scene (not prefab templates), in creation order.</summary>
        public static IReadOnlyList<GameObject> SceneObjects() => s_Objects;

        /// <summary>Scene objects without a parent.</summary>
        public static List<GameObject> RootObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in s_Objects)
            {
                if (go.m_Transform.m_Parent is null) roots.Add(go);
            }
            return roots;
        }

        public static void RunFrame()
        {
            RunStarts();
            // FixedUpdate runs exactly once per frame here, whereas Unity runs it on a fixed
            // timestep, so it can run zero, one or several times in a frame.
            ForEachStarted("FixedUpdate");
            RunStarts();
            ForEachStarted("Update");
            Coroutines.Run(Coroutines.Phase.Update);
            ForEachStarted("LateUpdate");
            // Nothing is rendered in this stub, so end-of-frame coroutines resume right after
            // LateUpdate and not after rendering as in Unity.
            Coroutines.Run(Coroutines.Phase.EndOfFrame);
            // Deferred destroys run after the end-of-frame coroutines, unlike Unity, which
            // destroys objects before rendering and so before WaitForEndOfFrame resumes;
            // end-of-frame code here still sees objects destroyed earlier in the same frame.
            ProcessDestroys();
            Input.EndFrame();
            Time.Advance();
        }

        public static void Quit()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!Object.IsNull(mb) && mb.m_Awoken) Messages.Call(mb, "OnApplicationQuit");
            }
            Application.RaiseQuitting();
            PlayerPrefs.Save();
        }

        /// <summary>Raised by Reset for other stand-ins (same assembly) to drop their static state.</summary>
        internal static event System.Action Resetting;

        public static void Reset()
        {
            Resetting?.Invoke();
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_PendingDestroy.Clear();
            Coroutines.Clear();
            Resources.ClearCache();
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            // Reset always seeds Random with 0, so each boot gives the same sequence, while Unity
            // picks a different seed when the player starts.
            Random.InitState(0);
            PlayerPrefs.ResetMemory();
            Application.ResetState();
            RenderTexture.active = null;
        }

        internal static void RegisterObject(GameObject go) => s_Objects.Add(go);

        static void ForEachStarted(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled) Messages.Call(mb, message);
            }
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Started && mb.m_Awoken && !mb.m_Destroyed && mb.isActiveAndEnabled)
                {
                    mb.m_Started = true;
                    Messages.Call(mb, "Start");
                }
            }
        }

        /// <summary>AddComponent on a scene object: Awake and OnEnable at once when the object is active.</summary>
        internal static void ComponentAdded(MonoBehaviour mb)
        {
            s_Behaviours.Add(mb);
            if (mb.m_GameObject.activeInHierarchy) AwakeAndEnable(mb);
        }

        /// <summary>A cloned tree (built as a template) enters the scene; active parts get Awake/OnEnable parent-first.</summary>
        internal static void GoLive(GameObject root)
        {
            List<GameObject> all = new List<GameObject>();
            Collect(root, all);
            foreach (GameObject go in all)
            {
                go.m_IsTemplate = false;
                s_Objects.Add(go);
                foreach (Component c in go.m_Components)
                {
                    if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
                }
            }
            if (root.activeInHierarchy) Activate(root);
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform ch in go.m_Transform.m_Children) Collect(ch.m_GameObject, all);
        }

        static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Call(mb, "Awake");
            }
            if (mb.enabled && !mb.m_OnEnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
            {
                mb.m_OnEnableCalled = true;
                Messages.Call(mb, "OnEnable");
            }
        }

        internal static void HierarchyActiveChanged(GameObject go, bool active)
        {
            if (active) Activate(go);
            else Deactivate(go);
        }

        static void Activate(GameObject go)
        {
            if (go.m_Destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_Destroyed && go.activeInHierarchy) AwakeAndEnable(mb);
            }
            foreach (Transform ch in go.m_Transform.m_Children.ToArray())
            {
                if (ch.m_GameObject.m_ActiveSelf) Activate(ch.m_GameObject);
            }
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    Coroutines.Kill(mb);
                    if (mb.m_OnEnableCalled)
                    {
                        mb.m_OnEnableCalled = false;
                        Messages.Call(mb, "OnDisable");
                    }
                }
            }
            foreach (Transform ch in go.m_Transform.m_Children.ToArray())
            {
                if (ch.m_GameObject.m_ActiveSelf) Deactivate(ch.m_GameObject);
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            GameObject go = mb.m_GameObject;
            if (go is null || go.m_IsTemplate || mb.m_Destroyed || !mb.m_Awoken) return;
            if (mb.enabled && go.activeInHierarchy && !mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = true;
                Messages.Call(mb, "OnEnable");
            }
            else if (!mb.enabled && mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = false;
                Messages.Call(mb, "OnDisable");
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void ProcessDestroys()
        {
            if (s_PendingDestroy.Count == 0) return;
            List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
            for (int i = s_PendingDestroy.Count - 1; i >= 0; i--)
            {
                if (s_PendingDestroy[i].Value <= Time.time + 1e-5f)
                {
                    due.Insert(0, s_PendingDestroy[i]);
                    s_PendingDestroy.RemoveAt(i);
                }
            }
            foreach (KeyValuePair<Object, float> kv in due) DestroyNow(kv.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                if (!go.m_IsTemplate && go.activeInHierarchy) Deactivate(go);
                SendOnDestroy(go);
                Transform t = go.m_Transform;
                t.m_Parent?.m_Children.Remove(t);
                t.m_Parent = null;
                MarkDestroyed(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    Coroutines.Kill(mb);
                    if (mb.m_OnEnableCalled)
                    {
                        mb.m_OnEnableCalled = false;
                        Messages.Call(mb, "OnDisable");
                    }
                    if (mb.m_Awoken) Messages.Call(mb, "OnDestroy");
                    s_Behaviours.Remove(mb);
                }
                c.m_GameObject?.m_Components.Remove(c);
                c.m_Destroyed = true;
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        static void SendOnDestroy(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_Destroyed)
                {
                    Coroutines.Kill(mb);
                    if (mb.m_Awoken && !go.m_IsTemplate) Messages.Call(mb, "OnDestroy");
                }
            }
            foreach (Transform ch in go.m_Transform.m_Children.ToArray()) SendOnDestroy(ch.m_GameObject);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            s_Objects.Remove(go);
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                if (c is MonoBehaviour mb) s_Behaviours.Remove(mb);
            }
            foreach (Transform ch in go.m_Transform.m_Children) MarkDestroyed(ch.m_GameObject);
        }
    }
}
