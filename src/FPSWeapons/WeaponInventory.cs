/*
 * Seeds and reads weapon lock state kept in PlayerPrefs under keys "Weapon_" plus the ID, such as
 * "Weapon_3", with values "Locked" or "UnLocked". OnEnable writes defaults for keys not yet
 * present, while isPurchased and PurchaseWeapon find their entry by matching weaponID. getWeapon
 * and getWeaponName instead index the serialized array by position. ResetWeapons and
 * UnlockAllWeapons change only the serialized isPucrhased flags, not the PlayerPrefs keys.
 */
using FPSWeapons.Inventory;
using UnityEngine;

namespace FPSWeapons
{
    [CreateAssetMenu(fileName = "WeaponInventory", menuName = "Create Weapon Inventory", order = 1)]
    public class WeaponInventory : ScriptableObject
    {
        public Weapons[] _weapons;

        /// <summary>
        /// Only missing keys are written, so a stored unlock survives later enables; IDs 0 and 4
        /// start unlocked and every other ID starts locked.
        /// </summary>
        void OnEnable()
        {
            for (int i = 0; i < _weapons.Length; i++)
            {
                if (_weapons[i].weaponID == 0 || _weapons[i].weaponID == 4)
                {
                    if (!PlayerPrefs.HasKey("Weapon_" + _weapons[i].weaponID.ToString()))
                    {
                        PlayerPrefs.SetString("Weapon_" + _weapons[i].weaponID.ToString(), "UnLocked");
                    }
                }
                else
                {
                    if (!PlayerPrefs.HasKey("Weapon_" + _weapons[i].weaponID.ToString()))
                    {
                        PlayerPrefs.SetString("Weapon_" + _weapons[i].weaponID.ToString(), "Locked");
                    }
                }
            }
        }

        /// <summary>
        /// The argument is an array index, not matched against weaponID, so it returns the right
        /// weapon only when each entry sits at the index equal to its ID.
        /// </summary>
        public Weapons getWeapon(int weaponID)
        {
            return _weapons[weaponID];
        }

        public bool isPurchased(int weaponID)
        {
            bool unlocked = false;

            for (int i = 0; i < _weapons.Length; i++)
            {
                // Both the ID and the exact value "UnLocked", capitalisation included, must match;
                // an ID not in the array returns false.
                if ((_weapons[i].weaponID == weaponID)  && PlayerPrefs.GetString("Weapon_" + _weapons[i].weaponID.ToString()) == "UnLocked")
                {
                    unlocked = true;
                    break;
                }
                else
                {
                    unlocked = false;
                }
            }

            return unlocked;
        }

        public string getWeaponName(int weaponID)
        {
            return _weapons[weaponID].weaponName;
        }

        public void ResetWeapons()
        {
            // Index 0 always stays owned, so the array needs at least one entry.
            _weapons[0].isPucrhased = true;
            for (int i = 1; i < _weapons.Length; i++)
            {
                _weapons[i].isPucrhased = false;
            }
        }

        public void UnlockAllWeapons()
        {
            for (int i = 0; i < _weapons.Length; i++)
            {
                _weapons[i].isPucrhased = true;
            }
        }

        public void PurchaseWeapon(int weaponID)
        {
            for (int i = 0; i < _weapons.Length; i++)
            {
                // Every entry with a matching ID is unlocked; an unknown ID writes nothing.
                if (_weapons[i].weaponID == weaponID)
                {
                    PlayerPrefs.SetString("Weapon_" + _weapons[i].weaponID.ToString(), "UnLocked");
                }
            }
        }
    }

    namespace Inventory
    {
        [System.Serializable]
        public class Weapons
        {
            public Sprite icon;
            public int weaponID;

            [Header("Status")]
            [Space(10)]
            public bool isPucrhased;

            [Header("Properties")]
            [Space(10)]
            public string weaponName = string.Empty;
            public int TotalBullets = 120;
        }
    }
}
