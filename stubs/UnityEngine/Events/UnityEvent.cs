// Stand-in for UnityEngine.Events.UnityEvent and UnityEvent<T0..T2> (Unity engine): listener lists with runtime listeners only (no persistent, Inspector-set calls).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>Keeps the runtime listeners; Invoke calls them in the order added, on a copy of the list.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        /// <summary>Runtime listeners are not serialized: a copy of the event (Instantiate) starts without them, as in Unity.</summary>
        [NonSerialized] private List<Delegate> _listeners;

        protected void AddDelegate(Delegate call)
        {
            if (_listeners == null)
            {
                _listeners = new List<Delegate>();
            }
            _listeners.Add(call);
        }

        protected void RemoveDelegate(Delegate call)
        {
            _listeners?.Remove(call);
        }

        protected Delegate[] GetDelegates()
        {
            return _listeners == null ? new Delegate[0] : _listeners.ToArray();
        }

        /// <summary>Removes every listener added from code.</summary>
        public void RemoveAllListeners()
        {
            _listeners?.Clear();
        }

        /// <summary>Calls set in the Inspector; there are none here.</summary>
        public int GetPersistentEventCount()
        {
            return 0;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddDelegate(call);

        public void RemoveListener(UnityAction call) => RemoveDelegate(call);

        public void Invoke()
        {
            foreach (Delegate call in GetDelegates())
            {
                ((UnityAction)call)();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddDelegate(call);

        public void RemoveListener(UnityAction<T0> call) => RemoveDelegate(call);

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in GetDelegates())
            {
                ((UnityAction<T0>)call)(arg0);
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => AddDelegate(call);

        public void RemoveListener(UnityAction<T0, T1> call) => RemoveDelegate(call);

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (Delegate call in GetDelegates())
            {
                ((UnityAction<T0, T1>)call)(arg0, arg1);
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => AddDelegate(call);

        public void RemoveListener(UnityAction<T0, T1, T2> call) => RemoveDelegate(call);

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (Delegate call in GetDelegates())
            {
                ((UnityAction<T0, T1, T2>)call)(arg0, arg1, arg2);
            }
        }
    }
}
