using strange.extensions.signal.impl;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Per-frame tick; the payload is the frame time in seconds.
    /// </summary>
    public class TickSignal : Signal<float>
    {
    }
}
