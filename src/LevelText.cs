/*
 * Chooses one of three fonts by screen height and scales the text offset from a 480 by 800 layout
 * once at start, without updating the text afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelText : MonoBehaviour
{
  public Font font1;
  public Font font2;
  public Font font3;

  public virtual void Start ()
    {
     // Heights below 800 get font2, heights from 800 to 1023 get font1, and heights of 1024 and up
     // get font3.
     if (Screen.height >= 800 && Screen.height < 1024)
  		{
			guiText.font = font1;
		}
	else if (Screen.height < 800)
		{
			guiText.font = font2;
		}
  	else if (Screen.height>=1024)
  		{
  			guiText.font = font3;
  		}
  		
  	//X Position
  	var offset = guiText.pixelOffset;
  	offset.x = Screen.width / (480/guiText.pixelOffset.x);
  	guiText.pixelOffset = offset;
  	
  	//Y Position
  	offset = guiText.pixelOffset;
  	offset.y = Screen.height / (800/guiText.pixelOffset.y);
  	guiText.pixelOffset = offset;  
    }
  public virtual void Update ()
    {
    }
  public virtual void Main ()
    {
    }
}
