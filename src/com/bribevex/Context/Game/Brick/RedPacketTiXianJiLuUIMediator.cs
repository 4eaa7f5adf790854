/*
 * Wires the withdraw record view. Its click signal goes to OnClick, and its Close control plays
 * the close sound and closes the view by name. Everything is unhooked in OnRemove, after the base
 * removal.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 提现记录界面 mediator：关闭。
    /// </summary>
    public class RedPacketTiXianJiLuUIMediator : BrickBaseUIMediator
    {
        [Inject]
        public RedPacketTiXianJiLuUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // The trigger map is filled before base.OnRegister runs and set to null on removal.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Close, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Close); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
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
