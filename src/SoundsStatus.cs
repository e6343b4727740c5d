/*
 * Two-value sound-effect switch; SoundManager plays clips only while it is on.
 */
using System;
using UnityEngine;

[Serializable]
public enum SoundsStatus
{
    on,
    off,
}
