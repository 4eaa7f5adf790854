/*
 * Reads an item id and an amount from the show parameters, turns on the matching icon and shows
 * the amount. Confirming grants that amount through BrickModel.AddItem, closes the view by name
 * and restarts the model's red packet check.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 获得奖励界面。ShowParams：{int 道具id, float 数量}；道具 1 金币，3 彩球，4 炸弹
    /// </summary>
    public class BrickGetSomethingSuccessUIView : BrickBaseUIView
    {
        [AutoUIInject("Panel/Gold")] public GameObject GoldIcon;
        [AutoUIInject("Panel/ColorBall")] public GameObject ColorBallIcon;
        [AutoUIInject("Panel/Boom")] public GameObject BoomIcon;
        [AutoUIInject("Panel/Amount")] public Text Amount;
        [AutoUIInject("Panel/Confirm")] public EventTriggerListener Confirm;

        private int _itemId;
        private float _amount;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            _itemId = ShowParams.GetParam(0, 1);
            _amount = ShowParams.GetParam(1, 0f);
            // Each icon is active only for its own id, so ids other than 1, 3 and 4 show no icon
            // at all.
            GameObjectHelper.SetActiveSilent(GoldIcon, _itemId == 1);
            GameObjectHelper.SetActiveSilent(ColorBallIcon, _itemId == 3);
            GameObjectHelper.SetActiveSilent(BoomIcon, _itemId == 4);
            // The float is cut to an int for display, so 2.9 shows as "+2". ConfirmEvent casts the
            // same way, so the number shown always equals the count granted.
            Amount.text = "+" + (int)_amount;
        }

        /// <summary>
        /// 领取：加道具、关闭界面、重新开始红包检查
        /// </summary>
        public void ConfirmEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // The item is granted and saved before the close is dispatched.
            Model.AddItem(_itemId, (int)_amount);
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            Model.RestartCheckRedPackageTime();
        }
    }
}
