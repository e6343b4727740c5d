/*
 * Two-value vibration switch that SettingsMenu flips and UserPrefs.isVibrate stores.
 */
using System;
using UnityEngine;

[Serializable]
public enum VibrationStatus
{
    on,
    off,
}
