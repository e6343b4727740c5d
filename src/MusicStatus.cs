/*
 * Two-value music switch that SettingsMenu flips and SoundManagerBg reads.
 */
using System;
using UnityEngine;

[Serializable]
public enum MusicStatus
{
    on,
    off,
}
