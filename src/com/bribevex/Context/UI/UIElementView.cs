/*
 * Base for element views built from a Transform: it caches the transform, its RectTransform and a
 * click callback at construction, and offers OnRegister as an empty hook that subclasses override
 * to look up child components.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    [System.Serializable]
    public abstract class UIElementView:IUIElementView
    {
        public Transform    Transform     { get; private set; }
        public RectTransform RectTransform { get; private set; }

        public EventTriggerListener.PointerDelegate OnClickDelegate { get; private set; }
        
        protected UIElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
        {
            Transform = elementViewTransform;
            RectTransform = elementViewTransform.GetComponent<RectTransform>();
            OnClickDelegate = onClickDelegate;
        }
        
        public virtual void OnRegister()
        {

        }
    }
}
