/*
 * Base for two-dimensional scrolling map element views, shaped like the list version but holding a
 * UIMapScrollViewContent, using Vector2 scroll positions and passing GetElementIndexFunc as an
 * extra callback to Init. OnRegister looks the content up among the children and must run before
 * the forwarding methods, which do not check for null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.Events;

namespace com.bribevex.Context.UI
{
    public class UIScrollMapElementView:UIElementView,IUIContentElementView
    {
        /// <summary>
        /// Public, unlike the list version's content field, and null until OnRegister runs.
        /// </summary>
        public UIMapScrollViewContent    UIMapWrapContent;
        
        protected UIScrollMapElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {

        }
        
        public override void OnRegister()
        {
            UIMapWrapContent = Transform.gameObject.GetComponentInChildren<UIMapScrollViewContent>();
        }
        
        protected void InitUIWrapContent(Action setUpdateContentSize=null)
        {
            UIMapWrapContent.Init(GetElementPrefabResourcePath(),
                ElementCount(),
                OnInitializeElement, 
                OnDestroyElement,
                setUpdateContentSize,
                GetElementIndexFunc);
        }
        
        protected void OnValueChangedAddListener(UnityAction<Vector2> onValueChanged)
        {
            // Listeners are added to the content's ScrollRect, and each call adds another one.
            UIMapWrapContent.ScrollRect.onValueChanged.AddListener(onValueChanged);
        }
        
        public virtual string GetElementPrefabResourcePath()
        {
            return string.Empty;
        }
        public virtual int ElementCount()
        {
            return 0;
        }       
        
        public virtual void OnInitializeElement(GameObject go, int dataIndex)
        {
            
        }

        public IEnumerator WaitForFinishInitializeElementAsync()
        {
            if(null == UIMapWrapContent)
                yield break;

            yield return UIMapWrapContent.WaitForSetUpdateRectElementAsync();
        }
        
        public virtual void OnDestroyElement(GameObject go, int dataIndex)
        {          
        }
        
        /// <summary>
        /// The default maps every data index to 0; subclasses override it to choose the element
        /// index for each data index.
        /// </summary>
        public virtual int GetElementIndexFunc(int dataIndex)
        {
            return 0;
        }       

        #region Interface
        public void SetScrollbarValue(Vector2 value, float changeTime= 0)
        {       
            UIMapWrapContent.SetScrollbarValue(value, changeTime);
        }

        public Vector2 GetScrollbarValue()
        {         
            return UIMapWrapContent.GetScrollbarValue();
        }
        #endregion
    }
}
