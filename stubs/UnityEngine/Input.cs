// Stand-in for UnityEngine.Input (Unity engine): legacy keys and buttons, set by the host before each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
        private static readonly HashSet<string> buttons = new HashSet<string>();
        private static readonly HashSet<string> buttonsBefore = new HashSet<string>();

        /// <summary>Host: holds or releases a key from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key);
            else keys.Remove(key);
        }

        /// <summary>Host: holds or releases a legacy input button ("Submit", "Cancel"...).</summary>
        public static void SetButton(string buttonName, bool held)
        {
            if (held) buttons.Add(buttonName);
            else buttons.Remove(buttonName);
        }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && keysBefore.Contains(key); }
        public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName) && !buttonsBefore.Contains(buttonName); }

        internal static void EndFrame()
        {
            keysBefore.Clear();
            keysBefore.UnionWith(keys);
            buttonsBefore.Clear();
            buttonsBefore.UnionWith(buttons);
        }

        internal static void Reset()
        {
            keys.Clear();
            buttons.Clear();
            EndFrame();
        }
    }
}
