using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.Common
{
    /// <summary>
    /// 按 [AutoUIInject] 注入字段的界面元素组件
    /// </summary>
    public class AutoInjectUI : MonoBehaviour, IAutoInjectUI
    {
        public Transform Transform
        {
            get { return transform; }
        }

        public RectTransform RectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        /// <summary>
        /// 注入的 EventTriggerListener 被点击时调用
        /// </summary>
        public virtual void OnClick(GameObject go, PointerEventData eventData)
        {
        }

        /// <summary>
        /// 获取 type 组件（没有则添加），并注入它的 [AutoUIInject] 字段
        /// </summary>
        public static object TouchAutoInjectUI(GameObject go, Type type)
        {
            var component = go.GetComponent(type);
            if (null == component)
            {
                component = go.AddComponent(type);
            }
            AutoUIInjectFactory.Instance.Inject((IAutoInjectUI)component);
            return component;
        }
    }
}
