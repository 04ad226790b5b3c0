// Stand-in for Control Freak 2, a touch-input asset for Unity: the button that src/ reads, and a way
// for the host to put it down for one frame.
using System.Collections.Generic;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly HashSet<string> down = new HashSet<string>();

        public static void SetButtonDown(string name, bool isDown)
        {
            if (isDown) down.Add(name); else down.Remove(name);
        }

        public static bool GetButtonDown(string name) => down.Contains(name);
    }
}
