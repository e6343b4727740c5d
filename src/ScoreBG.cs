/*
 * Scales the texture's position and size once, from a 480×800 layout to the current screen.
 */
using UnityEngine;

[System.Serializable]
public class ScoreBG : MonoBehaviour 
{
	public void Start () 
	{
		Rect inset = guiTexture.pixelInset;
		// A zero component gives 480/0 = infinity, so it stays 0.
		inset.x = Screen.width/(480/inset.x);
		inset.y = Screen.height/(800/inset.y);
		inset.width = Screen.width/(480/inset.width);
		inset.height = Screen.height/(800/inset.height);
		guiTexture.pixelInset = inset;
	}
	
	public void Update () {
	
	}
}
