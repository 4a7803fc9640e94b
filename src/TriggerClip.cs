/*
 * Ammo pickup: when the player enters the trigger, the ammo is added to one weapon slot in the
 * player's weaponselector, the switch sound plays and the pickup is removed. Any collider with a
 * Damage component also takes 45 damage.
 */
using UnityEngine;

public class TriggerClip : MonoBehaviour
{
    public int weaponNumber; 
    public int ammo; 

    weaponselector inventory;

    public GameObject player;

    void Start()
    {
        if (player == null)
        {
            player = GameObject.Find("playerController");
        }

        // The player must carry a weaponselector.
        inventory = player.GetComponent<weaponselector>();  
       
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            inventory.PickAmmo(weaponNumber, ammo);
			inventory.playSwithSound ();
            Destroy(this.gameObject);
        }

        // Destroy waits until the end of the frame, so this check still runs after a player
        // pickup.
        if (other.gameObject.GetComponent<Damage>())
        {            
            other.gameObject.GetComponent<Damage>().ApplyDamage(45, Vector3.forward);
        }
    }
}
