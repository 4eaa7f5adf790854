/*
 * Connects MessageTextBoxUIView to the UI framework. On register it subscribes OnClick to the
 * view's click signal and maps the Quit listener to a close signal carrying the view's name, then
 * runs the base registration; removal reverses this in the opposite order.
 */
using System;
using System.Collections.Generic;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 消息提示界面中介者
    /// </summary>
    public class MessageTextBoxUIMediator : UIBaseUIMediator
    {
        #region 依赖注入

        [Inject] public MessageTextBoxUIView View { get; set; }

        /// <summary>
        /// 视图注册时调用（部分操作可以在这做，be carefull）
        /// </summary>
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Assigned before base.OnRegister() runs, so the map is already populated when the
            // base registration executes.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Quit, () => { UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
            };
            base.OnRegister();
        }

        /// <summary>
        /// 移除时调用（部分操作可以在这做，be carefull）
        /// </summary>
        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // Cleared only after base.OnRemove() has run with the map still set.
            ViewEventTriggerActions = null;
        }

        #endregion
    }
}
