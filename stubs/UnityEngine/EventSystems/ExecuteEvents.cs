// Stand-in for UnityEngine.EventSystems.ExecuteEvents (Unity UI event system): sends events to handler components, plus a host tap helper.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Execute calls a handler interface on every enabled component of one object;
    /// ExecuteHierarchy sends it to the first object up the parents that handles it.
    /// PointerDown/PointerUp/Click play a finger tap the way the input module does.
    /// </summary>
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            if (!(data is T))
            {
                throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data.GetType(), typeof(T)));
            }
            return data as T;
        }

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } = (h, d) => h.OnPointerEnter(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = (h, d) => h.OnPointerExit(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d));

        /// <summary>Handlers of T on target: components implementing T that are enabled on an active object.</summary>
        private static List<T> GetHandlers<T>(GameObject target) where T : IEventSystemHandler
        {
            List<T> handlers = new List<T>();
            if (target == null || !target.activeInHierarchy)
            {
                return handlers;
            }
            foreach (Component component in target.GetComponents<Component>())
            {
                if (component is T handler && (!(component is Behaviour behaviour) || behaviour.isActiveAndEnabled))
                {
                    handlers.Add(handler);
                }
            }
            return handlers;
        }

        /// <summary>Calls functor on each handler of T on target (an exception is logged, the rest still run); true when there was one.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            List<T> handlers = GetHandlers<T>(target);
            foreach (T handler in handlers)
            {
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        /// <summary>Sends the event to the first object from root up its parents that handles T; returns it or null.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (Transform t = root == null ? null : root.transform; t != null; t = t.parent)
            {
                if (Execute(t.gameObject, eventData, callbackFunction))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            return GetHandlers<T>(go).Count > 0;
        }

        /// <summary>The first object from root up its parents that handles T, or null.</summary>
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root == null ? null : root.transform; t != null; t = t.parent)
            {
                if (CanHandleEvent<T>(t.gameObject))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Host: a finger goes down on go at screenPos. Sends pointer enter to go and its parents,
        /// then pointer down to the first handler up the hierarchy; the returned data is handed to
        /// PointerUp.
        /// </summary>
        public static PointerEventData PointerDown(GameObject go, Vector2 screenPos, int pointerId = 0)
        {
            RaycastResult hit = new RaycastResult { gameObject = go, screenPosition = screenPos, worldPosition = go.transform.position };
            PointerEventData data = new PointerEventData(EventSystem.current)
            {
                pointerId = pointerId,
                position = screenPos,
                pressPosition = screenPos,
                button = PointerEventData.InputButton.Left,
                pointerCurrentRaycast = hit,
                pointerPressRaycast = hit,
                eligibleForClick = true,
                clickCount = 1,
                clickTime = Time.unscaledTime,
                pointerEnter = go,
            };
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                data.hovered.Add(t.gameObject);
                Execute(t.gameObject, data, pointerEnterHandler);
            }
            GameObject pressed = ExecuteHierarchy(go, data, pointerDownHandler);
            if (pressed == null)
            {
                pressed = GetEventHandler<IPointerClickHandler>(go);
            }
            data.pointerPress = pressed;
            data.rawPointerPress = go;
            return data;
        }

        /// <summary>
        /// Host: the finger of data comes up at screenPos. Sends pointer up to the pressed object,
        /// then click when the click handler above the hit object is that same object (a tap),
        /// then pointer exit. Returns the object that got the click, or null.
        /// </summary>
        public static GameObject PointerUp(PointerEventData data, Vector2 screenPos)
        {
            data.delta = screenPos - data.position;
            data.position = screenPos;
            GameObject clicked = null;
            Execute(data.pointerPress, data, pointerUpHandler);
            GameObject clickHandler = GetEventHandler<IPointerClickHandler>(data.rawPointerPress);
            if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
            {
                Execute(data.pointerPress, data, pointerClickHandler);
                clicked = data.pointerPress;
            }
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.rawPointerPress = null;
            foreach (GameObject hovered in data.hovered)
            {
                Execute(hovered, data, pointerExitHandler);
            }
            data.hovered.Clear();
            data.pointerEnter = null;
            return clicked;
        }

        /// <summary>Host: a tap on go (enter, down, up, click, exit); returns the object that got the click, or null.</summary>
        public static GameObject Click(GameObject go, Vector2 screenPos)
        {
            return PointerUp(PointerDown(go, screenPos), screenPos);
        }
    }
}
