/*
 * Rescales this object's GUITexture pixel inset once, in Start, from a 480 by 800 layout to the
 * current screen: x and width by Screen.width, y and height by Screen.height.
 */
using UnityEngine;


[System.Serializable]
public class NewBlock : MonoBehaviour
{
	public virtual void  Start()
	{
		Rect tempXpos = guiTexture.pixelInset;
		// pixelInset is a struct copy, so each edit is written back. Example: x 120 on a 720-wide
		// screen gives 720 / (480 / 120) = 180.
		tempXpos.x = Screen.width / (480 / guiTexture.pixelInset.x);
		guiTexture.pixelInset = tempXpos;

		Rect tempYpos = guiTexture.pixelInset;
		tempYpos.y = Screen.height / (800 / guiTexture.pixelInset.y);
		guiTexture.pixelInset = tempYpos;

		Rect tempW = guiTexture.pixelInset;
		tempW.width = Screen.width / (480 / guiTexture.pixelInset.width);
		guiTexture.pixelInset = tempW;

		Rect tempH = guiTexture.pixelInset;
		tempH.height = Screen.height / (800 / guiTexture.pixelInset.height);
		guiTexture.pixelInset = tempH;
		
	}
	public virtual void  Update()
	{
		
	}
}
