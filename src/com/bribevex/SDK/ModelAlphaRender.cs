namespace com.bribevex.SDK
{
    /// <summary>
    /// 模型透明渲染（3D 模型遗留，砖块游戏不使用）
    /// </summary>
    public class ModelAlphaRender
    {
        public enum AlphaType
        {
        }
    }
}
