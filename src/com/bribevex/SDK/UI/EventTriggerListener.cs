/*
 * Forwards click, down and up events from Unity's EventSystem to settable delegates, passing its
 * own GameObject so one handler can serve many objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 指针事件监听：点击、按下、抬起时调用对应委托，参数为本物体和事件数据。
    /// </summary>
    public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
    {
        public delegate void PointerDelegate(GameObject go, PointerEventData eventData);

        /// <summary>
        /// Each property holds one delegate; assigning replaces earlier handlers, while += combines
        /// them.
        /// </summary>
        public PointerDelegate OnClickDelegate { get; set; }
        public PointerDelegate OnDownDelegate { get; set; }
        public PointerDelegate OnUpDelegate { get; set; }

        /// <summary>
        /// A click arrives only when down and up land on the same object, and it comes after
        /// OnPointerUp.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (null != OnClickDelegate)
            {
                OnClickDelegate(gameObject, eventData);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (null != OnDownDelegate)
            {
                OnDownDelegate(gameObject, eventData);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (null != OnUpDelegate)
            {
                OnUpDelegate(gameObject, eventData);
            }
        }
    }
}
