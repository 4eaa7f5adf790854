using strange.extensions.command.impl;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 命令的超类；所有的命令都应该继承该类，且必须实现Execute()方法
    /// </summary>
    public abstract class BrickBaseCommand : CommandBase
    {
        /// <summary>
        /// 命令是为了处理model的逻辑，所有命令需要访问model
        /// </summary>
        [Inject]
        public BrickModel Model { get; set; }
        /// <summary>
        /// 命令处理signal的传递，命令和ui之间通，命令和model之间通，model和ui之间通交由signal处理
        /// </summary>
        [Inject]
        public BrickSignalManager SignalManager { get; set; }
        /// <summary>
        /// 命令需要发送网络通讯
        /// </summary>
        [Inject]
        public IGSService Service { get; set; }
    }
}
