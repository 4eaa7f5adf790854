using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Player
{
    /// <summary>
    /// Start signal for the player context; it carries no data.
    /// </summary>
    public class PlayerStartSignal : Signal
    {
    }
}
