// Replacement for StrangeIoC (strange.extensions.signal.impl): BaseSignal, the listener lists shared by the signals and the command hooks.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    /// <summary>
    /// Base of every signal. Besides the typed listeners of the subclasses it keeps the hooks the
    /// command binder adds; those get the payload as an object array.
    /// </summary>
    public abstract class BaseSignal
    {
        private readonly List<Action<object[]>> _commandListeners = new List<Action<object[]>>();

        /// <summary>
        /// The declared payload types, in parameter order.
        /// </summary>
        public abstract Type[] GetTypes();

        internal void AddCommandListener(Action<object[]> listener)
        {
            _commandListeners.Add(listener);
        }

        internal void RemoveCommandListener(Action<object[]> listener)
        {
            _commandListeners.Remove(listener);
        }

        /// <summary>
        /// Adds a listener once; adding the same delegate again does nothing.
        /// </summary>
        protected static void AddUnique<TDelegate>(List<TDelegate> listeners, TDelegate listener)
        {
            if (!listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }

        /// <summary>
        /// Calls the listeners, then the bound commands. Works on a copy, so listeners may add or
        /// remove listeners while the signal is dispatched; a listener removed by an earlier one is
        /// skipped.
        /// </summary>
        protected void Invoke<TDelegate>(List<TDelegate> listeners, Action<TDelegate> call, object[] payload)
        {
            if (listeners.Count > 0)
            {
                foreach (var listener in listeners.ToArray())
                {
                    if (listeners.Contains(listener))
                    {
                        call(listener);
                    }
                }
            }
            if (_commandListeners.Count > 0)
            {
                foreach (var commandListener in _commandListeners.ToArray())
                {
                    commandListener(payload);
                }
            }
        }
    }
}
