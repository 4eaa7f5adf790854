/*
 * Opens a UI by name. A view that is already active is moved to the end of ActiveUIViews and shown
 * again. Otherwise, a full-screen UI first hides everything, saves the popups under the current
 * top full-screen name and pushes itself onto FullScreenUINames. The view is then created in a
 * coroutine and shown with the given parameters.
 */
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 打开界面：全屏界面替换当前的全屏界面（及其上的弹出界面），弹出界面叠在当前界面上
    /// </summary>
    public class OpenUICommand : UIBaseCommand
    {
        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            var showParams = Param.ShowParams;
            var activeUILoadState = Model.GetActiveUILoadState(Param.UIName);
            // 已打开的界面不再创建第二个，移到最上层并以新参数重新显示
            if (null != activeUILoadState)
            {
                Model.ActiveUIViews.Remove(activeUILoadState);
                Model.ActiveUIViews.Add(activeUILoadState);
                activeUILoadState.UIView.Show(true, showParams);
                return;
            }

            Model.OpenUIStartTime = ManagerMediator.SystemTimeManager.ServerTime;
            if (UIDefine.OpenType.FullScreen == Model.GetUIType(Param.UIName))
            {
                // 记下当前全屏界面上的弹出界面，返回时(BackOpenFormerUIsCommand)重新打开
                var popupUINames = new List<UIDefine.Name>();
                foreach (var uiLoadState in Model.ActiveUIViews)
                {
                    if (UIDefine.OpenType.PopUp == uiLoadState.UIData.Type)
                    {
                        popupUINames.Add(uiLoadState.UIName);
                    }
                    uiLoadState.UIView.Hide();
                }
                // When the stack is empty, as for the first full-screen UI, there is no owner to
                // save the popups under, so the list is dropped.
                if (Model.FullScreenUINames.Count > 0)
                {
                    Model.PopupUINames[Model.FullScreenUINames[Model.FullScreenUINames.Count - 1]] = popupUINames;
                }
                Model.ActiveUIViews.Clear();
                // Remove followed by Add moves a name already in the stack to the top, so each
                // name appears only once; for example, [A, B] opening A gives [B, A].
                Model.FullScreenUINames.Remove(Param.UIName);
                Model.FullScreenUINames.Add(Param.UIName);
            }

            // 先加入ActiveUIViews再Show：Show按ActiveUIViews计算弹出界面的渲染层级
            ContextEntranceUtils.StaticStartCoroutine(Model.CreateUIView(Param.UIName, uiLoadState =>
            {
                Model.ActiveUIViews.Add(uiLoadState);
                uiLoadState.UIView.Show(true, showParams);
            }));
        }

        /// <summary>
        /// 打开界面的参数
        /// </summary>
        public class CommandParam
        {
            public UIDefine.Name UIName;
            public object[] ShowParams;
        }
    }
}
