namespace com.bribevex.SDK
{
    /// <summary>
    /// 预设对象池（3D 模型预览遗留，砖块游戏不使用）
    /// </summary>
    public class PrefabPool
    {
    }
}
