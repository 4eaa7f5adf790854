/*
 * Persistent singleton that turns Escape presses into a Signal each frame and reports the
 * pointer's screen position, preferring touch over mouse.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 输入：返回键信号和指针位置
    /// </summary>
    public class InputDevice : UnitySingletonPersistent<InputDevice>
    {
        /// <summary>
        /// 按下返回键（Escape）时派发
        /// </summary>
        public readonly Signal OnEscapeSignal = new Signal();

        private void Update()
        {
            // GetKeyDown is true only in the frame of the press, so one press dispatches once.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnEscapeSignal.Dispatch();
            }
        }

        /// <summary>
        /// 指针的屏幕坐标：有触摸时取第一个触摸点，否则取鼠标位置
        /// </summary>
        public Vector3 GetPosition()
        {
            if (Input.touchCount > 0)
            {
                // The Vector2 touch position converts to a Vector3 with z set to 0.
                return Input.GetTouch(0).position;
            }
            return Input.mousePosition;
        }
    }
}
