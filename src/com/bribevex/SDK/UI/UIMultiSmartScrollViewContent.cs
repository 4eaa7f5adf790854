/*
 * Scroll list whose elements can come from several prefabs, chosen per data index by overriding
 * GetElementPrefabResourcePath.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 元素可来自多个预设的滚动列表：给出预设路径列表时，第 i 个元素用 elementPrefabResourcePaths[getElementIndex(i)]。
    /// </summary>
    public class UIMultiSmartScrollViewContent : UISmartScrollViewContent
    {
        private List<string> _elementPrefabResourcePaths;

        public void Init(string elementPrefabResourcePath, int count, Action<GameObject, int> initializeElement,
            Action<GameObject, int> destroyElement, Action setUpdateContentSize, Func<int, int> getElementIndex,
            bool isNeedDestroyWhenDespawn, List<string> elementPrefabResourcePaths, bool isReinit)
        {
            // Stored before the base Init runs, so any prefab-path lookup made during it already
            // sees the list.
            _elementPrefabResourcePaths = elementPrefabResourcePaths;
            Init(elementPrefabResourcePath, count, initializeElement, destroyElement, setUpdateContentSize,
                getElementIndex, isNeedDestroyWhenDespawn);
        }

        protected override string GetElementPrefabResourcePath(int dataIndex)
        {
            if (null == _elementPrefabResourcePaths)
            {
                return ElementPrefabResourcePath;
            }
            // If GetElementIndex(3) returns 1, element 3 uses the second path; an index outside
            // the list throws ArgumentOutOfRangeException.
            return _elementPrefabResourcePaths[GetElementIndex(dataIndex)];
        }
    }
}
