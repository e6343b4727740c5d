/*
 * Once at start, scales the attached GUITexture's pixel inset from a 480 by 800 layout to the
 * current screen, using the same arithmetic as TimerRoll.Start.
 */
using System;
using UnityEngine;

[Serializable]
public class j : MonoBehaviour
{
    public virtual void Start()
    {
        Rect inset = guiTexture.pixelInset;
        inset.x = Screen.width / (480 / inset.x);
        guiTexture.pixelInset = inset;
        inset.y = Screen.height / (800 / inset.y);
        guiTexture.pixelInset = inset;
        // For example, a width of 240 on a 1080 px wide screen gives 480 / 240 = 2 and 1080 / 2 =
        // 540.
        inset.width = Screen.width / (480 / inset.width);
        guiTexture.pixelInset = inset;
        inset.height = Screen.height / (800 / inset.height);
        guiTexture.pixelInset = inset;
    }

    public virtual void Update()
    {
    }
}
