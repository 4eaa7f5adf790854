/*
 * Shows a scrollable help or warning panel chosen by type. Each type maps to a language id. The
 * localized string for that id is split on '|' and spread over a fixed set of text slots; leftover
 * slots are hidden and the content is re-stacked vertically. The type comes from show parameter 0
 * and defaults to Warning, while the mediator binds Quit to close the view.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 消息提示界面
    /// </summary>
    public class MessageTextBoxUIView : UIBaseUIView
    {
        /// <summary>
        /// Static and shared by every instance. CenterCity, YuanShuai and ZhenYing all use 44025
        /// and so show the same text; a type with no entry here only logs an error in SetText.
        /// </summary>
        public static Dictionary<MessageTextBoxType, int> LanguageIds = new Dictionary<MessageTextBoxType, int>()
        {
            { MessageTextBoxType.CenterCity, 44025 },
            { MessageTextBoxType.Warning, 44007 },
            { MessageTextBoxType.MingJiang_Warning, 44008 },
            { MessageTextBoxType.ZhuangJiaConster_Warning, 44010 },
            { MessageTextBoxType.BossMaQiNuo_Warning, 44009 },
            { MessageTextBoxType.TankZhiHuan, 44011 },
            { MessageTextBoxType.NvShen, 44015 },
            { MessageTextBoxType.JiFenDuiHuan, 44012 },
            { MessageTextBoxType.World, 44013 },
			{ MessageTextBoxType.YuanShuai, 44025 },
            { MessageTextBoxType.ZhenYing, 44025 },
            { MessageTextBoxType.TeJiZhiHuan, 44017 },
            { MessageTextBoxType.FanJiZhan, 44022 },
            { MessageTextBoxType.BeiSai, 44018 },
            { MessageTextBoxType.KuaFuSai, 44019 },
            { MessageTextBoxType.ZhanDiRanking, 44023 }, 
            { MessageTextBoxType.TuanXiao, 44024 },
            { MessageTextBoxType.JiaLiNingGuiZeShuoMing, 44026 },
            { MessageTextBoxType.JiaLiNingChanLiangAdd, 44027 },
            { MessageTextBoxType.BattlefieldAdviser,44028 },
			{ MessageTextBoxType.QuartetForHegemony,44033 },
        };
        /// <summary>
        /// 类型
        /// </summary>
        public enum MessageTextBoxType
        {
            CenterCity,
            Warning,
            MingJiang_Warning,
            ZhuangJiaConster_Warning,
            BossMaQiNuo_Warning,
            TankZhiHuan,
            NvShen,
            JiFenDuiHuan,
            World,
			YuanShuai,
            ZhenYing,
            TeJiZhiHuan,
            FanJiZhan,
            BeiSai,
            KuaFuSai,
            ZhanDiRanking,
            TuanXiao,
            JiaLiNingGuiZeShuoMing,
            JiaLiNingChanLiangAdd,
            BattlefieldAdviser,
			QuartetForHegemony
        };
        #region 组件

        [AutoUIInject] public EventTriggerListener Quit;
        [AutoUIInject("Panel/Scroll View/Viewport/Content")] public RectTransform Content;
        /// <summary>
        /// Slots that SetText fills in order; their count caps how many '|' segments can appear.
        /// </summary>
        [AutoUIInject("Panel/Scroll View/Viewport/Content/WarningTipText?", 0, 2)] public Text[] WarningTipTexts;

        #endregion

        /// <summary>
        /// 界面初始化时，调用一次
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            var type = ShowParams.GetParam<MessageTextBoxType>(0, MessageTextBoxType.Warning);
            SetText(type);
        }

        public void SetText(MessageTextBoxType type)
        {
            // On a missing type nothing is changed, so texts and visibility from any earlier call
            // stay as they were.
            if (!LanguageIds.ContainsKey(type))
            {
                LogManager.LogError("LanguageIds not type: ", type, "  please add!!");
                return;
            }
            // Example with three slots and content "A|B": slot 0 gets A, slot 1 gets B, slot 2 is
            // hidden; segments beyond the slot count are dropped.
            string[] strs = LanguageManager.ToContent(LanguageIds[type]).Split('|');
            for (int i = 0; i < WarningTipTexts.Length; i++)
            {
                if (i < strs.Length)
                {
                    LanguageManager.SetText(WarningTipTexts[i], strs[i]);
                }
                // Set for every slot on each call, so a shorter text hides slots that a longer
                // earlier text had shown.
                GameObjectHelper.SetActiveSilent(WarningTipTexts[i].gameObject, i < strs.Length);
            }
            // Runs after visibility is final, so the vertical sort works on the current set of
            // active texts.
            RectTransformHelper.SortChildrenPositionVertically(Content);
        }
    }
}
