/*
 * Activates the UI3DCamera GameObject through SetActiveSilent, reversing HideUI3DActorCommand.
 */
using com.bribevex.SDK;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 显示界面3D模型：打开UI3D摄像机
    /// </summary>
    public class ShowUI3DActorCommand : UIBaseCommand
    {
        public override void Execute()
        {
            GameObjectHelper.SetActiveSilent(Model.UI3DCamera.gameObject, true);
        }
    }
}
