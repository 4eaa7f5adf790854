/*
 * Deactivates the UI3DCamera GameObject through SetActiveSilent; ShowUI3DActorCommand does the
 * reverse.
 */
using com.bribevex.SDK;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 隐藏界面3D模型：关闭UI3D摄像机
    /// </summary>
    public class HideUI3DActorCommand : UIBaseCommand
    {
        public override void Execute()
        {
            GameObjectHelper.SetActiveSilent(Model.UI3DCamera.gameObject, false);
        }
    }
}
