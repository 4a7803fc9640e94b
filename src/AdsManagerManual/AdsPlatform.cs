/*
 * Identifies the two mobile platforms: Android as 0 and iOS as 1.
 */
using UnityEngine;

namespace AdsManagerManual
{
    public enum AdsPlatform
    {
        Android = 0,
        iOS = 1
    }
}
