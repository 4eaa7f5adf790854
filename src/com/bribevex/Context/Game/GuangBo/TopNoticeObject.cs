namespace com.bribevex.Context.Game.GuangBo
{
    /// <summary>
    /// 顶部公告队列中的一条（GuangBoModel._topNoticeObject），目前没有内容
    /// </summary>
    public class TopNoticeObject
    {
    }
}
