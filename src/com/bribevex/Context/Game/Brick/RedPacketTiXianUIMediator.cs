/*
 * Connects the withdraw view. Withdraw opens RedPacketManager's cash tips, Records requests the
 * cash record and Close shuts the view, each with its own sound. It also routes
 * BallMoenyRefreshSignal to View.SetMoney, so the balance on screen follows a withdrawal while the
 * view is registered.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 红包提现界面 mediator：提现、提现记录、关闭；提现成功后刷新余额。
    /// </summary>
    public class RedPacketTiXianUIMediator : BrickBaseUIMediator
    {
        [Inject]
        public RedPacketTiXianUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            SignalManager.ViewSignalManager.BallMoenyRefreshSignal.AddListener(View.SetMoney);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Withdraw, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); RedPacketManager.Instance.OpenCashTips(); } },
                { View.Records, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); RedPacketManager.Instance.RequestCashRecord(true); } },
                { View.Close, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Close); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // Removed together with the click listener, so the balance signal stops reaching a
            // view whose mediator is gone.
            SignalManager.ViewSignalManager.BallMoenyRefreshSignal.RemoveListener(View.SetMoney);
            ViewEventTriggerActions = null;
        }
    }
}
