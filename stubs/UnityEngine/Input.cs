// Stand-in for the Unity engine: the screen, the mouse and the keys. The host sets their state
// before each frame, as the devices would.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public static class Input
    {
        static bool held, down;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButton(int button) => button == 0 && held;

        public static bool GetKey(KeyCode key) => keys.Contains(key);

        /// <summary>The mouse for the next frame: the left button is down in that frame when it was up before.</summary>
        public static void SetMouse(Vector3 position, bool leftHeld)
        {
            mousePosition = position;
            down = leftHeld && !held;
            held = leftHeld;
        }

        public static void SetKey(KeyCode key, bool isHeld)
        {
            if (isHeld)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }
    }
}
