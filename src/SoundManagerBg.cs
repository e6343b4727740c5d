/*
 * Starts the attached AudioSource only if music is on, then on every frame mutes or unmutes it to
 * follow UserPrefs.isMusic.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundManagerBg : MonoBehaviour
{
    public virtual void Start()
    {
        if (UserPrefs.isMusic == MusicStatus.on) audio.Play();
    }

    public virtual void Update()
    {
        if (UserPrefs.isMusic == MusicStatus.on) audio.mute = false;
        else if (UserPrefs.isMusic == MusicStatus.off) audio.mute = true;
    }
}
