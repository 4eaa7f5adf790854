/*
 * Closes one active UI; a name that is not in ActiveUIViews is ignored. Otherwise its load state
 * is removed from the list, its name leaves the full-screen stack if it is full-screen, and its
 * view is hidden.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 关闭界面：隐藏并移出ActiveUIViews（界面进入缓存）
    /// </summary>
    public class CloseUICommand : UIBaseCommand
    {
        [Inject]
        public UIDefine.Name UIName { get; set; }

        public override void Execute()
        {
            var uiLoadState = Model.GetActiveUILoadState(UIName);
            if (null == uiLoadState)
            {
                return;
            }

            Model.ActiveUIViews.Remove(uiLoadState);
            if (UIDefine.OpenType.FullScreen == uiLoadState.UIData.Type)
            {
                Model.FullScreenUINames.Remove(UIName);
            }
            uiLoadState.UIView.Hide();
        }
    }
}
