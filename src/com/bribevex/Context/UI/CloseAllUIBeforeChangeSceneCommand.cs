/*
 * Before a scene change, hides every active view with Hide(false) and empties the active list, the
 * full-screen stack and the saved popup map. It then has UIModel destroy its cached views.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 切换场景前关闭所有界面，并销毁切场景即回收的缓存界面
    /// </summary>
    public class CloseAllUIBeforeChangeSceneCommand : UIBaseCommand
    {
        public override void Execute()
        {
            foreach (var uiLoadState in Model.ActiveUIViews)
            {
                uiLoadState.UIView.Hide(false);
            }
            Model.ActiveUIViews.Clear();
            Model.FullScreenUINames.Clear();
            Model.PopupUINames.Clear();
            Model.DestroyAllCachedUIViews();
        }
    }
}
