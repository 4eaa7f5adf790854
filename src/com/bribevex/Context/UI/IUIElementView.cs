/*
 * UI element that exposes its Transform, a pointer click delegate and an OnRegister hook.
 */
using UnityEngine;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.UI
{
    public interface IUIElementView
    {
        Transform Transform { get; }

        EventTriggerListener.PointerDelegate OnClickDelegate { get; }

        void OnRegister();
    }
}
