/*
 * Scales the texture's position and size once at start from a 480 by 800 layout to the current
 * screen.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelBG : MonoBehaviour
{
//Set Background Level Image according to resolution
  public virtual void Start ()
    {
     
  	//X Position
  	var inset = guiTexture.pixelInset;
  	inset.x = Screen.width / (480/guiTexture.pixelInset.x);
  	guiTexture.pixelInset = inset;
  	
  	//Y Position
  	inset = guiTexture.pixelInset;
  	inset.y = Screen.height / (800/guiTexture.pixelInset.y);
  	guiTexture.pixelInset = inset;
  	
  	//Width Scale
  	inset = guiTexture.pixelInset;
  	// Each step reads the already updated inset, so only the field being changed matters. A width
  	// of 240 on a screen 720 wide becomes 360.
  	inset.width = Screen.width / (480/guiTexture.pixelInset.width);
  	guiTexture.pixelInset = inset;
  	
  	//Height Scale
  	inset = guiTexture.pixelInset;
  	inset.height = Screen.height / (800/guiTexture.pixelInset.height);
  	guiTexture.pixelInset = inset;
  	
    }
  public virtual void Update ()
    {
    }
  public virtual void Main ()
    {
    }
}
