using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

#if HOT_UPDATE
namespace com.bribevex.Context.UI
{
    public class MessageBox1UIView : UIBaseUIView
    {
        [AutoUIInject("Panel/Title/Text")]
        public Text Title;

        [AutoUIInject("Panel/Content")]
        public Text Content;

        [AutoUIInject("Panel/WarningContent")]
        public Text WarningContent;

        [AutoUIInject("Panel/Confirm/Text")]
        public Text ConfirmText;

        [AutoUIInject("Panel/Cancel/Text")]
        public Text CancelText;

        [AutoUIInject("Panel/Confirm")]
        public EventTriggerListener Confirm;

        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Cancel;
        
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            OpenMessageBoxCommand.CommandParam openParam = this.ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>();
            if (null == openParam)
            {
                return;
            }
            this.Title.text = openParam.TitleString;
            this.Content.text = openParam.ContentString1;
            this.WarningContent.text = openParam.WarningContentString;
            this.ConfirmText.text = openParam.ConfirmString;
            this.CancelText.text = openParam.CancelString;
            Confirm.OnClickDelegate = (go, data) => openParam.ConfirmAction();
            Cancel.OnClickDelegate = (go, data) => openParam.CancelAction();
        }
    }
}
#endif
