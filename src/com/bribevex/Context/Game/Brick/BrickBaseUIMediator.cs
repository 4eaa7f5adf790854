/*
 * Base for brick-game mediators: subclasses get BrickModel and BrickSignalManager by injection and
 * don't declare them again.
 */
namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 砖块界面mediator基类：注入砖块数据和消息管理
    /// </summary>
    public abstract class BrickBaseUIMediator : UIMediator
    {
        [Inject]
        public BrickModel Model { get; set; }
        [Inject]
        public BrickSignalManager SignalManager { get; set; }
    }
}
