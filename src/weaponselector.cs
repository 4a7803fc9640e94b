/*
 * Keeps the player's weapon inventory and its HUD. Weapons, HaveWeapons and WeaponsAmmo are
 * parallel arrays indexed by slot, and currentweapon marks the active slot. Awake hides every
 * weapon and sizes any empty array to Weapons. SwitchWeapon starts a coroutine that swaps the
 * visible weapon, then refreshes the HUD texts. Pickups call PickAmmo and playSwithSound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class weaponselector : MonoBehaviour
{
    public Text _gunNameTxt; 
    public Text _gunTotalBullets; 
    public Text _gunCurrentBulletTxt;
    public Text _grenadesTxt;
    public Image _gunIcon;

    public AudioClip switchsound;

    public GameObject AIM;
    public bool canswitch;

    int grnd;
    public float lastGrenade=0;
    public int currentweapon = 0;

    public Transform[] Weapons;
    public bool[] HaveWeapons;

    public int currentammo = 10;
    public int[] WeaponsAmmo;   // the ammo we keep for other weapon then the current selected weapon

    public float selectInterval = 2;
    float nextselect = 2;
    /// <summary>
    /// Slot swapped out by the next selectWeapon. It starts at 0, so the first switch retracts slot
    /// 0.
    /// </summary>
    int previousWeapon;

    playercontroller playercontrol ;
    public GameObject weaponInfoobj;

    /// <summary>
    /// Negative values are clamped and the HUD text is kept in sync. For example, setting -2 stores
    /// 0 and shows "0".
    /// </summary>
    public int grenade
    {
        get { return grnd; }
        set
        {
            if (value < 0)
                value = 0;
            grnd = value;
            if (_grenadesTxt != null)
            {
                _grenadesTxt.text = grnd.ToString();
            }
        }
    }

    // Use this for initialization
    void Awake()
    {
        playercontrol = GetComponent<playercontroller>();

        for (int i = 0; i < Weapons.Length; i++)
        {
            Weapons[i].gameObject.SetActive(false);
        }

        // An empty Inspector array gets one entry per weapon. A non-empty array is kept, so its
        // length must cover every slot index used.
        if (WeaponsAmmo.Length == 0)
        {
            WeaponsAmmo = new int[Weapons.Length];
            
        }

        if (HaveWeapons.Length == 0)
        {
            HaveWeapons = new bool[Weapons.Length];
        }


        grenade = 5;        // starting with 5 grenades


    }

    /// <summary>
    /// weaponID must match an IWeapon id and is also used directly as the array index. Leaving out
    /// isPurchased clears ownership of that slot.
    /// </summary>
    public void setWeaponBullet(int weaponID, int totalBullets, bool isPurchased = false)
    {
        for (int i = 0; i < Weapons.Length; i++)
        {
            if (Weapons[i].GetComponent<IWeapon>().getWeaponID() == weaponID)
            {
                Weapons[weaponID].gameObject.GetComponent<IWeapon>().setWeaponBulets(totalBullets);
                WeaponsAmmo[weaponID] = totalBullets;

                HaveWeapons[weaponID] = isPurchased;
            }
        }

    }

    public void SwitchWeapon(int weaponID, string weaponName, Sprite gunIcon)
    {
      currentweapon = weaponID;
      // The HUD updates below run at once, before the 0.5 second swap finishes.
      StartCoroutine(selectWeapon(currentweapon));

      if (weaponID == 0 || weaponID == 1 || weaponID == 4 || weaponID==5)
        {
            weaponInfoobj.SetActive(false);
        }
        else
        {
            weaponInfoobj.SetActive(true);
        }

        // currentammo is not changed here, so it shows its last stored value.
        _gunTotalBullets.text = WeaponsAmmo[weaponID].ToString();
        _gunCurrentBulletTxt.text = currentammo.ToString();

        /// update _gunNameTxt here
        _gunNameTxt.text = weaponName;

        _gunIcon.overrideSprite = gunIcon;

    }

    void Start()
    {

    }

	public void playSwithSound(){
		// Needs an AudioSource on this GameObject.
		GetComponent<AudioSource> ().PlayOneShot (switchsound, 1f);
	}

    /// <summary>
    /// Adds to the slot's reserve. For example, 30 plus 15 gives 45. Only the selected weapon hears
    /// "pickAmmo", and without DontRequireReceiver a missing receiver logs an error.
    /// </summary>
    public void PickAmmo(int weaponID, int amountAmmo)
    {
        WeaponsAmmo[weaponID] += amountAmmo;
        if (weaponID == currentweapon)
        {
            Weapons[weaponID].gameObject.BroadcastMessage("pickAmmo", WeaponsAmmo[weaponID]);
        }
        _grenadesTxt.text = grenade.ToString();

        _gunTotalBullets.text = WeaponsAmmo[currentweapon].ToString();
        _gunCurrentBulletTxt.text = currentammo.ToString();
    }

    /// <summary>
    /// Unlike UpdateCurrentWeaponAmmo, this adds to the reserve instead of overwriting it and
    /// leaves the HUD unchanged.
    /// </summary>
    public void InitCurrentWeaponAmmo(int amountAmmo)
    {
        WeaponsAmmo[currentweapon] += amountAmmo;
    }

    public void UpdateCurrentWeaponAmmo(int amountAmmo)
    {
        WeaponsAmmo[currentweapon] = amountAmmo;
        _gunTotalBullets.text = WeaponsAmmo[currentweapon].ToString();
        _gunCurrentBulletTxt.text = currentammo.ToString();
    }

    IEnumerator hidecurrentWeapon(int index)
    {
        Weapons[index].gameObject.BroadcastMessage("doRetract", SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(.15f);
        Weapons[index].gameObject.SetActive(false);

    }

    IEnumerator unhidecurrentWeapon(int index)
    {     

        yield return new WaitForSeconds(.15f);
        Weapons[index].gameObject.SetActive(true);
        Weapons[index].gameObject.BroadcastMessage("doNormal", SendMessageOptions.DontRequireReceiver);
      
    }


    /// <summary>
    /// previousWeapon is updated only after the wait, so two switches within 0.5 seconds both
    /// retract the same old slot. If index equals previousWeapon, that weapon is deactivated and
    /// then reactivated.
    /// </summary>
    IEnumerator selectWeapon(int index)
    {
        Weapons[previousWeapon].gameObject.BroadcastMessage("doRetract", SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(.5f);
        Weapons[previousWeapon].gameObject.SetActive(false);
        Weapons[index].gameObject.SetActive(true);
        Weapons[index].gameObject.BroadcastMessage("doNormal", SendMessageOptions.DontRequireReceiver);
        previousWeapon = index;
    }

    public void showAIM(bool show)
    {
        if (show)
        {
            AIM.SetActive(true);
        }
        else
        {
            AIM.SetActive(false);
        }

    }


}
