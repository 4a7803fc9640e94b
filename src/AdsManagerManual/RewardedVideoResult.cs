/*
 * Outcomes of a rewarded video, numbered 0 to 2 in declaration order.
 */
using UnityEngine;

namespace AdsManagerManual
{
    public enum RewardedVideoResult
    {
        Completed,
        Failed,
        Skipped
    }
}
