/*
 * Base for brick-game views, giving subclasses such as BrickEndUIView the injected Model and
 * SignalManager instead of Singleton lookups.
 */
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 砖块界面基类：注入砖块数据和消息管理
    /// </summary>
    public abstract class BrickBaseUIView : UIView
    {
        [Inject]
        public BrickModel Model { get; set; }
        [Inject]
        public BrickSignalManager SignalManager { get; set; }
    }
}
