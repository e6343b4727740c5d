/*
 * Runs as a coroutine that turns the object a quarter turn about the world Y axis over several
 * frames. It keeps a shared quarter-turn count in the range 0 to 3. The direction is read from the
 * static BlockInstantiation.rotateRight.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GameRotation : MonoBehaviour
{
	public Quaternion oldRotation;
	public Quaternion newRotation;
    int angle;
    public virtual void Start()
    {
    }
    public virtual IEnumerator   Rotation ()
	{
        // Blocks other actions while the grid turns. The last line turns this back on even when no
        // turn happens.
        BlockInstantiation.rotateBottom = false;
		// eulerAngles.y lies in 0 to 360, so truncating y/90 gives a quadrant index: 270 gives 3
		// and 89.9 gives 0.
		angle = (int) Mathf.Abs(transform.eulerAngles.y/90);
        if (angle == 0 || angle == 1 || angle == 2 || angle == 3)
        {
            //Rotation Count
            if (BlockInstantiation.rotateRight)
            {
                BlockInstantiation.rotationCount++;
                // Wraps the count, so right from 3 gives 0 and left from 0 gives 3.
                if (BlockInstantiation.rotationCount > 3)
                {
                    BlockInstantiation.rotationCount = 0;
                }
            }
            else
            {
                BlockInstantiation.rotationCount--;
                if (BlockInstantiation.rotationCount < 0)
                {
                    BlockInstantiation.rotationCount = 3;
                }
            }
            oldRotation = transform.rotation;
            if (BlockInstantiation.rotateRight)
            {
                // Rotating first only captures the target, and the loop below animates from
                // oldRotation to it.
                transform.Rotate(0, 90, 0, Space.World);
            }
            else
            {
                transform.Rotate(0, -90, 0, Space.World);
            }
            newRotation = transform.rotation;


            float t = 0;
            while (t <= 1)
            {
                transform.rotation = Quaternion.Slerp(oldRotation, newRotation, t);
                yield return null;
                // At 6 per second the turn takes about a sixth of a second. t overshoots 1, so the
                // line after the loop snaps to the exact target.
                t += Time.deltaTime * 6;
            }
            transform.rotation = newRotation;
            oldRotation = newRotation;

            ((SoundManager) BlockInstantiation.soundManagerObject.GetComponent(typeof(SoundManager))).gridRotationSound();
            // Right becomes the default direction again for the next call.
            BlockInstantiation.rotateRight = true;
        }
        BlockInstantiation.rotateBottom = true;
	}


    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
