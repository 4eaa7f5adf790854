using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>
    /// Start signal for the activity context; it carries no data.
    /// </summary>
    public class ActivityStartSignal : Signal
    {
    }
}
