/*
 * Wires the reward view: its Confirm control goes to View.ConfirmEvent and its click signal goes
 * to OnClick. The trigger map is filled before base.OnRegister runs and cleared after
 * base.OnRemove.
 */
namespace com.bribevex.Context.Game.Brick
{
    public class BrickGetSomethingSuccessUIMediator : BrickBaseUIMediator
    {
        [Inject]
        public BrickGetSomethingSuccessUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new()
            {
                { View.Confirm, View.ConfirmEvent }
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
