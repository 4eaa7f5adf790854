/*
 * Builds a list's items as children of this object. Init first tears down any items it already
 * made, then stores the prefab path and callbacks, and CreateElements loads count instances in one
 * pass. CreateElements names each instance by its data index, records it in Elements and hands it
 * to the init callback, then calls the content-size callback once. Every other method works from
 * Elements: the refreshes re-run the init callback on items they look up by data index. The
 * scrollbar value is only a stored number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 滚动列表内容：从预设路径在自身节点下实例化 count 个元素，并对每个元素调用 init(元素, 数据下标)。
    /// 元素在 Init 时同步创建。
    /// </summary>
    public class UIScrollViewContent : MonoBehaviour
    {
        protected string ElementPrefabResourcePath;
        protected Action<GameObject, int> InitializeElement;
        protected Action<GameObject, int> DestroyElement;
        protected Action SetUpdateContentSize;
        protected Func<int, int> GetElementIndex;

        protected readonly List<UIContentElement> Elements = new List<UIContentElement>();

        private float _scrollbarValue;

        public void Init(string elementPrefabResourcePath, int count, Action<GameObject, int> initializeElement,
            Action<GameObject, int> destroyElement, Action setUpdateContentSize, Func<int, int> getElementIndex,
            bool isNeedDestroyWhenDespawn)
        {
            // Runs before the callbacks are replaced, so the previous destroy callback is the one
            // that sees the previous items.
            OnDestroyAllElements();
            ElementPrefabResourcePath = elementPrefabResourcePath;
            InitializeElement = initializeElement;
            DestroyElement = destroyElement;
            SetUpdateContentSize = setUpdateContentSize;
            GetElementIndex = getElementIndex;
            CreateElements(count);
        }

        /// <summary>
        /// 在末尾再创建 count 个元素，并通知内容尺寸变化
        /// </summary>
        protected void CreateElements(int count)
        {
            for (var i = 0; i < count; i++)
            {
                // The index is the number of items recorded so far, so a failed load takes no
                // index. With count 3 and a null second load, the items get 0 and 1. A later call
                // to CreateElements continues the numbering: with 5 items, adding 2 gives 5 and 6.
                // As a result, Elements[i].DataIndex is always i.
                var dataIndex = Elements.Count;
                var go = RInstancePrefabLoader.Load(GetElementPrefabResourcePath(dataIndex), true, transform).InstanceAsset;
                if (null == go)
                {
                    continue;
                }
                // 元素按数据下标命名，以便按路径找到（如 List/0）
                go.name = dataIndex.ToString();
                // The item is recorded before the init callback runs, so that callback can already
                // reach it through GetByDataIndex or Refresh.
                Elements.Add(new UIContentElement { GameObject = go, DataIndex = dataIndex });
                if (null != InitializeElement)
                {
                    InitializeElement(go, dataIndex);
                }
            }
            // Called once per batch, after every item exists, even when count is zero or every
            // load failed.
            if (null != SetUpdateContentSize)
            {
                SetUpdateContentSize();
            }
        }

        /// <summary>
        /// Virtual so that a subclass can choose a prefab per data index; here every index uses the
        /// path given to Init.
        /// </summary>
        protected virtual string GetElementPrefabResourcePath(int dataIndex)
        {
            return ElementPrefabResourcePath;
        }

        /// <summary>
        /// 回到列表开头
        /// </summary>
        public void Reset()
        {
            // Resets only the stored value that GetScrollbarValue returns.
            _scrollbarValue = 0f;
        }

        /// <summary>
        /// 等待元素布局完成（元素在 Init 时已同步创建）
        /// </summary>
        public IEnumerator WaitForSetUpdateRectElementAsync()
        {
            yield break;
        }

        /// <summary>
        /// 对每个元素调用 destroy 回调并销毁元素
        /// </summary>
        public void OnDestroyAllElements()
        {
            foreach (var element in Elements)
            {
                if (null != DestroyElement)
                {
                    DestroyElement(element.GameObject, element.DataIndex);
                }
                // Unity carries out Destroy after the current frame's update, so the objects can
                // remain children of this transform for the rest of the frame even though the list
                // is emptied at once.
                Destroy(element.GameObject);
            }
            Elements.Clear();
        }

        /// <summary>
        /// 重新初始化所有元素
        /// </summary>
        public void RefreshAll()
        {
            // Calls the init callback again on the same objects, in index order, without
            // rebuilding them. InitializeElement must already be set whenever there is at least
            // one item.
            foreach (var element in Elements)
            {
                InitializeElement(element.GameObject, element.DataIndex);
            }
        }

        public void Refresh(int dataIndex)
        {
            // An index with no item, such as one beyond the items created, does nothing.
            var element = GetByDataIndex(dataIndex);
            if (null != element)
            {
                InitializeElement(element.GameObject, element.DataIndex);
            }
        }

        public UIContentElement GetByDataIndex(int dataIndex)
        {
            // Data indexes are unique and run from 0 to Count-1, so this finds at most one item
            // and returns null when the index has none.
            return Elements.Find(element => element.DataIndex == dataIndex);
        }

        /// <summary>
        /// 滚动条位置，0 为开头，1 为末尾；没有渲染，只记录数值。
        /// </summary>
        public void SetScrollbarValue(float value, float changeTime = 0)
        {
            // The value is stored as given, with no clamping, and changeTime has no effect.
            _scrollbarValue = value;
        }

        public float GetScrollbarValue()
        {
            return _scrollbarValue;
        }
    }
}
