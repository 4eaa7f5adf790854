/*
 * Runs the wheel. SpinEvent pays for a spin with a stored turn or a video. StartSpin picks the
 * target slot up front and hands it to ZhuanPanControl. TurnEnd, handed to the wheel in Init,
 * either grants the slot's item or starts a red packet open whose amount arrives later through
 * TurnGetRedPacket. The slot tables are parallel arrays indexed by slot, and they also label the
 * Slots texts. Hiding the view restarts the model's red packet check.
 */
using com.bribevex.Common;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.UI;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 转盘界面：消耗一次转盘次数（没有次数时看激励视频）转一次，停在红包格开红包，其他格发道具。
    /// </summary>
    public class TurntableUIView : BrickBaseUIView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Close;
        [AutoUIInject("Panel/Spin")] public EventTriggerListener Spin;
        [AutoUIInject("Panel/Spin/Times")] public Text Times;
        [AutoUIInject("Panel/Wheel")] public ZhuanPanControl ZhuanPan;
        [AutoUIInject("Panel/Slots/Slot?", 0, 7)] public Text[] Slots;
        [AutoUIInject("Panel/Result")] public GameObject Result;
        [AutoUIInject("Panel/Result/Text")] public Text ResultText;

        /// <summary>
        /// 每格的道具 id（0 为红包，1 金币，3 彩球，4 炸弹）与数量。
        /// </summary>
        private static readonly int[] SlotItemIds = { 1, 3, 1, 0, 4, 1, 3, 0 };
        /// <summary>
        /// This must stay the same length as SlotItemIds. For example, index 2 pays 100 gold and
        /// index 6 pays two color balls.
        /// </summary>
        private static readonly int[] SlotAmounts = { 50, 1, 100, 0, 1, 200, 2, 0 };
        private const int TurnRounds = 3;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // 曲线在 Unity 里由 Inspector 填写，这里给转盘一条先快后慢的曲线。
            ZhuanPan.AnimationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
            // TurnEnd is handed to the wheel on every show, after the curve is set.
            ZhuanPan.Init(TurnEnd);
            // Labels come from SlotName, so the texts match the two tables. This requires Slots to
            // have no more entries than SlotItemIds.
            for (int i = 0; i < Slots.Length; i++)
            {
                Slots[i].text = SlotName(i);
            }
            Result.SetActive(false);
            RefreshTimes();
        }

        /// <summary>
        /// 转动中不能再转或关闭（界面隐藏会停掉转盘协程）。
        /// </summary>
        public bool IsBusy()
        {
            return ZhuanPan.Spinning;
        }

        public void RefreshTimes()
        {
            Times.text = Model.RemainTimesTurntable.ToString();
        }

        /// <summary>
        /// 有次数就扣一次开转；没有次数时看视频（调试包直接转）。
        /// </summary>
        public void SpinEvent()
        {
            if (IsBusy())
            {
                return;
            }
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            if (Model.RemainTimesTurntable > 0)
            {
                // The setter saves at once, so the used turn is stored before the wheel starts.
                Model.RemainTimesTurntable--;
                SignalManager.ViewSignalManager.TurnTableSignal.Dispatch();
                StartSpin();
            }
            else if (Debug.isDebugBuild)
            {
                // Debug builds skip the video and spin without touching the turn count.
                ShowVideoSuccess();
            }
            else if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                // With no turns and no ready video, only a reload is requested and no spin
                // happens.
                IdiomSDKManager.reloadVideo();
            }
        }

        public void ShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "turnTable");
            // A video-paid spin never takes from RemainTimesTurntable.
            StartSpin();
        }

        public void ShowVideoFail()
        {
        }

        /// <summary>
        /// 红包格只在有待开红包时抽中。
        /// </summary>
        private void StartSpin()
        {
            bool canRed = RedPacketManager.Instance.isHaveRedCash;
            int index;
            do
            {
                index = UnityEngine.Random.Range(0, SlotItemIds.Length);
            }
            while (SlotItemIds[index] == 0 && !canRed);
            Result.SetActive(false);
            // Updates the count after a paid spin has lowered it.
            RefreshTimes();
            ZhuanPan.StartTurn(TurnRounds, index, SlotItemIds.Length);
        }

        private void TurnEnd(int index)
        {
            if (SlotItemIds[index] == 0)
            {
                // 结果由 RedPacketManager 收到 redPackGain 后经 BallTurnStartLotterySignal 送回。
                Model.IsTurnGetRed = true;
                // UIModel's wait-for-server flag is raised before OpenRedPacket is called.
                Singleton<UIModel>.Instance.IsShowWaitServerResponse = true;
                RedPacketManager.Instance.OpenRedPacket();
                AllSDKManager.RewardReport("rewardSuccess", "turnTableRedPacket");
                return;
            }
            // Other slots grant their item at once. For example, index 2 adds 100 gold through
            // AddItem, which saves and fires the coin signal.
            Model.AddItem(SlotItemIds[index], SlotAmounts[index]);
            ShowResult("获得" + SlotName(index));
        }

        /// <summary>
        /// 转盘红包的开奖结果（元）。
        /// </summary>
        public void TurnGetRedPacket(float money, float total)
        {
            // The total replaces the stored balance before the single amount is shown.
            RedPacketManager.Instance.SetPlayerMoney(total);
            ShowResult("获得红包" + money + "元");
        }

        private void ShowResult(string text)
        {
            ResultText.text = text;
            Result.SetActive(true);
        }

        private string SlotName(int index)
        {
            switch (SlotItemIds[index])
            {
                case 0:
                    return "红包";
                case 1:
                    return "金币x" + SlotAmounts[index];
                case 3:
                    return "彩球x" + SlotAmounts[index];
                default:
                    // Every id other than 0, 1 and 3 is labeled as bombs, which in these tables
                    // means id 4.
                    return "炸弹x" + SlotAmounts[index];
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            // This runs on every hide, whichever control closed the view.
            Model.RestartCheckRedPackageTime();
        }
    }
}
