/*
 * Scroll content for a two-dimensional map, keeping its own Vector2 scroll position alongside the
 * base list behavior.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 二维滚动的列表内容（地图）；滚动位置为二维。
    /// </summary>
    public class UIMapScrollViewContent : UIScrollViewContent
    {
        public ScrollRect ScrollRect;

        private Vector2 _scrollbarValue;

        public void Init(string elementPrefabResourcePath, int count, Action<GameObject, int> initializeElement,
            Action<GameObject, int> destroyElement, Action setUpdateContentSize, Func<int, int> getElementIndex)
        {
            // Passes false as the final flag of the base Init.
            Init(elementPrefabResourcePath, count, initializeElement, destroyElement, setUpdateContentSize,
                getElementIndex, false);
        }

        public void SetScrollbarValue(Vector2 value, float changeTime = 0)
        {
            _scrollbarValue = value;
        }

        /// <summary>
        /// new hides the base method, so calls through a UIScrollViewContent reference do not reach
        /// this one.
        /// </summary>
        public new Vector2 GetScrollbarValue()
        {
            return _scrollbarValue;
        }
    }
}
