/*
 * Keeps the player's progress in a ScriptableObject asset, backed by PlayerPrefs for the selected
 * level, the unlocked level count, per-level score keys and each gun's unlock flag and video
 * count. OnEnable seeds any missing keys and loads the selected and unlocked level into fields,
 * and the level methods rely on those fields. Level methods move the selection forward and raise
 * the unlock count. Upgrade and in-app purchase methods change totalCurrency in memory and
 * announce the new total through EventHandler.UpdateCurrency. Gun ownership lives only in the
 * "Weapon_" + ID string keys, written by OnEnable and purchaseGun and read by isItemPurchased.
 */
using GameManager;
using Lanbevel.Scripts;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;

[CreateAssetMenu(fileName = "PlayerData", menuName = "Player Data/Inventory", order = 1)]
public class PlayerDataInventory : ScriptableObject
{
    [SerializeField]
    public int selectedLevel = 0;
    [SerializeField]
    public int selectedPlayer = 0;
    [SerializeField]
    public int unlockedLevels = 0;
    public int totalCurrency = 1000;
    public PlayerCharacter[] Players;
    [SerializeField]
    public PlayerCharacter[] Guns;
    public InApps[] ItemsPurchases;
    [SerializeField]
    public string currentSelectedWeapon=string.Empty;
    [SerializeField]
    public LevelInfo[] totalLevels;


    /// <summary>
    /// Runs when the asset loads and only writes keys that are absent, so saved progress is kept
    /// across launches.
    /// </summary>
    void OnEnable()
    {
        hideFlags = HideFlags.None;

        for (int i = 0; i < Guns.Length; i++)
        {
            // The WatchVideo key marks a gun as seeded, so neither branch runs again for that ID.
            if (!PlayerPrefs.HasKey("WatchVideo" + Guns[i].ID))
            {
                // Guns with ID 0 or 4 start unlocked, with a video count of 0.
                if (Guns[i].ID == 0 || Guns[i].ID == 4)
                {

                    PlayerPrefs.SetInt("WatchVideo" + Guns[i].ID, 0);
                    PlayerPrefs.SetString("Weapon_" + Guns[i].ID.ToString(), "UnLocked");
                    Debug.Log(Guns[i].name +" ID: "+ Guns[i].ID + " Video"+ PlayerPrefs.GetInt("WatchVideo" + Guns[i].ID) +" "+ PlayerPrefs.GetString("Weapon_" + Guns[i].ID.ToString()));
                }
                else
                {
                    // Random.Range with int bounds excludes the upper one, so every other gun gets
                    // 1 or 2.
                    PlayerPrefs.SetInt("WatchVideo" + Guns[i].ID, UnityEngine.Random.Range(1, 3));
                    Debug.Log(Guns[i].name + " ID: " + Guns[i].ID + " Video: " + PlayerPrefs.GetInt("WatchVideo" + Guns[i].ID));
                }
            }
        }

        // Score keys use the level's array index rather than any ID, so reordering totalLevels
        // changes which saved score a level reads.
        for (int i = 0; i < totalLevels.Length; i++)
        {
            if (!PlayerPrefs.HasKey("ScorePoints_" + i))
            {
                PlayerPrefs.SetInt("ScorePoints_" + i, 0);
            }

            if (!PlayerPrefs.HasKey("HeadShots_" + i))
            {
                PlayerPrefs.SetInt("HeadShots_" + i, 0);
            }
        }

        if (!PlayerPrefs.HasKey("SelectedLevel"))
        {
            PlayerPrefs.SetInt("SelectedLevel", 0);
        }

        if (!PlayerPrefs.HasKey("UnLockedLevels"))
        {
            // Starting at 1 leaves level 0 open, because isLocked treats indexes below this count
            // as unlocked.
            PlayerPrefs.SetInt("UnLockedLevels", 1);
        }

        selectedLevel = PlayerPrefs.GetInt("SelectedLevel");
        unlockedLevels = PlayerPrefs.GetInt("UnLockedLevels");
    }



    //SelectedLevel

