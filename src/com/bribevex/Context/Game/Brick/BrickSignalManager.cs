/*
 * Holds the brick game's view signals as readonly fields of a single ViewManager, reached through
 * the singleton. Senders call Dispatch, and mediators or views call AddListener and
 * RemoveListener. In this code SaveScore and ResetData fire the score signal, SavePrgress the
 * progress signal, AddItem the coin signal, and a paid turntable spin fires TurnTableSignal.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 砖块玩法消息管理；
    /// 消息分类：
    /// 1.指令signal;
    /// 2.ui显示消息signal;
    /// 3.服务器交互消息signal;
    /// </summary>
    public class BrickSignalManager : Singleton<BrickSignalManager>
    {
        /// <summary>
        /// It is created once with the singleton and is readonly, so listeners stay attached until
        /// they are removed.
        /// </summary>
        public readonly ViewManager ViewSignalManager = new ViewManager();

        public class ViewManager
        {
            /// <summary>
            /// 新手引导显示与第几步
            /// </summary>
            public readonly Signal<bool, int> BallSetPanelBeginnerGuidSignal = new Signal<bool, int>();
            public readonly Signal<RedPacketButtonParameter> BallMainUIRedPacketRefreshSignal = new Signal<RedPacketButtonParameter>();
            public readonly Signal<bool> BallSetPanelStateSignal = new Signal<bool>();
            public readonly Signal<bool> BallSetPanelShowStatusSignal = new Signal<bool>();
            public readonly Signal BallSetPanelProgressSignal = new Signal();
            public readonly Signal BallSetPanelScoreSignal = new Signal();
            public readonly Signal BallSetPanelBallNumSignal = new Signal();
            public readonly Signal BallSetPanelCoinSignal = new Signal();
            public readonly Signal CommboGoldSignal = new Signal();
            public readonly Signal BrickRedPackGainSignal = new Signal();
            public readonly Signal TurnTableSignal = new Signal();
            public readonly Signal PhoneRewardSignal = new Signal();
            /// <summary>
            /// 升级界面领取红包结果（本次金额，总额）
            /// </summary>
            public readonly Signal<float, float> BallLevelUpSignal = new Signal<float, float>();
            /// <summary>
            /// 转盘领取红包结果（本次金额，总额）
            /// </summary>
            public readonly Signal<float, float> BallTurnStartLotterySignal = new Signal<float, float>();
            /// <summary>
            /// 提现后余额
            /// </summary>
            public readonly Signal<float> BallMoenyRefreshSignal = new Signal<float>();
        }
    }
}
