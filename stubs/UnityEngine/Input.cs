// Stand-in for UnityEngine.Input, Touch, TouchPhase, KeyCode (Unity engine): input state set by the host
//
// Host/test API (state is read by scripts during the next PlayerLoop.RunFrame):
//   Input.SetTouch(Vector2 position, TouchPhase phase)                finger 0 (Began / Moved / Stationary / Ended / Canceled)
//   Input.SetTouch(int fingerId, Vector2 position, TouchPhase phase)  any finger
//   Input.ClearTouches()                                              no fingers
//   Input.SetMouse(Vector2 position, bool leftButtonHeld)             mouse position and left button (down/up edges derived)
//   Input.SetMouseButton(int button, bool held)                       any mouse button
//   Input.PressKey(KeyCode key)                                       GetKeyDown/GetKey true for exactly the next frame, GetKeyUp the frame after
//   Input.SetKey(KeyCode key, bool held)                              hold or release a key
//   Input.SetAxis(string axisName, float value)                       value returned by GetAxis/GetAxisRaw ("Mouse X"/"Mouse Y" also follow mouse moves)
// Frame end (called by PlayerLoop.RunFrame): Began/Moved touches become Stationary with zero delta, Ended/Canceled
// touches are removed, mouse/key down/up edges clear. Like Unity's simulateMouseWithTouches, finger 0 also moves
// the mouse and holds the left button (Began = down, Ended/Canceled = up).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public float maximumPossiblePressure { get; set; }
    }

    public static class Input
    {
        static readonly List<Touch> s_Touches = new List<Touch>();
        static readonly bool[] s_MouseHeld = new bool[3];
        static readonly bool[] s_MouseDown = new bool[3];
        static readonly bool[] s_MouseUp = new bool[3];
        static readonly HashSet<KeyCode> s_KeysHeld = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_KeysTapped = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static Vector3 s_MousePosition;
        static Vector2 s_MouseDelta;

        public static bool simulateMouseWithTouches { get; set; } = true;

        public static int touchCount => s_Touches.Count;
        public static Touch GetTouch(int index) => s_Touches[index];

        public static Vector3 mousePosition => s_MousePosition;
        public static bool GetMouseButton(int button) => s_MouseHeld[button];
        public static bool GetMouseButtonDown(int button) => s_MouseDown[button];
        public static bool GetMouseButtonUp(int button) => s_MouseUp[button];

        public static bool GetKeyDown(KeyCode key) => s_KeysDown.Contains(key);

        public static float GetAxis(string axisName)
        {
            if (axisName == "Mouse X" && s_MouseDelta.x != 0f) return s_MouseDelta.x * 0.1f;
            if (axisName == "Mouse Y" && s_MouseDelta.y != 0f) return s_MouseDelta.y * 0.1f;
            return s_Axes.TryGetValue(axisName, out float v) ? v : 0f;
        }

        public static void SetTouch(Vector2 position, TouchPhase phase) => SetTouch(0, position, phase);

        public static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
        {
            int index = s_Touches.FindIndex(t => t.fingerId == fingerId);
            Vector2 previous = index >= 0 ? s_Touches[index].position : position;
            Touch touch = new Touch
            {
                fingerId = fingerId,
                position = position,
                rawPosition = position,
                deltaPosition = phase == TouchPhase.Began ? Vector2.zero : position - previous,
                deltaTime = Time.unscaledDeltaTime,
                tapCount = 1,
                phase = phase,
                pressure = 1f,
                maximumPossiblePressure = 1f
            };
            if (index >= 0) s_Touches[index] = touch;
            else s_Touches.Add(touch);
            if (fingerId == 0 && simulateMouseWithTouches)
            {
                SetMousePosition(position);
                if (phase == TouchPhase.Began) SetMouseButton(0, true);
                else if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) SetMouseButton(0, false);
            }
        }

        public static void ClearTouches() => s_Touches.Clear();

        public static void SetMouse(Vector2 position, bool leftButtonHeld)
        {
            SetMousePosition(position);
            SetMouseButton(0, leftButtonHeld);
        }

        static void SetMousePosition(Vector2 position)
        {
            s_MouseDelta += position - (Vector2)s_MousePosition;
            s_MousePosition = new Vector3(position.x, position.y, 0f);
        }

        public static void SetMouseButton(int button, bool held)
        {
            if (held && !s_MouseHeld[button]) s_MouseDown[button] = true;
            if (!held && s_MouseHeld[button]) s_MouseUp[button] = true;
            s_MouseHeld[button] = held;
        }

        public static void PressKey(KeyCode key)
        {
            if (!s_KeysHeld.Contains(key)) s_KeysDown.Add(key);
            s_KeysHeld.Add(key);
            s_KeysTapped.Add(key);
        }

        public static void SetAxis(string axisName, float value) => s_Axes[axisName] = value;

        /// <summary>Called by PlayerLoop at the end of every frame.</summary>
        internal static void EndFrame()
        {
            for (int i = s_Touches.Count - 1; i >= 0; i--)
            {
                Touch t = s_Touches[i];
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                {
                    s_Touches.RemoveAt(i);
                    continue;
                }
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                s_Touches[i] = t;
            }
            for (int b = 0; b < 3; b++)
            {
                s_MouseDown[b] = false;
                s_MouseUp[b] = false;
            }
            s_MouseDelta = Vector2.zero;
            s_KeysDown.Clear();
            s_KeysUp.Clear();
            foreach (KeyCode k in s_KeysTapped)
            {
                s_KeysHeld.Remove(k);
                s_KeysUp.Add(k);
            }
            s_KeysTapped.Clear();
        }

        internal static void Reset()
        {
            s_Touches.Clear();
            for (int b = 0; b < 3; b++)
            {
                s_MouseHeld[b] = false;
                s_MouseDown[b] = false;
                s_MouseUp[b] = false;
            }
            s_KeysHeld.Clear();
            s_KeysDown.Clear();
            s_KeysUp.Clear();
            s_KeysTapped.Clear();
            s_Axes.Clear();
            s_MousePosition = Vector3.zero;
            s_MouseDelta = Vector2.zero;
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }
}
