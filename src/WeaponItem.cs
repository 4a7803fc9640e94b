/*
 * Drives one weapon button in the inventory grid: it starts locked, colours itself by ownership
 * and sends a click either to equipping the weapon or to opening the purchase prompt.
 * WeaponSelection.Start sets _weaponSelection, refreshes the label and calls
 * setStatusOfWeapon(true) for owned weapons, so those calls must come after Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponItem : MonoBehaviour
{
    public int weaponID;
    public string weaponName = string.Empty;
    public bool showBullets = true;
    public WeaponSelection _weaponSelection;
    public bool isUnlocked;
    public Color32 LockedColor;
    public Color32 UnlockedColor;
    public Color32 Selectedcolor;
    public Button _selector;
    public Text _selectorTxt;

	// Use this for initialization
	void Awake ()
    {
        _selector = GetComponent<Button>();
        _selectorTxt = _selector.GetComponentInChildren<Text>();
        GetComponent<Image>().color = LockedColor;
        // Clearing before adding keeps one runtime click handler per button; setStatusOfWeapon
        // swaps it the same way.
        _selector.onClick.RemoveAllListeners();
        _selector.onClick.AddListener(delegate {

            PurchaseWeapon(weaponID, weaponName);
        });
	}
	
    public void UpdateInfoItem()
    {
        if (showBullets)
        {
            // Needs _weaponSelection assigned first; the bullet count comes from the inventory
            // entry at index weaponID.
            _selectorTxt.text = weaponName + " " + _weaponSelection._FPSWeapons.getWeapon(weaponID).TotalBullets.ToString();
        }
        else
        {
            _selectorTxt.text = weaponName;
        }
    }

    public void setStatusOfWeapon(bool isPurchased)
    {
        isUnlocked = isPurchased;
        
        if (isUnlocked)
        {
            GetComponent<Image>().color = UnlockedColor;
            _selector.onClick.RemoveAllListeners();
            _selector.onClick.AddListener(delegate {

                SelectWeapon(weaponID, weaponName);
            });
        }
        else
        {
            GetComponent<Image>().color = LockedColor;
            _selector.onClick.RemoveAllListeners();
            _selector.onClick.AddListener(delegate {

                PurchaseWeapon(weaponID, weaponName);
            });
        }
    }

    void SelectWeapon(int wID, string wName)
    {
        print("Select tWeapon Weapon: " + wName + " ID: " + wID);
        _weaponSelection.SwitchWeapon(wID);
        // Closing the inventory also sets Time.timeScale back to 1.
        _weaponSelection.ActivateInventory(false);
    }

    void PurchaseWeapon(int wID, string wName)
    {
        print("Purchase Weapon: " + wName + " ID: " + wID);
        // Only opens the confirmation panel; ownership is not changed here.
        _weaponSelection.tempPurchasing(true, weaponID);
    }
}
