/*
 * Wires the game-over view's Continue and Restart buttons to ContinueEvent and RestartEvent
 * through the base mediator's action map. When the mediator is removed, the click listener and the
 * map are cleared after the base removal.
 */
namespace com.bribevex.Context.Game.Brick
{
    public class BrickEndUIMediator : BrickBaseUIMediator
    {
        [Inject]
        public BrickEndUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // The target-typed new builds whatever dictionary type ViewEventTriggerActions
            // declares.
            ViewEventTriggerActions = new()
            {
                { View.Continue, View.ContinueEvent },
                { View.Restart, View.RestartEvent }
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
