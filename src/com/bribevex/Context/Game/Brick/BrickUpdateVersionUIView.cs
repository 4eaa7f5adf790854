/*
 * Update prompt view whose body text is loaded from the text dictionary each time it is shown; the
 * mediator handles its three buttons.
 */
using com.bribevex.SDK;
using com.bribevex.Common;
using UnityEngine.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Brick
{
    public class BrickUpdateVersionUIView : BrickBaseUIView
    {
        [AutoUIInject("Panel/Title/Text")] public Text Title;
        [AutoUIInject("Panel/Content")] public Text Content;
        [AutoUIInject("Panel/Confirm/Text")] public Text ConfirmText;
        [AutoUIInject("Panel/Confirm")] public EventTriggerListener Confirm;
        [AutoUIInject("Panel/Cancel")] public EventTriggerListener Cancel;
        [AutoUIInject("Quit")] public EventTriggerListener Quit;
        
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Only Content is filled here; Title and ConfirmText are not set by this code.
            Content.text = ManagerMediator.TextDict.GetString(TextDictType.UpdateVersion);
        }
    }
}
