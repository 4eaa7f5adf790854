using com.bribevex.Common;

namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// 场景消息管理；
    /// 消息分类：
    /// 1.指令signal;
    /// 2.ui显示消息signal;
    /// 3.服务器交互消息signal;
    /// </summary>
    public class SceneSignalManager : Singleton<SceneSignalManager>
    {
    }
}
