/*
 * Draws a full-screen pause screen with Unity's immediate-mode GUILayout on each OnGUI pass. A
 * styled background area holds an inner area, and in that inner area three image-only buttons are
 * centred one per row. Escape, checked every frame in Update, quits the application, and so does
 * the last button.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour {

	public GUIStyle bgImage;
	
	
	public GUIStyle removeAdBtn;
	public GUIStyle resumeBtn;
	public GUIStyle quitBtn;
	
	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		//button back escape quit game
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
	
	public virtual void  OnGUI (){

		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height),bgImage);

		// Screen.height/2.5f puts the inner area's top at 40% of the height, so 480 on a
		// 1200-pixel screen. The area spans half the height, so it ends at 90%.
		GUILayout.BeginArea(new Rect(0,Screen.height/2.5f,Screen.width,Screen.height/2));
		
		GUILayout.BeginHorizontal();
		// FlexibleSpace on both sides of a button pushes it to the horizontal centre of its row.
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("", removeAdBtn, GUILayout.Width(Screen.width/3.7f), GUILayout.Height(Screen.height/15.1f)))
		{

		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("", resumeBtn, GUILayout.Width(Screen.width/1.5f), GUILayout.Height(Screen.height/7.62f)))
		{
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("", quitBtn, GUILayout.Width(Screen.width/1.5f), GUILayout.Height(Screen.height/7.62f)))
		{
			Application.Quit();
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		
		// The first EndArea closes the inner area and the second closes the background area.
		GUILayout.EndArea();
	
		GUILayout.EndArea();

	}
	
	public virtual void  Main (){
	}
}
