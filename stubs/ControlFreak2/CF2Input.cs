// Stand-in for Control Freak 2's touch controls (ControlFreak2.CF2Input): a button is down for the
// one frame after the host presses it (Host.PressButton).
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly HashSet<string> pressed = new HashSet<string>();
        static bool hooked;

        public static bool GetButtonDown(string buttonName)
        {
            return pressed.Contains(buttonName);
        }

        // Down until the end of the next frame.
        internal static void Press(string buttonName)
        {
            if (!hooked)
            {
                hooked = true;
                Engine.EndOfFrame += pressed.Clear;
            }
            pressed.Add(buttonName);
        }

        internal static void Reset()
        {
            pressed.Clear();
        }
    }
}
