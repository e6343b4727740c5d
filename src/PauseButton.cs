/*
 * Scales the pause button's texture to the screen, then on a click in its bottom-left area freezes
 * game time, sets BlockInstantiation.pauseGame and enables the PauseMenu1 on this same object.
 */
using UnityEngine;

[System.Serializable]
public class PauseButton : MonoBehaviour {

	public Vector2 position;
	public PauseMenu1 script;

	public void Start () {
		script = GetComponent<PauseMenu1>();
		Rect inset = guiTexture.pixelInset;
		// Scales from a 480-wide layout: inset.x 40 on a 960-pixel screen gives 480/40 = 12, then
		// 960/12 = 80.
		inset.x = Screen.width/(480/inset.x);
		inset.y = 0;
		inset.width = Screen.width/(480/inset.width);
		inset.height = Screen.height/(800/inset.height);
		guiTexture.pixelInset = inset;
	}

	public void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			position = Input.mousePosition;
			// Mouse y counts up from the bottom edge.
			if (position.x >= 0 && position.x <= Screen.width*0.1656f && position.y >= (Screen.height*0.0145f) && position.y <= ( Screen.height* 0.1104f)) 
			{
				Time.timeScale = 0;
				BlockInstantiation.pauseGame = true;
				script.enabled = true;
			}    
        }
	}
}
