using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

#if HOT_UPDATE
namespace com.bribevex.Context.UI
{
    public class MessageBoxConnectionUIView : UIBaseUIView
    {
        [AutoUIInject()]
        public Image Quit;

        [AutoUIInject("Panel/Confirm")]
        public EventTriggerListener Confirm;

        [AutoUIInject("Panel/Confirm/Text")]
        public Text ConfirmContent;

        [AutoUIInject("Panel/Content")] 
        public GameObject Content;
        
        [AutoUIInject("Panel/Content1")] 
        public GameObject Content1;
        
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            ImageHelper.SetBlurScreenShot(this.Quit, this.RectTransform);
            OpenMessageBoxCommand.CommandParam openParam = this.ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>();
            if (null == openParam)
            {
                return;
            }
            this.ConfirmContent.text = openParam.ConfirmString;
            Confirm.OnClickDelegate = (go, data) => openParam.ConfirmAction();

            var isInHumanUi =Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.Login) &&
                             !Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.CreateHuman);
            GameObjectHelper.SetActiveSilent(this.Content,!isInHumanUi);
            GameObjectHelper.SetActiveSilent(this.Content1,isInHumanUi);
        }
    }
}
#endif
