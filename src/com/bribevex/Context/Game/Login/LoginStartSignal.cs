using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// Start signal for the login context; it carries no data.
    /// </summary>
    public class LoginStartSignal : Signal
    {
    }
}
