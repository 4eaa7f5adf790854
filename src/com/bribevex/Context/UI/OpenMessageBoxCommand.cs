/*
 * Builds and opens a message box from a message_box table row. The row, keyed by the int value of
 * MessageBoxDictType, supplies the UI name and the IsClose flag. Both callbacks are wrapped so the
 * box can close itself, and the result goes to OpenUISignal as an OpenUICommand parameter.
 */
using System;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 打开消息框：按message_box表的行打开对应界面，按钮回调执行后关闭消息框
    /// </summary>
    public class OpenMessageBoxCommand : UIBaseCommand
    {
        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            var messageBox = ManagerMediator.DataManager.GetTableData<TableTemplateMessageBox>((int)Param.MessageBoxDictType);
            var uiName = messageBox.UIName;
            // 界面直接调用回调（不判空），所以空回调也包成“只关闭”
            Param.ConfirmAction = CloseAfter(Param.ConfirmAction, uiName, messageBox.IsClose);
            Param.CancelAction = CloseAfter(Param.CancelAction, uiName, messageBox.IsClose);

            // MessageBox界面按位置取参数：0左(取消) 1右(确认) 2标题 3内容 4警告 5表格行；其他消息框取整个参数
            var showParams = UIDefine.Name.MessageBox == uiName
                ? new object[] { Param.CancelAction, Param.ConfirmAction, Param.TitleString, Param.ContentString1, Param.WarningContentString, messageBox }
                : new object[] { Param };
            // Dispatching goes through OpenUICommand, so a message box that is already open is
            // moved to the top and shown again with these new parameters.
            SignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = uiName, ShowParams = showParams });
        }

        /// <summary>
        /// 先执行回调，表格行IsClose或回调为空时再关闭消息框
        /// </summary>
        private static Action CloseAfter(Action action, UIDefine.Name uiName, bool isClose)
        {
            // Cases: with IsClose false and a confirm action, only the action runs and the box
            // stays open. With IsClose true, the action runs and then the box closes. With a null
            // action, the box only closes.
            return () =>
            {
                if (null != action)
                {
                    action();
                }
                if (isClose || null == action)
                {
                    // Uses the UISignalManager singleton because this static helper cannot reach
                    // the injected SignalManager.
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(uiName);
                }
            };
        }

        /// <summary>
        /// 消息框参数
        /// </summary>
        public class CommandParam
        {
            public MessageBoxDictType MessageBoxDictType;
            public Action ConfirmAction;
            public Action CancelAction;
            public string TitleString;
            public string ContentString1;
            public string WarningContentString;
            /// <summary>
            /// ConfirmString, CancelString and CostValue reach the UI only when the whole Param is
            /// passed, which happens for every box except MessageBox.
            /// </summary>
            public string ConfirmString;
            public string CancelString;
            public int CostValue;

            public CommandParam(MessageBoxDictType messageBoxDictType, Action confirmAction, Action cancelAction,
                string titleString, string contentString1, string warningContentString, string confirmString,
                string cancelString, int costValue, bool isShowCancel)
            {
                MessageBoxDictType = messageBoxDictType;
                ConfirmAction = confirmAction;
                CancelAction = cancelAction;
                TitleString = titleString;
                ContentString1 = contentString1;
                WarningContentString = warningContentString;
                ConfirmString = confirmString;
                CancelString = cancelString;
                CostValue = costValue;
            }
        }
    }
}
