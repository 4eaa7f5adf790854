/*
 * Adds toggle settings to the scroll list. This Init overload only stores the single-select flags
 * and the starting selected index; it builds no items, so the base Init with its prefab arguments
 * still has to create them. SetToggle looks up an item by data index and sets the Toggle on that
 * item's root object.
 */
using System;
using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 元素带开关的滚动列表内容：单选时记录选中的下标，SetToggle 设置元素上 Toggle 的状态。
    /// </summary>
    public class UIToggleScrollViewContent : UIScrollViewContent
    {
        public bool IsSingleToggle { get; private set; }
        public bool SingleIsCanAllNoSelect { get; private set; }
        public int SingleSelectedIndex { get; set; }

        public void Init(bool isSingleToggle, Action<int, bool> onSetElementToggle, int defaultSingleSelectedIndex, bool singleIsCanAllNoSelect)
        {
            IsSingleToggle = isSingleToggle;
            SingleSelectedIndex = defaultSingleSelectedIndex;
            SingleIsCanAllNoSelect = singleIsCanAllNoSelect;
        }

        public void SetToggle(int dataIndex, bool isOn)
        {
            var element = GetByDataIndex(dataIndex);
            if (null == element)
            {
                return;
            }
            // Only a Toggle on the item's root object is used. An unknown index, or an item
            // without a Toggle, does nothing. Setting isOn through Unity raises the Toggle's
            // onValueChanged whenever the value actually changes.
            var toggle = element.GameObject.GetComponent<Toggle>();
            if (null != toggle)
            {
                toggle.isOn = isOn;
            }
        }
    }
}
