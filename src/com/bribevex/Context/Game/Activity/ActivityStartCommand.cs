namespace com.bribevex.Context.Game.Activity
{
    /// <summary>
    /// Runs once when the context starts, before the models load; nothing to start yet.
    /// </summary>
    public class ActivityStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
