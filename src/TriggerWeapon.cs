/*
 * Weapon pickup: Start finds the player's weaponselector, and touching the trigger unlocks one
 * weapon slot, plays the switch sound and destroys the pickup.
 */
using UnityEngine;

public class TriggerWeapon : MonoBehaviour
{
    public int weaponNumber; //wich weapon to unlock the preFab order  (should set on Unity editor)

    weaponselector inventory;

    public GameObject player;

    void Start()
    {
        if (player == null)
        {
            player = GameObject.Find("playerController");
        }

        inventory = player.GetComponent<weaponselector>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {            
            // Only ownership is set here. The weapon is not selected or given ammo.
            inventory.HaveWeapons[weaponNumber] = true;
			inventory.playSwithSound ();
            Destroy(this.gameObject);
        }
    }
}
