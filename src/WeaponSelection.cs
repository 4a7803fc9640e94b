/*
 * Connects the inventory asset, the weapon buttons and the player's weapon holder. Start gathers
 * the WeaponItem children of _parentTotalUIWeapon, builds the owned-ID list from PlayerPrefs and
 * equips CurrentWeapon. SwitchWeapon then cycles through or jumps to a weapon and stores the
 * choice in player data. A click on a locked button opens the purchase panel, whose watch button
 * plays a rewarded ad and equips the weapon when the ad completes. Opening the inventory pauses
 * time, and FixedUpdate mirrors the aim flag onto the cross-platform "Aim" button.
 */
using UnityEngine;
using AdsManagerManual;
using DialogueManagerManual;
using System.Collections.Generic;
using UnityEngine.UI;
using FPSWeapons;

public class WeaponSelection : MonoBehaviour
{
    public bool Test;
    public WeaponInventory _FPSWeapons;
    public weaponselector _inventory_player;
    /// <summary>
    /// Owned weapon IDs in inventory array order; the no-argument SwitchWeapon cycles through them.
    /// </summary>
    public List<int> unlockedWeapons = new List<int>();
    /// <summary>
    /// A weapon ID that is also used as an index into the inventory array.
    /// </summary>
    public int CurrentWeapon = 0;
    public List<WeaponItem> TotalWeapons = new List<WeaponItem>();
    public Transform _parentTotalUIWeapon;
    public Toggle OpenInventoryToggle;
    public Toggle AimingToggler;
    public CanvasGroup inventoryObj;
    public GameObject tempPurchase;
    public Button watchVideoBtn;
    public Text itemDetails;

    bool isAim = false;
     
	void Start ()
    {
        print("Weapon: " + _FPSWeapons.getWeaponName(0) + " ID: " + _FPSWeapons.getWeapon(0).weaponID);
        TotalWeapons.Clear();
        for (int i = 0; i < _parentTotalUIWeapon.GetChildCount(); i++)
        {
            if (_parentTotalUIWeapon.GetChild(i).GetComponent<WeaponItem>())
            {
                TotalWeapons.Add(_parentTotalUIWeapon.GetChild(i).GetComponent<WeaponItem>());
                _parentTotalUIWeapon.GetChild(i).GetComponent<WeaponItem>()._weaponSelection = this;
                _parentTotalUIWeapon.GetChild(i).GetComponent<WeaponItem>().UpdateInfoItem();
            }
        }

        unlockedWeapons.Clear();
        for (int i = 0; i < _FPSWeapons._weapons.Length; i++)
        {
            if (_FPSWeapons.isPurchased(_FPSWeapons._weapons[i].weaponID))
            {
                unlockedWeapons.Add(_FPSWeapons._weapons[i].weaponID);
            }
            else
            {
                
                // Locked weapons are passed to the holder with their bullet count and serialized
                // flag; owned ones are not.
                _inventory_player.setWeaponBullet(_FPSWeapons._weapons[i].weaponID, _FPSWeapons._weapons[i].TotalBullets, _FPSWeapons._weapons[i].isPucrhased);
            }
        }


        // Buttons not matched here keep the locked colour and purchase click set in Awake.
        for (int i = 0; i < TotalWeapons.Count; i++)
        {
            for (int j = 0; j < unlockedWeapons.Count; j++)
            {
                if (TotalWeapons[i].weaponID == unlockedWeapons[j])
                {
                    TotalWeapons[i].setStatusOfWeapon(true);
                }
            }
        }

        SwitchWeapon(CurrentWeapon);
    }

    public void setGrenade(int grd)
    {
        _inventory_player.grenade = grd;
    }

    /// <summary>
    /// Steps to the next owned weapon's ID, wrapping: owning 0 and 4, the sequence is 0, 4, 0.
    /// </summary>
    public void SwitchWeapon()
    {
        // If CurrentWeapon is not in the list, IndexOf gives -1 and the first owned ID is chosen;
        // an empty list throws on the modulo.
        CurrentWeapon = unlockedWeapons[(unlockedWeapons.IndexOf(CurrentWeapon) + 1) % unlockedWeapons.Count];

        SwitchWeapon(CurrentWeapon);
        ZombieGame.GameController.Instance._playerData.setSelectedWeapon(CurrentWeapon);
    }

    public void SwitchWeapon(int weaponID)
    {
        // Ownership is not checked, which lets the rewarded-ad callback equip a weapon directly.
        CurrentWeapon = weaponID;
        _inventory_player.SwitchWeapon(CurrentWeapon, _FPSWeapons.getWeaponName(CurrentWeapon), _FPSWeapons.getWeapon(CurrentWeapon).icon);
        ZombieGame.GameController.Instance._playerData.setSelectedWeapon(weaponID);
    }

    public void tempPurchasing(bool purchasing, int weaponId = 0)
    {
        tempPurchase.SetActive(purchasing);
        if (purchasing)
        {
            // Rebinding on each open makes the watch button act only on the latest weaponId.
            watchVideoBtn.onClick.RemoveAllListeners();
            watchVideoBtn.onClick.AddListener(delegate {
                WatchVideoForWeapon(weaponId);
            });

            itemDetails.text = "Do you want to purchase " + _FPSWeapons.getWeaponName(weaponId) + "?";
        }
    }

    void WatchVideoForWeapon(int wId)
    {
        print("Weapon ID: " + wId + " is going to purchase");
        if (AdsManager.Instance && AdsManager.Instance.isRewardedVideoReady())
        {
            // Subscribed just before the ad shows and removed first thing in CallBackVideo, so one
            // ad gives one call; if no ad is ready nothing happens and the panel stays open.
            AdsManager.rewardedVideoCallBack += CallBackVideo;
            AdsManager.Instance.ShowRewardedVideo(AdsManagerManual.RewardType.WeaponPurcahse, wId);
        }
    }

    void CallBackVideo(RewardType typeOfReward, RewardedVideoResult result, int value)
    {
        AdsManager.rewardedVideoCallBack -= CallBackVideo;
        if (result == RewardedVideoResult.Completed)
        {
            // value is the weapon ID that was passed to ShowRewardedVideo.
            SwitchWeapon(value);
            tempPurchasing(false, 0);

        }
        else
        if (result == RewardedVideoResult.Failed)
        {
            DialogueManager.Instance.ShowDialogueBox("Sorry", "Ads loading failed, Please try again later...", "OK", "Accept");
        }
        else
        if (result == RewardedVideoResult.Skipped)
        {
            DialogueManager.Instance.ShowDialogueBox("Sorry", "Ads loading skipped, Please try again later...", "OK", "Accept");
        }
    }

    public void ActivateInventory(bool isActive)
    {
        inventoryObj.blocksRaycasts = isActive;
        inventoryObj.interactable = isActive;

        if (isActive)
        {
            inventoryObj.alpha = 1;
            // While timeScale is 0 FixedUpdate does not run, so the Aim button state is not
            // refreshed until the inventory closes.
            Time.timeScale = 0;
        }
        else
        {
            inventoryObj.alpha = 0;
            Time.timeScale = 1;
        }
    }

    public void isAiming(bool isAimed)
    {
        isAim = isAimed;
    }

    public void enableAim(bool canAim)
    {
        // Setting isOn also raises the toggle's onValueChanged when the value changes.
        AimingToggler.isOn = canAim;
        isAim = canAim;
    }

    void FixedUpdate()
    {
        // Each physics step presses or releases the virtual Aim button to match isAim.
        if (isAim)
        {
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonDown("Aim");
        }
        else
        {
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonUp("Aim");
        }
    }
}
