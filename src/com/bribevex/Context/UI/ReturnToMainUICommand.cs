/*
 * Closes every active UI except BrickMain through CloseUISignal, then opens BrickMain if it is not
 * active.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 回到主界面：关闭主界面以外的界面，主界面未打开时打开它
    /// </summary>
    public class ReturnToMainUICommand : UIBaseCommand
    {
        public const UIDefine.Name MainUIName = UIDefine.Name.BrickMain;

        public override void Execute()
        {
            // ToArray takes a snapshot first, because closing removes entries from ActiveUIViews
            // while the loop is still walking it.
            foreach (var uiLoadState in Model.ActiveUIViews.ToArray())
            {
                if (MainUIName != uiLoadState.UIName)
                {
                    SignalManager.CloseUISignal.Dispatch(uiLoadState.UIName);
                }
            }

            if (!Model.IsUIActive(MainUIName))
            {
                SignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = MainUIName });
            }
        }
    }
}
