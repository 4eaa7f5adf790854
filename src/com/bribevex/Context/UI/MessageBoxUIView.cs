/*
 * Shows a two-button message box. When the view is shown it fills the title, tip text, warning
 * text and button labels from positional show parameters, and stores the caller's two callbacks in
 * public fields. Every component is injected by a path under one shared root object.
 */
using System;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 消息提示界面
    /// </summary>
    public class MessageBoxUIView : UIBaseUIView
    {
        #region 组件

        /// <summary>
        /// Root prefix for every injected path below, so moving or renaming the panel object means
        /// changing only this constant.
        /// </summary>
        const string MessageBoxStr = "Panel";

        [AutoUIInject(MessageBoxStr + "/LeftButton")] public EventTriggerListener LeftButton;
        [AutoUIInject(MessageBoxStr + "/RightButton")] public EventTriggerListener RightButton;
        [AutoUIInject(MessageBoxStr + "/Title/Text")] public Text Title;
        [AutoUIInject(MessageBoxStr + "/TipText")] public Text TipText;
        [AutoUIInject(MessageBoxStr + "/WarningTipText")] public Text WarningTipText;
        const string LeftButtonStr = MessageBoxStr + "/LeftButton";
        const string RightButtonStr = MessageBoxStr + "/RightButton";
        [AutoUIInject(LeftButtonStr + "/Text")] public Text LeftBtnName;
        [AutoUIInject(RightButtonStr + "/Text")] public Text RightBtnName;
        #endregion

        /// <summary>
        /// Filled from show parameter 0 in Init each time the view is shown.
        /// </summary>
        public Action LeftButtonClickAction;

        public Action RightButtonClickAction;


        /// <summary>
        /// 界面初始化时，调用一次
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
           
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            // Parameter order is fixed: 0 left action, 1 right action, 2 title, 3 tip, 4 warning,
            // 5 button-label table row; the three texts fall back to an empty string.
            LeftButtonClickAction = ShowParams.GetParam<Action>(0);
            RightButtonClickAction = ShowParams.GetParam<Action>(1);
            Title.text = ShowParams.GetParam<String>(2, string.Empty);
            TipText.text = ShowParams.GetParam<String>(3, string.Empty);
            WarningTipText.text = ShowParams.GetParam<String>(4, string.Empty);
            TableTemplateMessageBox messageBox = ShowParams.GetParam<TableTemplateMessageBox>(5);
            // Without a table row the button labels keep whatever text they already had.
            if(messageBox == null)
            {
                return;
            }
            // Left button carries the cancel wording and right button the confirm wording.
            LeftBtnName.text = messageBox.CancelText;
            RightBtnName.text = messageBox.ConfirmText;
        }
    }
}
