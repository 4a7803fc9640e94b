// Stand-in for the Standard Assets virtual input (UnityStandardAssets.CrossPlatformInput): buttons by name.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>
    /// Virtual buttons that scripts press and release by name.
    /// </summary>
    public static class CrossPlatformInputManager
    {
        private static readonly HashSet<string> pressed = new HashSet<string>();

        static CrossPlatformInputManager()
        {
            Host.Resetting += () => pressed.Clear();
        }

        public static void SetButtonDown(string name)
        {
            pressed.Add(name);
        }

        public static void SetButtonUp(string name)
        {
            pressed.Remove(name);
        }

        /// <summary>
        /// True while the button is held down.
        /// </summary>
        public static bool GetButton(string name)
        {
            return pressed.Contains(name);
        }
    }
}
