/*
 * A trigger sensor under a MadZombie: when a Player-tagged collider enters, it alerts the parent
 * zombie, then passes the alert to entering colliders with a Damage component.
 */
using UnityEngine;

public class PlayerFinder : MonoBehaviour
{
    public MadZombie parentObj;
    public bool isAlerted;
    void Start()
    {
        parentObj = gameObject.GetComponentInParent<MadZombie>();
    }

    void OnTriggerEnter(Collider other)
    {


        if (other.tag == "Player")
        {
            isAlerted = true;
            parentObj.getAlerted();
        }
        if (isAlerted)
        {
            if (other.gameObject.GetComponent<Damage>())
            {
                other.gameObject.GetComponent<Damage>().setAlerted();
            }
        }
    }
}
