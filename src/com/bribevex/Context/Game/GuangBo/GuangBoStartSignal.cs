/*
 * Parameterless Strange signal, a distinct type for starting notices.
 */
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.GuangBo
{
    public class GuangBoStartSignal : Signal
    {
    }
}
