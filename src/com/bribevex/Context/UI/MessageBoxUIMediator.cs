using com.bribevex.Common;
using com.bribevex.Context.UI;

#if HOT_UPDATE
namespace com.bribevex.Context.UI
{
    public class MessageBoxUIMediator : UIBaseUIMediator
    {
        [Inject]
        public MessageBoxUIView View { get; set; }
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new()
            {
                {
                    View.LeftButton, () =>
                    {
                        if (null != View.LeftButtonClickAction)
                        {
                            View.LeftButtonClickAction();
                        }
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                {
                    View.RightButton, () =>
                    {
                        if (null != View.RightButtonClickAction)
                        {
                            View.RightButtonClickAction();
                        }
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
#endif
