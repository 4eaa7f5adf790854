namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// Runs once when the context starts, before the models load; nothing to start yet.
    /// </summary>
    public class SceneStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
