using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// Start signal for the brick context; it carries no data.
    /// </summary>
    public class BrickStartSignal : Signal
    {
    }
}
