/*
 * Connects the lottery view's buttons to actions. Draw goes to the view's DrawEvent. Close plays a
 * sound and dispatches a close for the view's UI name, but does nothing while the wheel is
 * spinning. OnRemove runs the base removal first, then detaches the click listener and drops the
 * action map.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>
    /// 手机抽奖界面 mediator：抽奖、关闭（抽奖中不能关）。
    /// </summary>
    public class ChipMainUIMediator : UIMediator
    {
        [Inject]
        public ChipMainUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Draw, View.DrawEvent },
                { View.Close, () =>
                    {
                        // Closing is ignored while spinning, so a draw always ends with the panel
                        // still open to show its result.
                        if (View.Lottery.Spinning)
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
            ViewEventTriggerActions = null;
        }
    }
}
