/*
 * Applies a random amount of damage, between damageToPlayer.x and damageToPlayer.y, to the
 * assigned player controller when giveDamage is called.
 */
using UnityEngine;

public class DamagePlayer : MonoBehaviour
{

    public playercontroller targetObj;
    public Vector2 damageToPlayer;



    public void giveDamage()
    {
        if (targetObj != null && targetObj.GetComponent<playercontroller>())
        {
            // The float Random.Range includes both bounds.
            targetObj.GetComponent<playercontroller>().Damage(Random.Range(damageToPlayer.x, damageToPlayer.y));
        }
    }


}
