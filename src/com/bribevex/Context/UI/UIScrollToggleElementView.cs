using System;
using System.Collections.Generic;
using com.bribevex.SDK.UI;
using UnityEngine;

#if HOT_UPDATE
namespace com.bribevex.Context.UI
{
    [Serializable]
    public abstract class UIScrollToggleElementView : UIScrollElementView
    {
        public int SingleSelectedIndex
        {
            get
            {
                return this.UIToggleWrapContent.SingleSelectedIndex;
            }
        }
        
        public HashSet<int> MultiSelected;

        private Action _onSelectedChanged;
        private Func<int,bool,bool> _surePreFunc;
        private int _maxMultiToggleCount;

        public UIToggleScrollViewContent UIToggleWrapContent
        {
            get { return this.UIWrapContent as UIToggleScrollViewContent; }
        }

        protected UIScrollToggleElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        protected void Init(Action onSelectedChanged = null, bool isSingleToggle = true ,int defaultSingleSelectedIndex = -1,
            bool singleIsCanAllNoSelect = false, Func<int,bool,bool> surePreFunc = null, int maxMultiToggleCount = 0, List<int> dataIndexs = null,
            bool isNeedDestroyWhenDespawn = false)
        {
            this._onSelectedChanged = onSelectedChanged;
            this._maxMultiToggleCount = maxMultiToggleCount;
            this._surePreFunc = surePreFunc;
            if (isSingleToggle)
            {
                this.MultiSelected = null;
            }
            else
            {
                this.MultiSelected = new HashSet<int>();
                if (null != dataIndexs)
                {
                    for (int i = 0; i < dataIndexs.Count; i++)
                    {
                        this.MultiSelected.Add(dataIndexs[i]);
                    }
                }
            }
            this.UIToggleWrapContent.Init(isSingleToggle, this.OnSetElementToggle,
                defaultSingleSelectedIndex, singleIsCanAllNoSelect);
            this.InitUIWrapContent(null,isNeedDestroyWhenDespawn);
            if (null != this._onSelectedChanged)
            {
                this._onSelectedChanged();
            }
        }

        protected void OnSetElementToggle(int dataIndex, bool isToggle)
        {
            if (dataIndex < 0 || dataIndex >= this.ElementCount())
            {
                return;
            }

            if (null != this._surePreFunc)
            {
                if (!this._surePreFunc(dataIndex, isToggle))
                {
                    return;
                }
            }
            this.SetElementToggle(dataIndex, isToggle);
        }

        protected void SetElementToggle(int dataIndex, bool isToggle)
        {
            if (this.UIToggleWrapContent.IsSingleToggle)
            {
                if (isToggle && !this.UIToggleWrapContent.SingleIsCanAllNoSelect)
                {
                    return;
                }
                this.UIToggleWrapContent.SingleSelectedIndex = isToggle ? -1 : dataIndex;
                if (null != this._onSelectedChanged)
                {
                    this._onSelectedChanged();
                }
                this.UIToggleWrapContent.SetToggle(this.UIToggleWrapContent.SingleSelectedIndex, true);
            }
            else
            {
                if (this._maxMultiToggleCount > 0 && this.MultiSelected.Count >= this._maxMultiToggleCount && !this.MultiSelected.Contains(dataIndex))
                {
                    return;
                }

                if (!this.MultiSelected.Contains(dataIndex))
                {

                    this.UIToggleWrapContent.SetToggle(dataIndex, true);
                    this.MultiSelected.Add(dataIndex);
                    if (null != this._onSelectedChanged)
                    {
                        this._onSelectedChanged();
                    }
                }
                else
                {
                    this.UIToggleWrapContent.SetToggle(dataIndex, false);
                    this.MultiSelected.Remove(dataIndex);
                    if (null != this._onSelectedChanged)
                    {
                        this._onSelectedChanged();
                    }
                }
            }
        }

        protected bool OnGetElementToggle(int dataIndex)
        {
            if (dataIndex < 0 || dataIndex >= this.ElementCount())
            {
                return false;
            }

            if (this.UIToggleWrapContent.IsSingleToggle)
            {
                return dataIndex == this.UIToggleWrapContent.SingleSelectedIndex;
            }
            return this.MultiSelected.Contains(dataIndex);
        }
    
    
    }
}
#endif
