// Stand-in for the off-screen indicator asset (Greyman): keeps the marked targets and logs changes.
using System.Collections.Generic;
using UnityEngine;

namespace Greyman
{
    /// <summary>
    /// Marks targets that an arrow would point at from the screen's edge. Here the marks are only
    /// kept and logged.
    /// </summary>
    public class OffScreenIndicator : MonoBehaviour
    {
        /// <summary>
        /// The marked targets, in the order they were added.
        /// </summary>
        public List<Transform> targets = new List<Transform>();

        public void AddIndicator(Transform target, int indicatorID, string name)
        {
            if (targets.Contains(target))
            {
                return;
            }
            targets.Add(target);
            Debug.Log("[OffScreenIndicator] Added " + target.name + " (indicator " + indicatorID + ", \"" + name + "\")");
        }

        public void RemoveIndicator(Transform target)
        {
            if (targets.Remove(target))
            {
                Debug.Log("[OffScreenIndicator] Removed " + target.name);
            }
        }
    }
}
