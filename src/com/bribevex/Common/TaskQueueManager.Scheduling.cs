/*
 * Schedules one-off delays, repeating actions and per-frame ticks by creating TaskQueue objects,
 * each with a new GUID. Each queue is registered with this manager and, when a group name is
 * given, filed under that group so StopGroup can cancel the group together. The DelayAction
 * overloads run their callbacks at once when no wait is needed and otherwise queue a single task.
 * LoopAction registers a fresh queue after each pass and continues only while the group still
 * lists that queue.
 */
using UnityEngine;
using System;
using System.Threading.Tasks;

namespace com.bribevex.Common
{
    public partial class TaskQueueManager
    {
        public void DelayAction(Action end, float delayTimeInSeconds, string groupName = null)
        {
            // A zero or negative delay runs end synchronously and creates no queue, so nothing is
            // added to the group.
            if (delayTimeInSeconds <= 0)
            {
                end?.Invoke();
                return;
            }
            Create(groupName).AddTaskQueue(new TaskQueue.Task(null, null, end, delayTimeInSeconds)).Start();
        }

        public void DelayAction(Action end, Func<bool> isEnd, string groupName = null)
        {
            // isEnd is called immediately, so it must not be null; if it already holds, end runs
            // now.
            if(isEnd())
            {
                end?.Invoke();
                return;
            }
            Create(groupName).AddTaskQueue(new TaskQueue.Task(null, null, end, isEnd)).Start();
        }
        
        public void DelayAction(Action start, Action end, float delayTimeInSeconds, string groupName = null)
        {
            if (delayTimeInSeconds <= 0)
            {
                start?.Invoke();
                end?.Invoke();
                return;
            }
            Create(groupName).AddTaskQueue(new TaskQueue.Task(start, null, end, delayTimeInSeconds)).Start();
        }
        /// <summary>
        /// Returns the started queue, or null when isEnd already held and both callbacks ran at
        /// once.
        /// </summary>
        public TaskQueue DelayAction(Action start, Action end, Func<bool> isEnd, string groupName = null)
        {
            if(isEnd())
            {
                start?.Invoke();
                end?.Invoke();
                return null;
            }
            var taskQueue = Create(groupName).AddTaskQueue(new TaskQueue.Task(start, null, end, isEnd));
            taskQueue.Start();
            return taskQueue;
        }
        
        /// <summary>
        /// Each pass schedules a fresh queue in the same group only while the group still holds the
        /// current one, so stopping the group ends the loop, also from inside the action.
        /// </summary>
        public void LoopAction(Action action, float totalTimeInSeconds, bool doActionFirst = true, string groupName = null)
        {
            // A zero or negative period is rejected with a logged error, and the action never
            // runs.
            if (totalTimeInSeconds <= 0)
            {
                LogManager.LogError("循环时间不能小于等于0");
                return;
            }
            if (doActionFirst)
            {
                // Example: with 2 seconds and doActionFirst true, the action runs at 0, 2, 4
                // seconds and so on; with false it first runs at 2 seconds.
                action();
            }
            TaskQueue queue = Create(groupName);
            queue.AddTaskQueue(null, null, () =>
            {
                action();
                if (string.IsNullOrEmpty(groupName) || _groupDictionary.Contains(groupName, queue.Guid))
                    LoopAction(action, totalTimeInSeconds, false, groupName);
            }, null, totalTimeInSeconds).Start();
        }
        
        public void LoopAction(Action action, Func<float> getTotalTimeInSeconds, bool doActionFirst = true, string groupName = null, int times = -1)
        {
            if(doActionFirst)
            {
                action?.Invoke();
                // A times value of -1 means no limit. Example: times 3 with doActionFirst true
                // runs now (2 left), after one period (1 left) and after the next (0 left), then
                // stops the group, for three runs.
                if (times != -1)
                {
                    --times;
                    if (times <= 0)
                    {
                        // With no group name StopGroup does nothing, but the return still ends the
                        // loop.
                        StopGroup(groupName);
                        return;
                    }
                }
            }
            TaskQueue queue = Create(groupName);
            queue.AddTaskQueue(null, null, () =>
            {
                action?.Invoke();
                
                if (times != -1)
                {
                    --times;
                    if (times <= 0)
                    {
                        StopGroup(groupName);
                        return;
                    }
                }
                
                // The period is read again on each pass, so a changed value applies to the next
                // wait. A StopGroup made by the action ends the loop.
                if (string.IsNullOrEmpty(groupName) || _groupDictionary.Contains(groupName, queue.Guid))
                    LoopAction(action, getTotalTimeInSeconds, false, groupName, times);
            }, null, getTotalTimeInSeconds()).Start();
        }
        
        /// <summary>
        /// Runs tick on a queue given totalTimeInSeconds. The overload below passes isEnd with a
        /// time of 0 instead.
        /// </summary>
        public void TickAction(Action<float> tick, Action end, float totalTimeInSeconds, string groupName = null)
        {
            Create(groupName).AddTaskQueue(null, tick, end, null, totalTimeInSeconds).Start();
        }
        public void TickAction(Action<float> tick, Action end, Func<bool> isEnd, string groupName = null)
        {
            Create(groupName).AddTaskQueue(null, tick, end, isEnd, 0f).Start();
        }
        
        public TaskQueue Create(string groupName = null)
        {
            ulong guid = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.TaskQueue);
            return Create(guid, groupName);
        }
        /// <summary>
        /// Queues without a group name are added to the manager but not to _groupDictionary, so
        /// StopGroup cannot reach them.
        /// </summary>
        private TaskQueue Create(ulong guid, string groupName)
        {
            TaskQueue queue = new TaskQueue(guid, groupName);
            Add(queue);
            if (!string.IsNullOrEmpty(groupName))
            {
                _groupDictionary.Add(groupName, queue.Guid);
            }
            return queue;
        }
    }
}
