using com.bribevex.Common;
using UnityEngine;
using System;
using System.Collections;
using com.bribevex.SDK.UI;

#if HOT_UPDATE
namespace com.bribevex.Context.UI
{
    public class UIScrollMultiElementView : UIElementView, IUIContentElementView
    {
        public UIMultiSmartScrollViewContent UiMultiWrapContent;
        protected UIScrollMultiElementView(Transform elementViewTransform,
            EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public override void OnRegister()
        {
            this.UiMultiWrapContent = this.Transform.gameObject.GetComponentInChildren<UIMultiSmartScrollViewContent>(true);
        }

        protected void InitUIWrapContent(Action setUpdateContentSize = null, bool isReinit = false)
        {
            this.UiMultiWrapContent.Init(this.GetElementPrefabResourcePath(), this.ElementCount(),
                this.OnInitializeElement, this.OnDestroyElement, setUpdateContentSize, this.GetElementIndexFunc,false,null, isReinit);
        }

        protected void AddUIWrapContent(int addDataCount = 1)
        {
            this.UiMultiWrapContent.AddElements(addDataCount);
        }


        public void Reset()
        {
            this.UiMultiWrapContent.Reset();
        }
        
        public virtual string GetElementPrefabResourcePath()
        {
            return String.Empty;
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
            if (null == this.UiMultiWrapContent)
            {
                yield break;
            }
            yield return this.UiMultiWrapContent.WaitForSetUpdateRectElementAsync();
        }

        public virtual void OnDestroyElement(GameObject go, int dataIndex)
        {
        }

        public virtual int GetElementIndexFunc(int dataIndex)
        {
            return 0;
        }
        
        public void RefreshAll()
        {
            this.UiMultiWrapContent.RefreshAll();
        }

        public void Refresh(int dataIndex)
        {
            this.UiMultiWrapContent.Refresh(dataIndex);
        }

        public UIContentElement GetByDataIndex(int dataIndex)
        {
            return this.UiMultiWrapContent.GetByDataIndex(dataIndex);
        }


        public void SetScrollbarValue(float value, float changeTime = 0)
        {
            this.UiMultiWrapContent.SetScrollbarValue(value,changeTime);
        }

        public float GetScrollbarValue()
        {
            return this.UiMultiWrapContent.GetScrollbarValue();
        }
        
        
    }
}
#endif
