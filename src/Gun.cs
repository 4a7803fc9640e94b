using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// One weapon under the player. While its object is active, holding "Fire" shoots a ray along
/// where the player faces, one bullet from weaponselector.currentammo per shot; an empty clip
/// reloads from the reserve that weaponselector keeps for this weapon. Holding "Aim" shows the sight.
/// </summary>
public class Gun : MonoBehaviour, IWeapon
{
    public int weaponID;
    public float damage = 25;
    /// <summary>
    /// Seconds between shots.
    /// </summary>
    public float fireRate = 0.2f;
    public int clipSize = 10;
    /// <summary>
    /// The reserve: bullets left outside the clip, taken from weaponselector at each shot.
    /// </summary>
    public int totalBullets;

    float fireTimer;
    weaponselector inventory;
    playercontroller player;

    void Start()
    {
        inventory = GetComponentInParent<weaponselector>();
        player = GetComponentInParent<playercontroller>();
    }

    void OnEnable()
    {
        // A weapon that is drawn is ready to fire at once.
        fireTimer = fireRate;
    }

    public int getWeaponID()
    {
        return weaponID;
    }

    public void setWeaponBulets(int bullets)
    {
        totalBullets = bullets;
    }

    /// <summary>
    /// Receives the new reserve that weaponselector.PickAmmo broadcasts.
    /// </summary>
    public void pickAmmo(int total)
    {
        totalBullets = total;
    }

    void Update()
    {
        if (CrossPlatformInputManager.GetButton("Aim"))
        {
            inventory.showAIM(true);
        }
        else
        {
            inventory.showAIM(false);
        }

        // The remainder is kept after each shot, so the rate holds on average.
        if (fireTimer < fireRate)
        {
            fireTimer += Time.deltaTime;
        }

        if (CrossPlatformInputManager.GetButton("Fire") && fireTimer >= fireRate)
        {
            fireTimer -= fireRate;
            Fire();
        }
    }

    void Fire()
    {
        totalBullets = inventory.WeaponsAmmo[weaponID];
        if (inventory.currentammo > 0)
        {
            inventory.currentammo--;

            Vector3 direction = player.transform.forward;
            RaycastHit hit;
            if (Physics.Raycast(transform.position, direction, out hit))
            {
                Damage target = hit.collider.GetComponent<Damage>();
                if (target != null)
                {
                    target.ApplyDamage(damage, direction);
                }
            }
        }

        if (inventory.currentammo <= 0)
        {
            Reload();
        }

        inventory.UpdateCurrentWeaponAmmo(totalBullets);
    }

    /// <summary>
    /// Fills the clip up to clipSize from the reserve, as far as the reserve goes.
    /// </summary>
    void Reload()
    {
        int needed = clipSize - inventory.currentammo;
        if (needed > totalBullets)
        {
            needed = totalBullets;
        }
        inventory.currentammo += needed;
        totalBullets -= needed;
    }
}