    public int getSelectedLevel()
    {
        selectedLevel = PlayerPrefs.GetInt("SelectedLevel");
        return selectedLevel;
    }

    public void setSelectedLevel(int l)
    {
        selectedLevel = l;
        PlayerPrefs.SetInt("SelectedLevel", selectedLevel);
    }

    public void unlockLevel(int level)
    {
            // Raises the count only when the finished level is the newest unlocked one; with
            // unlockedLevels 2, level 1 gives 3, while replaying level 0 leaves 2.
            if (level == unlockedLevels - 1)
            {
                unlockedLevels++;
            }

            if (unlockedLevels >= totalLevels.Length)
            {
                unlockedLevels = totalLevels.Length;
            }

            // Clamped to the last index, so finishing the final level reselects it; with 5 levels,
            // level 4 gives nextLevel 4.
            int nextLevel = level + 1;

            if (nextLevel >= totalLevels.Length)
            {
                nextLevel = totalLevels.Length - 1;
            }

            setSelectedLevel(nextLevel);
            PlayerPrefs.SetInt("UnLockedLevels", unlockedLevels);

            // Clears only the in-memory LevelInfo flag; isLocked reads the saved count instead.
            totalLevels[nextLevel].locked = false;
    }

    //Upgrades and Purchased

    public void UpgradeToNext(int playerIndex, string upgradeIn)
    {
        // Buys one tier of every upgrade on this player whose name equals upgradeIn, and only once
        // the player is purchased. The new total is kept in the field, and this method writes no
        // PlayerPrefs.
        if (Players[playerIndex] != null)
        {
            if (Players[playerIndex].isPurchased)
            {
                for (int i = 0; i < Players[playerIndex].upgrades.Length; i++)
                {
                    if (Players[playerIndex].upgrades[i].name == upgradeIn)
                    {
                        // Cost is the price at the current index, floored; with default prices,
                        // the first upgrade needs at least 350 currency. A fully upgraded one
                        // costs and gains nothing.
                        if (!Players[playerIndex].upgrades[i].isFullyUpgraded && Mathf.FloorToInt(Players[playerIndex].upgrades[i].upgradesCurrencyValues[Players[playerIndex].upgrades[i].indexOfUpgrade]) <= totalCurrency)
                        {
                            totalCurrency -= Mathf.FloorToInt(Players[playerIndex].upgrades[i].upgradesCurrencyValues[Players[playerIndex].upgrades[i].indexOfUpgrade]);
                            // With default prices, 1000 currency at index 0 pays 350, leaving 650
                            // and moving to index 1.
                            Players[playerIndex].upgrades[i].indexOfUpgrade++;

                            // After the third purchase the index would be 3. It is held at 2, the
                            // last valid entry, and the full flag makes the cost check above
                            // refuse further buys.
                            if (Players[playerIndex].upgrades[i].indexOfUpgrade >= Players[playerIndex].upgrades[i].upgradesCurrencyValues.Length)
                            {
                                Players[playerIndex].upgrades[i].indexOfUpgrade = Players[playerIndex].upgrades[i].upgradesCurrencyValues.Length - 1;
                                Players[playerIndex].upgrades[i].isFullyUpgraded = true;
                            }

                            Lanbevel.Scripts.EventHandler.UpdateCurrency(totalCurrency);
                        }
                        else
                        {
                            Debug.Log("Sorry! Not enought currency");
                        }
                    }
                }
            }
            else
            {
                Debug.Log("Player is not purchased yet");
            }
        }
        else
        {
            Debug.Log("Player not found in your inventory");
        }
    }

    /// <summary>
    /// Adds rewardValue and marks the entry purchased for every entry whose sku matches productId.
    /// The else log fires once for each entry that does not match, even when another entry does.
    /// </summary>
    public void PurchasedItem(string productId)
    {
        for (int i = 0; i < ItemsPurchases.Length; i++)
        {
            if (ItemsPurchases[i].sku == productId)
            {
                totalCurrency += ItemsPurchases[i].rewardValue;
                ItemsPurchases[i].Purchased();
                Lanbevel.Scripts.EventHandler.UpdateCurrency(totalCurrency);
            }
            else
            {
                Debug.Log("Item not found in your PlayerDataInventory");
            }
        }

    }

