using UnityEngine;

/// <summary>
/// Hit box on one body part of an enemy. It passes hits and alerts to the enemy above it, a
/// Zombie or a TerroristAI.
/// </summary>
public class Damage : MonoBehaviour
{
    /// <summary>
    /// The part this hit box covers, "Head" or "Body". Any part other than "Body" counts as a
    /// head shot.
    /// </summary>
    public string bodyPart = "Body";

    public void ApplyDamage(float dmg, Vector3 dir)
    {
        Zombie zombie = GetComponentInParent<Zombie>();
        if (zombie != null)
        {
            zombie.OnHit(dmg, dir, bodyPart);
            return;
        }

        TerroristAI terrorist = GetComponentInParent<TerroristAI>();
        if (terrorist != null)
        {
            terrorist.ApplyDamage(dmg, dir, bodyPart);
        }
    }

    public void setAlerted()
    {
        MadZombie zombie = GetComponentInParent<MadZombie>();
        if (zombie != null)
        {
            zombie.getAlerted();
            return;
        }

        TerroristAI terrorist = GetComponentInParent<TerroristAI>();
        if (terrorist != null)
        {
            terrorist.setAlert();
        }
    }
}
