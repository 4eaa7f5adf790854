namespace com.bribevex.SDK
{
    /// <summary>
    /// 界面 3D 模型控制器，ShowUI3DActorSignal/HideUI3DActorSignal 的参数（砖块游戏不使用）
    /// </summary>
    public interface IUI3DActorController
    {
    }
}
