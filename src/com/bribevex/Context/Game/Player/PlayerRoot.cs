/*
 * Awake creates the player context with this behaviour as its view.
 */
namespace com.bribevex.Context.Game.Player
{
    public class PlayerRoot : ContextRoot<PlayerRoot, PlayerContext>
    {
        private void Awake()
        {
            Context = new PlayerContext(this);
        }
    }
}
