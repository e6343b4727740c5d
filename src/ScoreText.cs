/*
 * Applies the same height-based font choice and 480×800 offset scaling as Score, once at start,
 * but never changes the text.
 */
using UnityEngine;

[System.Serializable]
public class ScoreText : MonoBehaviour 
{
	public Font font1;
	public Font font2;
	public Font font3;
	public void Start () 
	{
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
		// An offset of 40 on an 800-pixel-high screen gives 800/(800/40) = 40.
		Vector2 offset = guiText.pixelOffset;
		offset.x = Screen.width/(480/offset.x);
		offset.y = Screen.height/(800/offset.y);
		guiText.pixelOffset = offset;
	}
	
	public void Update () 
	{
	
	}
}
