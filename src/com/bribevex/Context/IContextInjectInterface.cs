/*
 * Internal contract exposing a settable ContextView GameObject, visible only inside this assembly.
 */
using UnityEngine;

namespace com.bribevex.Context
{
    internal interface IContextInjectInterface
    {
        GameObject ContextView { get; set; }
    }
}
