// Stand-in for the engine's Input: keys the host presses for the current frame, axes it sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        // The key goes down (and is held) for the current frame.
        internal static void PressKey(KeyCode k)
        {
            down.Add(k);
            held.Add(k);
        }

        internal static void EndFrame()
        {
            down.Clear();
            held.Clear();
        }
    }

    // The editor's GUI event; the scripts only declare a field of it.
    public sealed class Event
    {
    }
}
