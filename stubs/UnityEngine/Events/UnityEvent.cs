// Stand-in for UnityEngine.Events.UnityEvent and UnityEvent<T0> (Unity engine): listener lists with runtime listeners only (no persistent, Inspector-set calls).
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

        protected Delegate[] GetDelegates()
        {
            return _listeners == null ? new Delegate[0] : _listeners.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddDelegate(call);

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

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in GetDelegates())
            {
                ((UnityAction<T0>)call)(arg0);
            }
        }
    }
}
