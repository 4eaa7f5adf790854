/*
 * Base for scrolling list element views: OnRegister finds the UIScrollViewContent among the
 * element's children, and InitUIWrapContent hands it the subclass's prefab path, element count and
 * per-element create and destroy callbacks. The remaining public methods forward straight to that
 * content component, so OnRegister has to run before they are used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    [System.Serializable]
    public abstract class UIScrollElementView:UIElementView,IUIContentElementView
    {
        protected UIScrollViewContent    UIWrapContent;
        
        protected UIScrollElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {

        }
        
        public override void OnRegister()
        {
            UIWrapContent = Transform.gameObject.GetComponentInChildren<UIScrollViewContent>();
        }
        
        protected void InitUIWrapContent(Action setUpdateContentSize=null, bool isNeedDestroyWhenDespawn = false)
        {
            // The overrides are read at call time, so ElementCount is taken once here; the sixth
            // argument, which the map view fills with an index mapping, is left null.
            UIWrapContent.Init(GetElementPrefabResourcePath(),
                               ElementCount(),
                               OnInitializeElement, 
                               OnDestroyElement,
                               setUpdateContentSize,null, isNeedDestroyWhenDespawn);
        }
        
        /// <summary>
        /// The stored content is cast to UISmartScrollViewContent, so this throws
        /// InvalidCastException for any other content type.
        /// </summary>
        protected void AddUIWrapContent(int addDataCount = 1)
        {
            ((UISmartScrollViewContent)UIWrapContent).AddElements(addDataCount);
        }
        
        public void Reset()
        {           
            UIWrapContent.Reset();
        }

        /// <summary>
        /// The defaults give an empty path and zero elements; subclasses override these to describe
        /// their list.
        /// </summary>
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

        /// <summary>
        /// Finishes at once when OnRegister has not found a content component; otherwise waits on
        /// the content's own element update.
        /// </summary>
        public IEnumerator WaitForFinishInitializeElementAsync()
        {
            if(null == UIWrapContent)
                yield break;

            yield return UIWrapContent.WaitForSetUpdateRectElementAsync();
        }
        
        public virtual void OnDestroyElement(GameObject go, int elementIndex)
        {          
        }

        #region Interface
        public void DestroyAll()
        {
            UIWrapContent.OnDestroyAllElements();
        }

        public void RefreshAll()
        {
            UIWrapContent.RefreshAll();
        }

        public void Refresh(int dataIndex)
        {
            UIWrapContent.Refresh(dataIndex);
        }

        public UIContentElement GetByDataIndex(int dataIndex)
        {
            return UIWrapContent.GetByDataIndex(dataIndex);
        }

        public void SetScrollbarValue(float value, float changeTime= 0)
        {       
            UIWrapContent.SetScrollbarValue(value, changeTime);
        }

        public float GetScrollbarValue()
        {         
            return UIWrapContent.GetScrollbarValue();
        }
        #endregion
    }
}
