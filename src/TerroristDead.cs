/*
 * Plays one random death clip on start, then destroys its own GameObject after deadTime seconds, 3
 * by default.
 */
using UnityEngine;
using System;

public class TerroristDead : MonoBehaviour
{
    private AudioSource Audios;
    public AudioClip[] DeadSounds;
    public float deadTime = 3f;
    void Start()
    {
        Audios = GetComponent<AudioSource>();
        Audios.PlayOneShot(DeadSounds[UnityEngine.Random.Range(0, DeadSounds.Length)]);
        Destroy(gameObject, deadTime);
    }
}
