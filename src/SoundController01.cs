/*
 * Plays a looping skid sound on the object's own AudioSource. Awake creates the source and gives
 * it the clip, and Skid is then called with whether to play and at what volume. The level
 * subclasses add nothing, except SoundController07, which also creates two engine sources.
 */
using System;
using UnityEngine;

// Sonido del derrape del coche, uno por nivel como los coches (SoundController01..09).
[Serializable]
public class SoundController01 : MonoBehaviour
{
    public AudioClip derrape;
    private AudioSource fuente;

    public virtual void Awake()
    {
        fuente = gameObject.AddComponent<AudioSource>();
        fuente.clip = derrape;
        fuente.loop = true;
    }

    /// <summary>
    /// Volume is set on every call. Play only starts a stopped source, so repeated calls keep the
    /// loop running instead of restarting it, and a false play stops it.
    /// </summary>
    public virtual void Skid(bool play, float volume)
    {
        fuente.volume = volume;
        if (play && !fuente.isPlaying)
        {
            fuente.Play();
        }
        if (!play)
        {
            fuente.Stop();
        }
    }
}

[Serializable]
public class SoundController02 : SoundController01 { }
[Serializable]
public class SoundController03 : SoundController01 { }
[Serializable]
public class SoundController04 : SoundController01 { }
[Serializable]
public class SoundController05 : SoundController01 { }
[Serializable]
public class SoundController06 : SoundController01 { }
[Serializable]
public class SoundController08 : SoundController01 { }
[Serializable]
public class SoundController09 : SoundController01 { }

// El nivel 7 tiene además el motor, parado al acabar la carrera.
[Serializable]
public class SoundController07 : SoundController01
{
    public AudioSource motorIdle;
    public AudioSource motorDrive;

    public override void Awake()
    {
        base.Awake();
        motorIdle = gameObject.AddComponent<AudioSource>();
        motorDrive = gameObject.AddComponent<AudioSource>();
    }
}
