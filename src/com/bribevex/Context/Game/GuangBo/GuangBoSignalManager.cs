/*
 * Holds the notice feature's signals in three groups, and defines base mediator and view classes
 * that get the notice model and this manager injected. Only the command group has signals.
 */
using com.bribevex.Common;
using DataPacker;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.GuangBo
{
    /// <summary>
    /// 公告消息管理；
    /// 消息分类：
    /// 1.指令signal;
    /// 2.ui显示消息signal;
    /// 3.服务器交互消息signal;
    /// </summary>
    public class GuangBoSignalManager : Singleton<GuangBoSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        public class CommandManager
        {
            /// <summary>
            /// Carries banner text; GuangBoModel dispatches each notice's content here.
            /// </summary>
            public readonly Signal<string> GuangBoColumnSignal = new Signal<string>();
            public readonly Signal<string> TopNoticeSignal = new Signal<string>();
        }

        public class ViewManager
        {
        }

        public class ServiceManager
        {
        }
    }
    
    /// <summary>
    /// Base for notice-screen mediators, which receive the model and signal manager by injection.
    /// </summary>
    public abstract class GuangBoBaseUIMediator : UIMediator
    {
        [Inject]
        public GuangBoModel Model { get; set; }
        [Inject]
        public GuangBoSignalManager SignalManager { get; set; }
    }
    
    public abstract class GuangBoBaseUIView : Context.UI.UIView
    {
        [Inject]
        public GuangBoModel Model { get; set; }
        [Inject]
        public GuangBoSignalManager SignalManager { get; set; }
    }
}
