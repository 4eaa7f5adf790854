namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面动态特效名
    /// </summary>
    public enum UIDynamicEffectName
    {
        // 气泡
        QiPao = 0,
    }
}
