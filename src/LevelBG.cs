using System;
using UnityEngine;

[Serializable]
public class LevelBG : MonoBehaviour
{
//Set Background Level Image according to resolution
  public virtual void Start ()
    {
     
  	//X Position
  	var xPos = Screen.width / (480/guiTexture.pixelInset.x);
  	var inset = guiTexture.pixelInset;
  	inset.x = xPos;
  	guiTexture.pixelInset = inset;
  	
  	//Y Position
  	var yPos = Screen.height / (800/guiTexture.pixelInset.y);
  	inset = guiTexture.pixelInset;
  	inset.y = yPos;
  	guiTexture.pixelInset = inset;
  	
  	//Width Scale
  	var width = Screen.width / (480/guiTexture.pixelInset.width);
  	inset = guiTexture.pixelInset;
  	inset.width = width;
  	guiTexture.pixelInset = inset;
  	
  	//Height Scale
  	var height = Screen.height / (800/guiTexture.pixelInset.height);
  	inset = guiTexture.pixelInset;
  	inset.height = height;
  	guiTexture.pixelInset = inset;
  	
    }
  public virtual void Update ()
    {
    }
  public virtual void Main ()
    {
    }
}
