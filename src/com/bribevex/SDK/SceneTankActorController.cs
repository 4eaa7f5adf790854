namespace com.bribevex.SDK
{
    /// <summary>
    /// 场景坦克模型控制器（3D 模型遗留，砖块游戏不使用）
    /// </summary>
    public class SceneTankActorController
    {
    }
}
