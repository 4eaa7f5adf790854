/*
 * Stacks the active direct children of a content node from the top down and resizes the content to
 * fit them.
 */
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// RectTransform 工具
    /// </summary>
    public static class RectTransformHelper
    {
        /// <summary>
        /// 自上而下依次排列激活的子节点（按高度紧挨），并把内容高度设为总高度。
        /// </summary>
        public static void SortChildrenPositionVertically(RectTransform content)
        {
            var height = 0f;
            foreach (Transform child in content)
            {
                if (!child.gameObject.activeSelf)
                {
                    continue;
                }
                var rect = (RectTransform)child;
                rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, -height);
                // Heights of 100, 50 (inactive) and 80 give y values of 0 and -100 and a content
                // height of 180; sizeDelta.y equals the height only when the vertical anchors
                // coincide.
                height += rect.sizeDelta.y;
            }
            content.sizeDelta = new Vector2(content.sizeDelta.x, height);
        }
    }
}
