/*
 * Sets the Canvas GameObject of each active view to IsShow without changing ActiveUIViews. Hidden
 * views therefore still count as open and come back unchanged.
 */
using com.bribevex.SDK;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 显示或隐藏所有已打开的界面（不关闭）
    /// </summary>
    public class ShowHideAllUICommand : UIBaseCommand
    {
        [Inject]
        public bool IsShow { get; set; }

        public override void Execute()
        {
            foreach (var uiLoadState in Model.ActiveUIViews)
            {
                GameObjectHelper.SetActiveSilent(uiLoadState.UIView.Canvas.gameObject, IsShow);
            }
        }
    }
}
