/*
 * Stretches this GUITexture over the whole screen, centred on its origin.
 */
using UnityEngine;
							
public class BGImage : MonoBehaviour
{
	void  Start (){
		// Rect is a struct, so each change is copied back.
		Rect inset = guiTexture.pixelInset;
		inset.x = Screen.width / -2;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = Screen.height / -2;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.width = Screen.width;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.height = Screen.height;
		guiTexture.pixelInset = inset;
	}
	void  Update (){
	}
}
