// Replacement for StrangeIoC (strange.extensions.signal.impl): Signal, Signal<T>, Signal<T,U>.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    /// <summary>
    /// Signal without payload.
    /// </summary>
    public class Signal : BaseSignal
    {
        private readonly List<Action> _listeners = new List<Action>();

        public void AddListener(Action listener)
        {
            AddUnique(_listeners, listener);
        }

        public void RemoveListener(Action listener)
        {
            _listeners.Remove(listener);
        }

        public void Dispatch()
        {
            // A listener removed by an earlier one during this dispatch is skipped here, while
            // StrangeIoC keeps its listeners in a multicast delegate, whose invocation list is
            // fixed once the call starts.
            Invoke(_listeners, listener => listener(), new object[0]);
        }

        public override Type[] GetTypes()
        {
            return Type.EmptyTypes;
        }
    }

    /// <summary>
    /// Signal with one payload value.
    /// </summary>
    public class Signal<T> : BaseSignal
    {
        private readonly List<Action<T>> _listeners = new List<Action<T>>();

        public void AddListener(Action<T> listener)
        {
            AddUnique(_listeners, listener);
        }

        public void RemoveListener(Action<T> listener)
        {
            _listeners.Remove(listener);
        }

        public void RemoveAllListeners()
        {
            _listeners.Clear();
        }

        public void Dispatch(T type1)
        {
            Invoke(_listeners, listener => listener(type1), new object[] { type1 });
        }

        public override Type[] GetTypes()
        {
            return new[] { typeof(T) };
        }
    }

    /// <summary>
    /// Signal with two payload values.
    /// </summary>
    public class Signal<T, U> : BaseSignal
    {
        private readonly List<Action<T, U>> _listeners = new List<Action<T, U>>();

        public void AddListener(Action<T, U> listener)
        {
            AddUnique(_listeners, listener);
        }

        public void RemoveListener(Action<T, U> listener)
        {
            _listeners.Remove(listener);
        }

        public void Dispatch(T type1, U type2)
        {
            Invoke(_listeners, listener => listener(type1, type2), new object[] { type1, type2 });
        }

        public override Type[] GetTypes()
        {
            return new[] { typeof(T), typeof(U) };
        }
    }
}
