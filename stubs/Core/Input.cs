// Stand-in for UnityEngine.Input and KeyCode (Unity engine core): keys, mouse buttons, pointer position and
// wheel as the player feeds them, each press seen for the frame it happens in.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Return, Escape, LeftShift, RightShift, I, O, P }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
        static float wheel;

        public static Vector3 mousePosition;
        public static int touchCount => 0;

        static string Name(KeyCode key)
        {
            switch (key)
            {
                case KeyCode.LeftShift: return "left shift";
                case KeyCode.RightShift: return "right shift";
                default: return key.ToString().ToLowerInvariant();
            }
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyUp(string name) => up.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetKeyUp(KeyCode key) => GetKeyUp(Name(key));
        public static bool GetMouseButton(int button) => buttons[button];
        public static bool GetMouseButtonDown(int button) => buttonsDown[button];
        public static bool GetMouseButtonUp(int button) => buttonsUp[button];

        /// Only "Mouse ScrollWheel" is read by the game.
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? wheel : 0f;

        // ---- fed by the player, for the coming frame ----
        /// Unity's key names: "a".."z", "return", "enter", "escape", "left shift", "up", "down", "left", "right".
        public static void SetKey(string name, bool pressed)
        {
            if (pressed && held.Add(name)) down.Add(name);
            if (!pressed && held.Remove(name)) up.Add(name);
        }

        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed && !buttons[button]) buttonsDown[button] = true;
            if (!pressed && buttons[button]) buttonsUp[button] = true;
            buttons[button] = pressed;
        }

        public static void SetScroll(float delta) => wheel = delta;

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            for (int i = 0; i < 3; i++) buttonsDown[i] = buttonsUp[i] = false;
            wheel = 0f;
        }
    }
}
