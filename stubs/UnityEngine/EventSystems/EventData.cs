// Stand-in for UnityEngine.EventSystems.BaseEventData, PointerEventData and RaycastResult (Unity UI event system): the data an event carries.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
    }

    public class BaseEventData : AbstractEventData
    {
        private readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }
    }

    /// <summary>One pointer (finger or mouse button) event: where it is, where it pressed, what it hit.</summary>
    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            /// <summary>
            /// Only Left is defined in this stub, while Unity's InputButton also has Right = 1 and
            /// Middle = 2.
            /// </summary>
            Left = 0
        }

        public GameObject pointerEnter { get; set; }
        public GameObject lastPress { get; private set; }
        public GameObject rawPointerPress { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public List<GameObject> hovered = new List<GameObject>();
        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public bool useDragThreshold { get; set; }
        public InputButton button { get; set; }

        private GameObject m_PointerPress;

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
            eligibleForClick = false;
            pointerId = -1;
            useDragThreshold = true;
        }

        /// <summary>The object that took the press (the down handler, or the click handler when none).</summary>
        public GameObject pointerPress
        {
            get { return m_PointerPress; }
            set
            {
                if (m_PointerPress == value)
                {
                    return;
                }
                lastPress = m_PointerPress;
                m_PointerPress = value;
            }
        }

        public override string ToString()
        {
            // This stub prints only position, pointerId, pointerPress and pointerEnter, while
            // Unity's PointerEventData.ToString lists more of the pointer state, such as delta,
            // eligibleForClick and the raycasts.
            return "<b>Position</b>: " + position + "\n<b>pointerId</b>: " + pointerId + "\n<b>pointerPress</b>: " + pointerPress + "\n<b>pointerEnter</b>: " + pointerEnter;
        }
    }

    /// <summary>One object hit by a UI raycast.</summary>
    public struct RaycastResult
    {
        private GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
            set { m_GameObject = value; }
        }

        public Vector3 worldPosition;
        public Vector2 screenPosition;

        /// <summary>
        /// Validity here depends only on the hit GameObject, while Unity's RaycastResult.isValid
        /// also requires a non-null module.
        /// </summary>
        public bool isValid => m_GameObject != null;

        public override string ToString()
        {
            return isValid ? "Name: " + m_GameObject.name : "";
        }
    }
}
