/*
 * Shows the player's red packet balance. The value comes from RedPacketManager.playerMoney on each
 * show, and later from BallMoenyRefreshSignal through SetMoney.
 */
using com.bribevex.Common;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 红包提现界面：显示余额，提现与提现记录交给 RedPacketManager。
    /// </summary>
    public class RedPacketTiXianUIView : BrickBaseUIView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Close;
        [AutoUIInject("Panel/Money/Value")] public Text Money;
        [AutoUIInject("Panel/Withdraw")] public EventTriggerListener Withdraw;
        [AutoUIInject("Panel/Records")] public EventTriggerListener Records;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            SetMoney(RedPacketManager.Instance.playerMoney);
        }

        /// <summary>
        /// 余额（元）。
        /// </summary>
        public void SetMoney(float money)
        {
            // The amount is passed to the TextDict Yuan entry as a format argument rather than
            // being joined to a string here.
            Money.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, money);
        }
    }
}
