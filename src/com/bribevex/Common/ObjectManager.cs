/*
 * Stores objects by Guid and drives them each frame. Tick copies the values into a reused list
 * first, so objects added or destroyed during the loop don't break the enumeration. Each object is
 * ticked unless it is already flagged, and destroyed if it is flagged afterwards. Subclasses can
 * change single-object teardown through DestroyObjectReally, while Destroy calls each object's
 * Destroy directly.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 按 Guid 管理对象：每帧 Tick 所有对象，并销毁标记了 IsNeedDestroy 的对象。
    /// </summary>
    public abstract class ObjectManager<T> : IObjectManager where T : IObject
    {
        private readonly Dictionary<ulong, T> _objects = new Dictionary<ulong, T>();
        private readonly List<T> _tickList = new List<T>();

        public void Add(T obj)
        {
            // Dictionary.Add throws on a repeated Guid, so every object needs a unique id.
            _objects.Add(obj.Guid, obj);
        }

        /// <summary>
        /// 立即移除并销毁对象；Tick 过程中调用也安全。
        /// </summary>
        public void DestroyObject(ulong guid)
        {
            T obj;
            if (!_objects.TryGetValue(guid, out obj))
            {
                return;
            }
            // The entry is removed before the object is destroyed, so a second DestroyObject for
            // the same guid, even one made from inside obj.Destroy, finds nothing and returns.
            _objects.Remove(guid);
            DestroyObjectReally(obj);
        }

        protected virtual void DestroyObjectReally(T obj)
        {
            obj.Destroy();
        }

        public virtual void Destroy()
        {
            // Copying and clearing first leaves the manager empty even if an object's Destroy
            // calls back into it.
            var objects = new List<T>(_objects.Values);
            _objects.Clear();
            foreach (var obj in objects)
            {
                obj.Destroy();
            }
        }

        /// <summary>
        /// 遍历开始时的对象快照；本帧新加的对象下一帧才 Tick，本帧被销毁的对象跳过。
        /// </summary>
        public void Tick(float deltaTimeInSecond)
        {
            _tickList.Clear();
            _tickList.AddRange(_objects.Values);
            foreach (var obj in _tickList)
            {
                // An object destroyed earlier in this loop, for example by another object's Tick,
                // is no longer in the dictionary and is skipped.
                if (!_objects.ContainsKey(obj.Guid))
                {
                    continue;
                }
                if (!obj.IsNeedDestroy)
                {
                    obj.Tick(deltaTimeInSecond);
                }
                // Checked again after Tick, so an object that flags itself during its own Tick is
                // removed in the same frame.
                if (obj.IsNeedDestroy)
                {
                    DestroyObject(obj.Guid);
                }
            }
            _tickList.Clear();
        }
    }
}
