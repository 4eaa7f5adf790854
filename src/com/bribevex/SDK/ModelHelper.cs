namespace com.bribevex.SDK
{
    /// <summary>
    /// 模型辅助数据（3D 模型遗留，砖块游戏不使用）
    /// </summary>
    public class ModelHelper
    {
    }
}
