namespace com.bribevex.SDK
{
    /// <summary>
    /// 预设池管理（3D 模型预览遗留，砖块游戏不使用）
    /// </summary>
    public class PrefabPoolManager
    {
        /// <summary>
        /// 实例化优先级
        /// </summary>
        public enum PrefabPriority
        {
            High,
        }
    }
}
