/*
 * Pairs a list item's GameObject with the data index it currently shows.
 */
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 滚动列表中的一个元素及其数据下标
    /// </summary>
    public class UIContentElement
    {
        public GameObject GameObject;
        public int DataIndex;
    }
}
