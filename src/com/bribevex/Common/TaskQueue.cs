/*
 * Runs a list of tasks one after another inside the object tick loop. Start begins task 0, each
 * Tick advances only the current task, and when that task reports it has finished, the next one is
 * started in the same frame. After the last task IsNeedDestroy is set, so a manager that checks
 * the flag, such as ObjectManager, removes the queue. A task ends either when its isEnd predicate
 * returns true or once its accumulated delta time reaches its seconds. Tasks should be added
 * before Start; Destroy empties the list and stops further ticks.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 顺序执行的任务队列：每个任务先 start，再逐帧 tick，到时间或 isEnd 为真时 end，然后进入下一个；全部完成后等待销毁。
    /// </summary>
    public class TaskQueue : IObject
    {
        /// <summary>
        /// 单个任务：有 isEnd 时按条件结束，否则按秒数结束。
        /// </summary>
        public class Task
        {
            private readonly Action _start;
            private readonly Action<float> _tick;
            private readonly Action _end;
            private readonly Func<bool> _isEnd;
            private readonly float _seconds;
            /// <summary>
            /// Time since Start; Start resets it, so a restarted task counts from zero.
            /// </summary>
            private float _elapsed;

            public Task(Action start, Action<float> tick, Action end, float seconds)
            {
                _start = start;
                _tick = tick;
                _end = end;
                _seconds = seconds;
            }

            public Task(Action start, Action<float> tick, Action end, Func<bool> isEnd)
            {
                _start = start;
                _tick = tick;
                _end = end;
                _isEnd = isEnd;
            }

            public void Start()
            {
                _elapsed = 0;
                _start?.Invoke();
            }

            /// <summary>
            /// 返回任务是否已结束（结束时已调用 end）。
            /// </summary>
            public bool Tick(float deltaTimeInSecond)
            {
                _elapsed += deltaTimeInSecond;
                _tick?.Invoke(deltaTimeInSecond);
                // With a predicate, seconds is ignored. With seconds 0.5 and frames of 0.2, the
                // third Tick finishes (0.6 >= 0.5). The tick callback always runs once before end,
                // even when seconds is 0.
                bool finished = _isEnd != null ? _isEnd() : _elapsed >= _seconds;
                if (finished)
                {
                    _end?.Invoke();
                }
                return finished;
            }
        }

        private readonly List<Task> _tasks = new List<Task>();
        /// <summary>
        /// -1 means not started, and Tick ignores the queue until Start sets it to 0.
        /// </summary>
        private int _current = -1;
        private bool _destroyed;

        public TaskQueue(ulong guid, string group)
        {
            Guid = guid;
            GroupName = group;
        }

        public ulong Guid { get; private set; }

        public string GroupName { get; private set; }

        public bool IsNeedDestroy { get; set; }

        public TaskQueue AddTaskQueue(Task task)
        {
            _tasks.Add(task);
            return this;
        }

        /// <summary>
        /// A non-null isEnd wins and seconds is ignored; otherwise the task ends after seconds.
        /// </summary>
        public TaskQueue AddTaskQueue(Action start, Action<float> tick, Action end, Func<bool> isEnd, float seconds)
        {
            return AddTaskQueue(isEnd != null ? new Task(start, tick, end, isEnd) : new Task(start, tick, end, seconds));
        }

        public void Start()
        {
            // Calling Start again restarts from the first task, and with an empty list the queue
            // is flagged for destroy at once.
            _current = 0;
            StartCurrent();
        }

        private void StartCurrent()
        {
            if (_current >= _tasks.Count)
            {
                IsNeedDestroy = true;
                return;
            }
            _tasks[_current].Start();
        }

        public void Tick(float deltaTimeInSecond)
        {
            if (_destroyed || _current < 0 || _current >= _tasks.Count)
            {
                return;
            }
            // The _destroyed check covers an end callback that destroyed the queue, so no next
            // task is started after the list was cleared.
            if (!_tasks[_current].Tick(deltaTimeInSecond) || _destroyed)
            {
                return;
            }
            // The next task starts in this frame but gets its first Tick in the next frame.
            _current++;
            StartCurrent();
        }

        public void FixedTick(float deltaTimeInSecond)
        {
        }

        public void Destroy()
        {
            // Setting _destroyed lets Tick stop even when Destroy is called from inside a task
            // callback.
            _destroyed = true;
            IsNeedDestroy = true;
            _tasks.Clear();
        }

        public override string ToString()
        {
            return string.Concat("TaskQueue[", Guid.ToString(), "] ", GroupName);
        }
    }
}
