namespace com.bribevex.SDK.Curvy
{
    /// <summary>
    /// 沿样条线移动（3D 模型遗留，砖块游戏不使用）
    /// </summary>
    public class SplineWalker
    {
    }
}
