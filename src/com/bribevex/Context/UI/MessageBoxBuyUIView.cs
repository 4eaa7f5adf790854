using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

#if HOT_UPDATE
namespace com.bribevex.Context.UI
{
    public class MessageBoxBuyUIView : UIBaseUIView
    {
        [AutoUIInject("Quit")] public EventTriggerListener Quit;
        [AutoUIInject("Panel/LeftButton")] public EventTriggerListener LeftButton;
        [AutoUIInject("Panel/RightButton")] public EventTriggerListener RightButton;

        [AutoUIInject("Panel/Title/Text")] public LinkImageText Title;

        [AutoUIInject("Panel/CostValue/CurrencyIcon/SureCost1")]
        public LinkImageText SureCost1;

        [AutoUIInject("Panel/CostValue/CurrencyIcon")] public Image CurrencyIcon;
        [AutoUIInject("Panel/CostValue")] public LinkImageText CostValue;
        [AutoUIInject("Panel/CostValue/SureCost2")] public LinkImageText SureCost2;

        [AutoUIInject("Panel/WarningTipText")] public LinkImageText WarningTipText;
        
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            OpenMessageBoxCommand.CommandParam openParam = this.ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>();
            if (null == openParam)
            {
                return;
            }

            RightButton.OnClickDelegate = (go, data) => openParam.ConfirmAction();
            LeftButton.OnClickDelegate = (go, data) => openParam.CancelAction();
            this.Title.text = openParam.TitleString;
            this.SureCost1.text = openParam.ContentString1;
            ImageHelper.SetBlurScreenShot(Quit.GetComponent<Image>(), Canvas.GetComponent<RectTransform>());
        }
    }
}
#endif
