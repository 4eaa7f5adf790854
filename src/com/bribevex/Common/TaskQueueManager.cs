/*
 * Keeps a group-name index of TaskQueue objects in step with their destruction, so a whole group
 * can be destroyed by name.
 */
using System;
using System.Collections.Generic;
using Wintellect.PowerCollections;

namespace com.bribevex.Common
{
    public partial class TaskQueueManager : ObjectManager<TaskQueue>
    {
        /// <summary>
        /// One name maps to many queue GUIDs; the true argument allows duplicate values under a
        /// key.
        /// </summary>
        private readonly MultiDictionary<string, ulong> _groupDictionary = new MultiDictionary<string, ulong>(true);
        public void DelayActionAfterFrames(Action end, string groupName = null)
        {
            // Waits a fixed 0.02 seconds rather than counting frames.
            DelayAction(end, 0.02f, groupName);
        }

        public void StopGroup(string groupName)
        {
            if (string.IsNullOrEmpty(groupName) || !_groupDictionary.ContainsKey(groupName))
            {
                return;
            }

            // A copy is iterated because destroying a queue can remove its GUID from this same
            // collection in DestroyObjectReally.
            ulong[] guids = _groupDictionary[groupName].ToArray();
            if (guids == null)
            {
                return;
            }
            for (int i = guids.Length - 1; i >=0; --i)
            {
                DestroyObject(guids[i]);
            }
            
            _groupDictionary.Remove(groupName);
        }
        protected override void DestroyObjectReally(TaskQueue obj)
        {
            // Removes only this queue's GUID, so the other queues in the group stay registered.
            if (!string.IsNullOrEmpty(obj.GroupName) && _groupDictionary.Contains(obj.GroupName, obj.Guid))
            {
                _groupDictionary.Remove(obj.GroupName, obj.Guid);
            }
            base.DestroyObjectReally(obj);
        }

        public override void Destroy()
        {
            _groupDictionary.Clear();
            base.Destroy();
        }
    }
}
