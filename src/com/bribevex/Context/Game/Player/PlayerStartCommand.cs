namespace com.bribevex.Context.Game.Player
{
    /// <summary>
    /// Runs once when the context starts, before the models load; nothing to start yet.
    /// </summary>
    public class PlayerStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
