using UnityEngine;

/// <summary>
/// Empty Zombie subtype.
/// </summary>
public class AggressiveZombie : Zombie
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
