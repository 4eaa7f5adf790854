namespace com.bribevex.SDK
{
    /// <summary>
    /// 界面 3D 模型的预加载预设池（3D 模型预览遗留，砖块游戏不使用）
    /// </summary>
    public class UIModelPreloadedPrefabPoolManager : PrefabPoolManager
    {
    }
}
