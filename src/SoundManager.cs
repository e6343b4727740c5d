/*
 * Holds one clip for each game event and plays it as a one-shot on the AudioSource attached to the
 * same GameObject, but only while UserPrefs.isSound is on. PlayOneShot does not stop a clip that
 * is already playing, so sounds from quick repeated events can overlap. PauseSound and PlaySound
 * work on the source's own assigned clip and ignore the sound setting. The legacy audio shortcut
 * needs an AudioSource on this object.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundManager : MonoBehaviour
{
    public AudioClip blockRotationClip;

    public AudioClip blockMovementClip;

    public AudioClip gridRotationClip;

    public AudioClip timerClip;

    public AudioClip rowDestructionClip;

    public AudioClip blockHitClip;

    public AudioClip dropButtonClip;

    public AudioClip resetMainBlockClip;

    public AudioClip levelUpClip;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void gridRotationSound()
    {
        // The flag is checked on every call, so a change made in SettingsMenu applies to the very
        // next sound.
        if (UserPrefs.isSound == SoundsStatus.on) audio.PlayOneShot(gridRotationClip);
    }

    public virtual void resetMainBlockSound()
    {
        if (UserPrefs.isSound == SoundsStatus.on) audio.PlayOneShot(resetMainBlockClip);
    }

    public virtual void blockRotationSound()
    {
        if (UserPrefs.isSound == SoundsStatus.on) audio.PlayOneShot(blockRotationClip);
    }

    public virtual void blockMovementSound()
    {
        if (UserPrefs.isSound == SoundsStatus.on) audio.PlayOneShot(blockMovementClip);
    }

    public virtual void timerSound()
    {
        if (UserPrefs.isSound == SoundsStatus.on) audio.PlayOneShot(timerClip);
    }

    public virtual void rowDestructionSound()
    {
        if (UserPrefs.isSound == SoundsStatus.on) audio.PlayOneShot(rowDestructionClip);
    }

    public virtual void blockHitSound()
    {
        if (UserPrefs.isSound == SoundsStatus.on) audio.PlayOneShot(blockHitClip);
    }

    public virtual void dropButtonSound()
    {
        if (UserPrefs.isSound == SoundsStatus.on) audio.PlayOneShot(dropButtonClip);
    }

    public virtual void levelUpSound()
    {
        if (UserPrefs.isSound == SoundsStatus.on) audio.PlayOneShot(levelUpClip);
    }

    public virtual void PauseSound()
    {
        // Unlike the event methods, this does not check the sound setting.
        audio.Pause();
    }

    public virtual void PlaySound()
    {
        audio.Play();
    }
}
