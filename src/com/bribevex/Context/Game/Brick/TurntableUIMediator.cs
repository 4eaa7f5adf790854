/*
 * Wires the turntable view: Spin goes to View.SpinEvent and Close closes the view with its sound.
 * BallTurnStartLotterySignal feeds View.TurnGetRedPacket, so a red packet won on the wheel gets
 * shown.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 转盘界面 mediator：转动、关闭（转动时不能关），接收转盘红包结果。
    /// </summary>
    public class TurntableUIMediator : BrickBaseUIMediator
    {
        [Inject]
        public TurntableUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            SignalManager.ViewSignalManager.BallTurnStartLotterySignal.AddListener(View.TurnGetRedPacket);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Spin, View.SpinEvent },
                { View.Close, () =>
                    {
                        // A close click during a spin is dropped silently, with no sound and no
                        // close.
                        if (View.IsBusy())
                        {
                            return;
                        }
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // Unhooked together with the click listener, so a removed view no longer receives
            // wheel red packet results.
            SignalManager.ViewSignalManager.BallTurnStartLotterySignal.RemoveListener(View.TurnGetRedPacket);
            ViewEventTriggerActions = null;
        }
    }
}
