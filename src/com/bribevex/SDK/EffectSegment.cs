namespace com.bribevex.SDK
{
    /// <summary>
    /// 模型上挂的一段特效（3D 模型遗留，砖块游戏不使用）
    /// </summary>
    public class EffectSegment
    {
    }
}
