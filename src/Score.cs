/*
 * Picks a font by screen height, scales the text offset from a 480×800 layout, and shows
 * BlockInstantiation.score every frame.
 */
using UnityEngine;

[System.Serializable]
public class Score : MonoBehaviour 
{
	public Font font1;
	public Font font2;
	public Font font3;
	public void Start () 
	{
		// Heights below 800 get font2, 800 to 1023 get font1, and 1024 and up get font3.
		if(Screen.height>= 800 && Screen.height<1024)
		{
			guiText.font = font1;
		}
		else if(Screen.height<800)
		{
			guiText.font = font2;
		}
		else if(Screen.height>= 1024)
		{
		    guiText.font = font3;
		}
		Vector2 offset = guiText.pixelOffset;
		offset.x = Screen.width/(480/offset.x);
		offset.y = Screen.height/(800/offset.y);
		guiText.pixelOffset = offset;
	}
	
	public void Update () 
	{
		guiText.text = "" + BlockInstantiation.score;
	}
}
