/*
 * Removes the named full-screen UI from the FullScreenUINames stack and restores the one below it.
 * Every active view is hidden, the previous full-screen view is created in a coroutine and shown,
 * and the popups that OpenUICommand saved for it are reopened through OpenUISignal.
 */
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 关闭全屏界面并返回前一个全屏界面，重新打开离开时其上的弹出界面
    /// </summary>
    public class BackOpenFormerUIsCommand : UIBaseCommand
    {
        [Inject]
        public UIDefine.Name UIName { get; set; }

        public override void Execute()
        {
            Model.FullScreenUINames.Remove(UIName);
            // If no full-screen UI is left to return to, this falls back to a plain close through
            // CloseUISignal.
            if (0 == Model.FullScreenUINames.Count)
            {
                SignalManager.CloseUISignal.Dispatch(UIName);
                return;
            }

            foreach (var uiLoadState in Model.ActiveUIViews)
            {
                uiLoadState.UIView.Hide();
            }
            Model.ActiveUIViews.Clear();

            var formerUIName = Model.FullScreenUINames[Model.FullScreenUINames.Count - 1];
            // TryGetValue leaves popupUINames null when no popups were saved. The entry is removed
            // so the same list is not restored twice.
            Model.PopupUINames.TryGetValue(formerUIName, out var popupUINames);
            Model.PopupUINames.Remove(formerUIName);
            Model.OpenUIStartTime = ManagerMediator.SystemTimeManager.ServerTime;
            ContextEntranceUtils.StaticStartCoroutine(Model.CreateUIView(formerUIName, uiLoadState =>
            {
                Model.ActiveUIViews.Add(uiLoadState);
                uiLoadState.UIView.Show(true, null, true);
                if (null == popupUINames)
                {
                    return;
                }
                foreach (var popupUIName in popupUINames)
                {
                    if (UIView.CanBackOpenTo(popupUIName))
                    {
                        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = popupUIName });
                    }
                }
            }));
        }
    }
}
