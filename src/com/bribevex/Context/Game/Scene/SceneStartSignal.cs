using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// Start signal for the scene context; it carries no data.
    /// </summary>
    public class SceneStartSignal : Signal
    {
    }
}
