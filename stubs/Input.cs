// Stand-in for the Unity engine: keys, axes, mouse, touches and the accelerometer, all fed by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Escape = 27, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, LeftControl = 306
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;      // pixels from the bottom-left corner
        public Vector2 deltaPosition; // motion since the last frame
        public TouchPhase phase;

        public Touch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
        {
            this.fingerId = fingerId; this.position = position; this.deltaPosition = deltaPosition; this.phase = phase;
        }
    }

    public static class Input
    {
        // Host side: keys held down now (pressed-this-frame is worked out from them), the left mouse
        // button, and for one frame the touches, the mouse's motion in pixels and the scroll wheel.
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool mouseButton;
        public static Vector2 mouseDelta;
        public static float scrollWheel;
        public static Touch[] touches { get; set; } = new Touch[0];

        static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();

        internal static void BeginFrame()
        {
            down = new HashSet<KeyCode>(held);
            down.ExceptWith(heldBefore);
            heldBefore = new HashSet<KeyCode>(held);
        }

        internal static void EndFrame()
        {
            touches = new Touch[0];
            mouseDelta = Vector2.zero;
            scrollWheel = 0;
        }

        // Host side: lets a key go, so that holding it again is a new press even with no frame between.
        public static void Release(KeyCode key) { held.Remove(key); heldBefore.Remove(key); }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool GetKey(string name)
        {
            KeyCode key;
            switch (name)
            {
                case "up": key = KeyCode.UpArrow; break;
                case "down": key = KeyCode.DownArrow; break;
                case "left": key = KeyCode.LeftArrow; break;
                case "right": key = KeyCode.RightArrow; break;
                default: Enum.TryParse(name, true, out key); break;
            }
            return GetKey(key);
        }

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
                case "Vertical": return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
                case "Mouse X": return mouseDelta.x * 0.1f;
                case "Mouse Y": return mouseDelta.y * 0.1f;
                case "Mouse ScrollWheel": return scrollWheel;
                default: return 0;
            }
        }

        public static bool GetMouseButton(int button) { return button == 0 && mouseButton; }

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class iPhoneInput
    {
        public static Vector3 acceleration { get; set; }
    }
}
