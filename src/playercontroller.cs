using UnityEngine;

/// <summary>
/// The player. Enemies take health off through Damage; the level fails once, when health
/// reaches 0.
/// </summary>
public class playercontroller : MonoBehaviour
{
    public float health = 100;

    /// <summary>
    /// Set when health reaches 0, so later hits do not fail the level again.
    /// </summary>
    bool isDead;

    public void Damage(float damage)
    {
        if (isDead)
        {
            return;
        }

        health -= damage;
        if (health <= 0)
        {
            health = 0;
            isDead = true;
            ZombieGame.GameController.Instance.LevelFailed();
        }
    }
}
