/*
 * Serializable record of a store weapon, editable in the Unity inspector. It holds a name, an ID,
 * a purchase flag, settings for showing its 3D model and a set of upgrades that each step through
 * priced tiers.
 */
using System;
using UnityEngine;

namespace GameManager
{
    [Serializable]
    public class WeaponStore
    {
        public string name;
        [SerializeField]
        public bool isPurchased;
        public int ID;

        [TextArea(3, 5)]
        public string description;
        public Vector3 Offset;
        public GameObject _model3d;
        public float modelSize = 500f;
        [SerializeField]
        public int watchVideoPurcahse = 3;

        public Upgrade[] upgrades;

        [Serializable]
        public class Upgrade
        {
            public bool isFullyUpgraded;
            public string name = "Stamina";

            [Range(0, 100)]
            public float value = 15;

            public int indexOfUpgrade;
            /// <summary>
            /// Each tier's value and its price sit at the same index in these two arrays.
            /// </summary>
            public float[] upgrades = new float[3] { 35, 65, 100 };
            public float[] upgradesCurrencyValues = new float[3] { 350, 650, 1000 };
        }
    }

}
