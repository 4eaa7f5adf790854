using com.bribevex.Common;
using com.bribevex.Context.UI;

#if HOT_UPDATE
namespace com.bribevex.Context.UI
{
    public class MessageBoxBuyUIMediator : UIBaseUIMediator
    {
        [Inject]
        public MessageBoxBuyUIView View { get; set; }
        
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new()
            {
                {
                    View.Quit, () =>
                    {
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
