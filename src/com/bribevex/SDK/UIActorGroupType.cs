namespace com.bribevex.SDK
{
    /// <summary>
    /// 界面动效组类型，值即 UIView.UIActorGroups 的下标（共三组）
    /// </summary>
    public enum UIActorGroupType
    {
        Default = 0,
        Show = 1,
        Hide = 2,
    }
}
