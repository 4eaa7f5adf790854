/*
 * Runs callbacks queued from any thread on the main thread during this component's Update,
 * draining the whole queue each frame.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// 把其他线程投递的回调放到主线程的 Update 里执行；Instance 须在主线程首次取用。
    /// </summary>
    public class UnityMainThreadDispatcher : UnitySingletonPersistent<UnityMainThreadDispatcher>
    {
        private readonly Queue<Action> _actions = new Queue<Action>();

        /// <summary>
        /// 线程安全：可在任意线程调用。
        /// </summary>
        public void Enqueue(Action action)
        {
            lock (_actions)
            {
                _actions.Enqueue(action);
            }
        }

        private void Update()
        {
            while (true)
            {
                Action action;
                lock (_actions)
                {
                    if (_actions.Count == 0)
                    {
                        return;
                    }
                    action = _actions.Dequeue();
                }
                // Runs outside the lock, so an action can enqueue more work without deadlocking,
                // and that work runs in this same frame. An exception here ends this frame's
                // draining and leaves the rest for the next Update.
                action();
            }
        }
    }
}
