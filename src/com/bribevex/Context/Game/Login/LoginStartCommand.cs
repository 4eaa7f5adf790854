namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// Runs once when the context starts, before the models load; nothing to start yet.
    /// </summary>
    public class LoginStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