    public void purchaseGun(int weaponId)
    {
        for(int i=0; i<Guns.Length ; i++)
        {
            if(Guns[i].ID==weaponId)
            {
                // Writes the same "UnLocked" text that isItemPurchased compares against, so the
                // spelling must stay identical in both places.
                PlayerPrefs.SetString("Weapon_" + Guns[i].ID.ToString(), "UnLocked");
            }
        }
    }

    /// <summary>
    /// Returns false when no gun has this ID; if several guns share it, the last one in Guns
    /// decides.
    /// </summary>
    public bool isItemPurchased(int id)
    {
        bool itemPurchased = false;

        for (int i = 0; i < Guns.Length; i++)
        {
            if (Guns[i].ID == id)
            {                
                if (PlayerPrefs.GetString("Weapon_" + Guns[i].ID.ToString()) == "UnLocked")
                {
                    Debug.Log(" purchase " + PlayerPrefs.GetString("Weapon_" + Guns[i].ID.ToString()));
                    itemPurchased = true;
                }
                else
                {
                    itemPurchased = false;
                }
            }
        }

        return itemPurchased;
    }

    //LevelData

    public LevelInfo getCurrentLevelData(int selectedLevel)
    {
        // selectedLevel must be a valid index into totalLevels.
        if (totalLevels[selectedLevel] != null)
        {
            return totalLevels[selectedLevel];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Stores the gun's name, not its ID; an ID with no match leaves the previous selection in
    /// place.
    /// </summary>
    public void setSelectedWeapon(int weaponID)
    {
        for(int i=0; i<Guns.Length; i++)
        {
            if (Guns[i].ID == weaponID)
            {
                currentSelectedWeapon = Guns[i].name;
            }
        }
    }

    public string getSelectedWeapon()
    {
        return currentSelectedWeapon;
    }


    public bool isLocked(int levelNumber)
    {
        // Reads the saved count rather than the unlockedLevels field; with UnLockedLevels 1, only
        // level 0 is open.
        bool locked = true;

        if (levelNumber < PlayerPrefs.GetInt("UnLockedLevels"))
        {
            locked = false;
        }
        else
        {
            locked = true;
        }

        return locked;
    }
}
[Serializable]
public class PlayerCharacter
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

    /// <summary>
    /// indexOfUpgrade picks the current price from upgradesCurrencyValues, and UpgradeToNext
    /// advances it one step per purchase.
    /// </summary>
    [Serializable]
    public class Upgrade
    {
        public bool isFullyUpgraded;
        public string name = "Stamina";

        [Range(0, 100)]
        public float value = 15;

        public int indexOfUpgrade;
        public float[] upgrades = new float[3]{ 35, 65, 100 };
        public float[] upgradesCurrencyValues = new float[3]{ 350, 650, 1000 };
    }
}
[Serializable]
public class InApps
{
    public string name;
    public string sku;
    public bool isPurchased;
    public int rewardValue = 5000;
    public string priceValue = "$0.99";

    /// <summary>
    /// Only sets the flag; PlayerDataInventory.PurchasedItem adds the currency reward.
    /// </summary>
    public void Purchased()
    {
        isPurchased = true;
    }
}

[Serializable]
public class LevelInfo
{
    [SerializeField]
    public bool hasSpecialGun = false;
    [SerializeField]
    public bool isGrenades = false;
    [SerializeField]
    public int weaponID = 0;
    [SerializeField]
    public int grenades = 0;
    [SerializeField]
    public int scorePoints = 0;
    [SerializeField]
    public int headShots = 0;
    [SerializeField]
    public string name = string.Empty;
    /// <summary>
    /// Starts locked; unlockLevel clears it on the level after the one just completed.
    /// </summary>
    [SerializeField]
    public bool locked = true;
    [SerializeField]
    [TextArea(3, 5)]
    public string description = string.Empty;
    [SerializeField]
    public int levelReward = 45;
    [SerializeField]
    public Vector2 levelBonus = new Vector2(20, 100);
}
