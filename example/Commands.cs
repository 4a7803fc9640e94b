/*
 * Turns each text command into an action on the live scene. Execute splits the line and Run
 * dispatches on the first word, with helpers that find objects by name, press controls, invoke
 * script methods by reflection or turn the player. Screen gathers the visible UI state as text.
 * Calls into game scripts are wrapped in Host.Guard, and objects are found with GameObject.Find,
 * so only active objects can be targeted. Any exception from a command is logged and swallowed, so
 * one bad line leaves the session running.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace Example
{
    /// <summary>
    /// The host's input: each command plays frames, presses a control or calls what the inspector
    /// would have wired. "screen" returns what the screen shows.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// Runs one command line; returns the text it shows (only "screen" shows any).
        /// </summary>
        public static string Execute(string line)
        {
            // The split stops at four pieces, so for "call" everything after the method name stays
            // one argument, spaces included: "call Menu SetTitle Hello there" gives words[3] =
            // "Hello there". Empty entries are dropped, so repeated spaces create no empty words.
            string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return string.Empty;
            }
            // Any exception, such as an IndexOutOfRangeException on words[2] when a word is
            // missing or a failed parse, is logged together with the line and yields no output,
            // and the caller's input loop carries on.
            try
            {
                return Run(words);
            }
            catch (Exception e)
            {
                Debug.LogError(line + ": " + e.Message);
                return string.Empty;
            }
        }

        static string Run(string[] words)
        {
            // Null when the line holds only the command word.
            string arg = words.Length > 1 ? words[1] : null;
            switch (words[0])
            {
                case "wait":
                    // Parsing uses the invariant culture, so "0.5" reads as one half whatever the
                    // machine's locale.
                    Host.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                    break;
                case "click":
                    Click(Named(arg));
                    break;
                case "slide":
                    Slider slider = Named(arg).GetComponent<Slider>();
                    // The value is assigned inside Host.Guard, so the slider's onValueChanged
                    // listeners run under the same guard as a click.
                    Host.Guard(() => slider.value = float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "call":
                    Call(Named(arg), words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "enter":
                    // Without a third word the entering collider is the object named
                    // playerController, so "enter AmmoBox" reports the player walking into the
                    // AmmoBox trigger.
                    Collider other = Named(words.Length > 2 ? words[2] : "playerController").GetComponent<Collider>();
                    Host.TriggerEnter(Named(arg).GetComponent<Collider>(), other);
                    break;
                case "look":
                    Look(Named(arg));
                    break;
                case "press":
                    CrossPlatformInputManager.SetButtonDown(arg);
                    break;
                case "release":
                    CrossPlatformInputManager.SetButtonUp(arg);
                    break;
                case "ad":
                    // The word must match a ShowResult member name exactly, since this Enum.Parse
                    // overload is case-sensitive.
                    Advertisement.NextResult = (ShowResult)Enum.Parse(typeof(ShowResult), arg);
                    break;
                case "screen":
                    return Screen();
                default:
                    throw new ArgumentException("unknown command");
            }
            return string.Empty;
        }

        static GameObject Named(string name)
        {
            // GameObject.Find skips inactive objects, so a panel deactivated with SetActive(false)
            // can't be clicked until something activates it again.
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                throw new ArgumentException("No active object named " + name);
            }
            return go;
        }

        /// <summary>
        /// Presses a Button that is enabled and interactable, or flips a Toggle.
        /// </summary>
        static void Click(GameObject go)
        {
            Button button = go.GetComponent<Button>();
            Toggle toggle = go.GetComponent<Toggle>();
            // The Button is tried first. An object with a disabled or non-interactable Button and
            // also a Toggle falls through to the Toggle, and an object with neither does nothing.
            if (button && button.enabled && button.interactable)
            {
                Host.Guard(() => button.onClick.Invoke());
            }
            else if (toggle)
            {
                Host.Guard(() => toggle.isOn = !toggle.isOn);
            }
        }

        /// <summary>
        /// Calls METHOD on the object's scripts, as an inspector-wired event or an animation event.
        /// </summary>
        static void Call(GameObject go, string method, string arg)
        {
            foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
            {
                // NonPublic is included so private handlers are found, but GetMethods returns no
                // private methods declared on base classes.
                foreach (MethodInfo m in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // Matching is by name and parameter count only: with no argument a
                    // parameterless method is needed, with one a single-parameter method. The
                    // first match, in component order and then method order, is the only one
                    // called.
                    if (m.Name != method || m.GetParameters().Length != (arg == null ? 0 : 1))
                    {
                        continue;
                    }
                    ParameterInfo[] p = m.GetParameters();
                    // Convert.ChangeType turns the text into the parameter's type with the
                    // invariant culture, so "2.5" becomes the float 2.5. A type it can't convert
                    // to throws, and Execute logs the exception.
                    object[] args = p.Length == 0 ? new object[0] : new[] { Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture) };
                    Host.Guard(() => m.Invoke(script, args));
                    return;
                }
            }
            Debug.LogWarning(go.name + " has no " + method);
        }

        /// <summary>
        /// Turns the player so that its weapons aim at the target's collider.
        /// </summary>
        static void Look(GameObject target)
        {
            Transform player = Named("playerController").transform;
            Collider c = target.GetComponent<Collider>();
            // Aims at the collider's centre offset added to the object's position. A body at
            // (0,0,10) with centre (0,1,0) gives (0,1,10).
            Vector3 aim = c ? target.transform.position + c.center : target.transform.position;
            // Aims from the player's first child when it has one. In the game scene that is the
            // first Gun, at local height 0.6, so a level player at (0,1,0) aims from (0,1.6,0).
            Vector3 from = player.childCount > 0 ? player.GetChild(0).position : player.position;
            // Rotation is set directly, pitch included, so the whole player transform tilts to
            // face the target.
            player.rotation = Quaternion.LookRotation(aim - from);
        }

        /// <summary>
        /// The text of each shown Text, and each Toggle's and Slider's state, with the object's name.
        /// </summary>
        public static string Screen()
        {
            StringBuilder shown = new StringBuilder();
            // One object can add up to three lines if it carries a Text, a Toggle and a Slider.
            foreach (GameObject go in Host.LiveObjects())
            {
                // Objects under a fully transparent CanvasGroup are left out even while active.
                // This is how the weapon menu at alpha 0 stays out of the screen text.
                if (Hidden(go.transform))
                {
                    continue;
                }
                Text text = go.GetComponent<Text>();
                Toggle toggle = go.GetComponent<Toggle>();
                Slider slider = go.GetComponent<Slider>();
                // A disabled Text is skipped, but an enabled empty one still prints "name: ".
                if (text && text.enabled)
                {
                    shown.AppendLine(go.name + ": " + text.text);
                }
                if (toggle)
                {
                    shown.AppendLine(go.name + ": " + (toggle.isOn ? "on" : "off"));
                }
                if (slider)
                {
                    // Printed with one decimal in the invariant culture, so a value of 0.26 prints
                    // as "0.3".
                    shown.AppendLine(go.name + ": " + slider.value.ToString("0.0", CultureInfo.InvariantCulture));
                }
            }
            return shown.ToString();
        }

        static bool Hidden(Transform t)
        {
            // Checks the object and every ancestor. Only an alpha of exactly 0 hides, so a group
            // faded to 0.01 still counts as shown.
            for (; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group && group.alpha == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
