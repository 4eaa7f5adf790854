/*
 * Holds the widgets for one notice entry (icon, frame, camp, player name, VIP level, latest
 * message text) and the listener for its join button, each filled through [AutoUIInject] on the
 * AutoInjectUI base.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.UI
{
    public class TopNoticeElementView:AutoInjectUI
    {        
        //头像 
        [AutoUIInject]
        public Image img_icon;
        //头像框
        [AutoUIInject]
        public Image img_border;
        //阵營
        [AutoUIInject]
        public Image img_zhenYing;
        //玩家名稱
        [AutoUIInject]
        public Text txt_name;
        //VIP等級
        [AutoUIInject]
        public Text txt_vip;
        //最新發言
        [AutoUIInject]
        public Text txt_content;
        [AutoUIInject]
        public EventTriggerListener JionButton;
        public void InitUiInfo(string conent)
        {
        }
    }
}
