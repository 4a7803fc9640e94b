// Stand-in for the engine: Animator parameters, with no animation played.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds animation parameters by name. A trigger reads true only during the frame it was set,
    /// and the current state is named after the triggers set this frame.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        /// <summary>
        /// Each set trigger and the frame it was set on.
        /// </summary>
        private readonly Dictionary<string, int> triggers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            ints[name] = value;
        }

        public int GetInteger(string name)
        {
            return ints.TryGetValue(name, out int value) ? value : 0;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        /// <summary>
        /// The bool of that name, or true for a trigger set this frame.
        /// </summary>
        public bool GetBool(string name)
        {
            return IsTriggerSet(name, Time.frameCount);
        }

        public void SetTrigger(string name)
        {
            triggers[name] = Time.frameCount;
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(this, Time.frameCount);
        }

        internal bool IsTriggerSet(string name, int frame)
        {
            return triggers.TryGetValue(name, out int setOn) && setOn == frame;
        }
    }

    /// <summary>
    /// The animator's state at one frame.
    /// </summary>
    public struct AnimatorStateInfo
    {
        private readonly Animator animator;
        private readonly int frame;

        internal AnimatorStateInfo(Animator animator, int frame)
        {
            this.animator = animator;
            this.frame = frame;
        }

        /// <summary>
        /// Length of the state in seconds; always 1.
        /// </summary>
        public float length
        {
            get { return 1f; }
        }

        /// <summary>
        /// True when a trigger of that name was set on this frame.
        /// </summary>
        public bool IsName(string name)
        {
            return animator != null && animator.IsTriggerSet(name, frame);
        }
    }
}
