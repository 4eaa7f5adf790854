/*
 * Writes a fixed message into Content every time the view is shown; its Close control is handled
 * by the mediator.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 提现记录界面：服务器没有提现记录时打开。
    /// </summary>
    public class RedPacketTiXianJiLuUIView : BrickBaseUIView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Close;
        [AutoUIInject("Panel/Content")] public Text Content;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Content.text = "暂无提现记录";
        }
    }
}
