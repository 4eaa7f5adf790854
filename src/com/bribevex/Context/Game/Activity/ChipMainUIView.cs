/*
 * Lottery panel. On show it fills the prize labels from the first rows of the phone_draw_show
 * table, sets up the wheel with that count, hides the result and shows the remaining draws and
 * chip counts. DrawEvent spends either today's free draw or one extra draw, then spins to a random
 * index. When the wheel stops, Lottery calls DrawEnd with that index, which grants the row's item,
 * refreshes chips, shows the result and dispatches PhoneRewardSignal. The free draw counts as
 * available while phoneSignMs isn't today.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.Brick;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>
    /// 手机抽奖界面：每天一次免费抽奖，另有 HaveChouJiangTimes 次；奖品来自 phone_draw_show 表。
    /// </summary>
    public class ChipMainUIView : UIView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Close;
        [AutoUIInject("Panel/Draw")] public EventTriggerListener Draw;
        [AutoUIInject("Panel/Draw/Times")] public Text Times;
        [AutoUIInject("Panel/Lottery")] public LotteryControl Lottery;
        [AutoUIInject("Panel/Lottery/Item?/Name", 0, 7)] public Text[] ItemNames;
        [AutoUIInject("Panel/Result")] public GameObject Result;
        [AutoUIInject("Panel/Result/Text")] public Text ResultText;
        [AutoUIInject("Panel/RedPackChip")] public Text RedPackChip;
        [AutoUIInject("Panel/PhoneChip")] public Text PhoneChip;

        /// <summary>
        /// 抽中金币时给的数量；碎片每次一个。
        /// </summary>
        private const int GoldAmount = 100;
        /// <summary>
        /// Number of prizes actually shown, and the exclusive upper bound for the random index.
        /// </summary>
        private int _count;

        private ActivityModel Model
        {
            get { return Singleton<ActivityModel>.Instance; }
        }

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // With 6 table rows and 8 labels, _count is 6, the last two labels are cleared and the
            // draw picks from 0..5.
            _count = Mathf.Min(ManagerMediator.DataManager.GetTableRowCount<TableTemplatePhoneDrawShow>(), ItemNames.Length);
            for (int i = 0; i < ItemNames.Length; i++)
            {
                // Rows are read by line position, so label i shows row i, the same line that
                // DrawEnd reads for index i.
                ItemNames[i].text = i < _count ? ManagerMediator.DataManager.GetTableDataByLine<TableTemplatePhoneDrawShow>(i).Name : "";
            }
            // DrawEnd is passed as the callback that receives the index where the wheel stops.
            Lottery.Init(_count, DrawEnd);
            Result.SetActive(false);
            RefreshTimes();
            RefreshChips();
        }

        /// <summary>
        /// 今天还能抽的次数：未用的免费次数加 HaveChouJiangTimes。
        /// </summary>
        private int RemainTimes()
        {
            bool isToday = ManagerMediator.SystemTimeManager.IsToday(Model.phoneSignMs);
            // With 2 extra draws and the free draw unused today this gives 3; once the free draw
            // is stamped today it gives 2.
            return Model.HaveChouJiangTimes + (isToday ? 0 : 1);
        }

        private void RefreshTimes()
        {
            Times.text = RemainTimes().ToString();
        }

        private void RefreshChips()
        {
            RedPackChip.text = Singleton<BrickModel>.Instance.RedPackChip.ToString();
            PhoneChip.text = Singleton<BrickModel>.Instance.PhoneChip.ToString();
        }

        /// <summary>
        /// 先用今天的免费次数，再用 HaveChouJiangTimes。
        /// </summary>
        public void DrawEvent()
        {
            if (Lottery.Spinning)
            {
                return;
            }
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            if (RemainTimes() <= 0)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("今日抽奖次数已用完");
                return;
            }
            // The free draw is spent by stamping the server time, and only then do extra draws
            // drop; since RemainTimes was positive, the decrement never goes below zero.
            if (!ManagerMediator.SystemTimeManager.IsToday(Model.phoneSignMs))
            {
                Model.phoneSignMs = ManagerMediator.SystemTimeManager.ServerTime;
            }
            else
            {
                Model.HaveChouJiangTimes--;
            }
            RefreshTimes();
            Result.SetActive(false);
            // The integer Random.Range excludes its upper bound, so the index falls in
            // 0.._count-1.
            Lottery.StartTurn(1, UnityEngine.Random.Range(0, _count));
        }

        private void DrawEnd(int index)
        {
            TableTemplatePhoneDrawShow prize = ManagerMediator.DataManager.GetTableDataByLine<TableTemplatePhoneDrawShow>(index);
            // Gold adds GoldAmount and any other item type adds one, with the item type's integer
            // value passed as the item key.
            Singleton<BrickModel>.Instance.AddItem((int)prize.ItemType, prize.ItemType == ItemType.GOLD ? GoldAmount : 1);
            RefreshChips();
            ResultText.text = "获得" + prize.Name;
            Result.SetActive(true);
            // Dispatched after the item is granted and the chips refreshed, so listeners read the
            // updated counts.
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.PhoneRewardSignal.Dispatch();
        }
    }
}
