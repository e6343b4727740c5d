/*
 * Shrinks a GUITexture bar as a countdown over BlockInstantiation.seconds. Start scales the inset,
 * laid out for a 480 by 800 screen, to the real screen and records the full height. When seconds
 * is positive and check is set, Update works out the step for each tick and starts Timer every 0.1
 * s. Timer shrinks the bar until seconds or the height reaches zero, then restores the full height
 * and sets check again so the next countdown can restart.
 */
using System;
using UnityEngine;

[Serializable]
public class TimerRoll : MonoBehaviour
{
    public float height;

    public bool check;

    public float factor;

    public TimerRoll()
    {
        check = true;
    }

    public virtual void Start()
    {
        Rect inset = guiTexture.pixelInset;
        // Maps a position laid out for 480 px wide onto the screen; for example x = 48 on a 720 px
        // screen gives 480 / 48 = 10 and 720 / 10 = 72. If x is 0, the float division gives
        // infinity and the result stays 0.
        inset.x = Screen.width / (480 / inset.x);
        guiTexture.pixelInset = inset;
        inset.y = Screen.height / (800 / inset.y);
        guiTexture.pixelInset = inset;
        inset.width = Screen.width / (480 / inset.width);
        guiTexture.pixelInset = inset;
        inset.height = Screen.height / (800 / inset.height);
        guiTexture.pixelInset = inset;
        height = guiTexture.pixelInset.height;
        factor = height / BlockInstantiation.seconds;
    }

    public virtual void Timer()
    {
        if (BlockInstantiation.seconds > 0 && guiTexture.pixelInset.height > 0)
        {
            Rect inset = guiTexture.pixelInset;
            inset.height = guiTexture.pixelInset.height - factor;
            guiTexture.pixelInset = inset;
        }
        else
        {
            Rect inset = guiTexture.pixelInset;
            inset.height = height;
            guiTexture.pixelInset = inset;
            check = true;
            // Stops the repeat so that Update can start a fresh one once check is true again.
            CancelInvoke("Timer");
        }
    }

    public virtual void Update()
    {
        if (BlockInstantiation.seconds > 0 && check)
        {
            check = false;
            // Timer runs ten times per second, hence the extra division by 10; a 200 px bar with
            // 20 seconds loses 1 px per tick and empties in 20 s.
            factor = height / BlockInstantiation.seconds;
            factor /= 10;
            InvokeRepeating("Timer", 0.1f, 0.1f);
        }
    }
}
