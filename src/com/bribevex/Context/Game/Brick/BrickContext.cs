/*
 * Sets up the brick game's context, which is a SignalMVCSContext typed on BrickStartSignal.
 * Mapping registers the brick signal manager and model, together with BrickStartCommand, and then
 * pairs every brick screen view with its mediator.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 游戏界面context
    /// </summary>
    public class BrickContext : SignalMVCSContext<BrickStartSignal>
    {
        public BrickContext(UnityEngine.MonoBehaviour view) : base(view)
        {
            
        }

        protected override void MapBindings()
        {
            // Passes the existing Singleton instances rather than new ones. BrickStartCommand also
            // reads the model directly through Singleton<BrickModel>.Instance.
            MapBindings<BrickSignalManager, BrickModel, BrickStartCommand>(Singleton<BrickSignalManager>.Instance, Singleton<BrickModel>.Instance);

            // One binding per screen: a new screen in this context needs its own view and mediator
            // pair added here.
            BindUIView<BrickMainUIView, BrickMainUIMediator>();
            BindUIView<BrickEndUIView, BrickEndUIMediator>();
            BindUIView<BrickGeXingHuaUIView, BrickGeXingHuaUIMediator>();
            BindUIView<BrickLevelUpUIView, BrickLevelUpUIMediator>();
            BindUIView<BrickTableUIView, BrickTableUIMediator>();
            BindUIView<TurntableUIView, TurntableUIMediator>();
            BindUIView<BrickRestartUIView, BrickRestartUIMediator>();
            BindUIView<RedPacketTiXianJiLuUIView, RedPacketTiXianJiLuUIMediator>();
            BindUIView<RedPacketTiXianUIView, RedPacketTiXianUIMediator>();
            BindUIView<BrickGetSomethingSuccessUIView, BrickGetSomethingSuccessUIMediator>();
            BindUIView<BrickSettingUIView, BrickSettingUIMediator>();
            BindUIView<BrickUpdateVersionUIView, BrickUpdateVersionUIMediator>();
        }
    }
}
