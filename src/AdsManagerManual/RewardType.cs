/*
 * Enumerates reward kinds, from Cash, Gold and Coin to DoubleRewards and RemoveAds.
 */
using UnityEngine;

namespace AdsManagerManual
{
    public enum RewardType
    {
        Cash,
        Gold,
        Coin,
        DoubleRewards,
        WeaponPurcahse,
        RemoveAds
    }
}
