using com.bribevex.Common;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>
    /// 活动消息管理；
    /// 消息分类：
    /// 1.指令signal;
    /// 2.ui显示消息signal;
    /// 3.服务器交互消息signal;
    /// </summary>
    public class ActivitySignalManager : Singleton<ActivitySignalManager>
    {
    }
}
