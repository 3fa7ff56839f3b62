// Stand-in for UnityEngine.Input and KeyCode (Unity engine): the host presses a key or a mouse button for
// one frame (Press/Click); the game reads it during that frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), pending = new HashSet<KeyCode>();
        static readonly HashSet<int> mouse = new HashSet<int>(), pendingMouse = new HashSet<int>();
        // a button held down over frames (a drag): down on its first frame, up on the frame it is let go
        static readonly HashSet<int> held = new HashSet<int>(), pressed = new HashSet<int>(), released = new HashSet<int>(),
            pendingPress = new HashSet<int>(), pendingRelease = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>(), pendingAxes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static int touchCount => 0;

        public static Touch GetTouch(int index) => throw new ArgumentOutOfRangeException(nameof(index), "no touches on this stand-in");

        public static bool anyKeyDown => down.Count > 0 || mouse.Count > 0 || pressed.Count > 0;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => down.Contains(key);

        public static bool GetMouseButtonDown(int button) => mouse.Contains(button) || pressed.Contains(button);

        public static bool GetMouseButtonUp(int button) => mouse.Contains(button) || released.Contains(button);

        public static bool GetMouseButton(int button) => mouse.Contains(button) || held.Contains(button);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

        /// <summary>Host: the key is down (and released) during the next frame.</summary>
        public static void Press(KeyCode key) => pending.Add(key);

        /// <summary>Host: the mouse button (0 left, 1 right) is clicked during the next frame.</summary>
        public static void Click(int button) => pendingMouse.Add(button);

        /// <summary>Host: the mouse button is pressed from the next frame on and stays down until MouseUp (a drag).</summary>
        public static void MouseDown(int button) => pendingPress.Add(button);

        /// <summary>Host: the held mouse button is let go in the next frame.</summary>
        public static void MouseUp(int button) => pendingRelease.Add(button);

        /// <summary>Host: the axis (e.g. "Mouse ScrollWheel") reads this value during the next frame.</summary>
        public static void SetAxis(string axisName, float value) => pendingAxes[axisName] = value;

        internal static void BeginFrame()
        {
            down.Clear(); mouse.Clear(); axes.Clear();
            down.UnionWith(pending); mouse.UnionWith(pendingMouse);
            foreach (var kv in pendingAxes) axes[kv.Key] = kv.Value;
            pending.Clear(); pendingMouse.Clear(); pendingAxes.Clear();
            pressed.Clear(); released.Clear();
            pressed.UnionWith(pendingPress); held.UnionWith(pendingPress);
            released.UnionWith(pendingRelease); held.ExceptWith(pendingRelease);
            pendingPress.Clear(); pendingRelease.Clear();
        }

        internal static void Reset()
        {
            held.Clear(); pendingPress.Clear(); pendingRelease.Clear(); pending.Clear(); pendingMouse.Clear(); pendingAxes.Clear();
            BeginFrame();
            mousePosition = Vector3.zero;
        }
    }
}
