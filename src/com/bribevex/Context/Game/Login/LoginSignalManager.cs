using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// 登录消息管理；
    /// 消息分类：
    /// 1.指令signal;
    /// 2.ui显示消息signal;
    /// 3.服务器交互消息signal;
    /// </summary>
    public class LoginSignalManager : Singleton<LoginSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();

        public class CommandManager
        {
            /// <summary>
            /// The channel SDK logged in (AllSDKCallBack.DoLogin); ReloginSignal: it logged out.
            /// </summary>
            public readonly Signal<bool> LoginEnterSignal = new Signal<bool>();
            public readonly Signal ReloginSignal = new Signal();
        }

        public class ViewManager
        {
            /// <summary>
            /// The channel SDK finished its init with a platform name.
            /// </summary>
            public readonly Signal LoginYYBSignal = new Signal();
        }
    }
}
