/*
 * Draws a full-screen game-over screen with Unity's immediate-mode GUILayout on each OnGUI call. A
 * styled background area holds a centred title, a column of eight identical line labels and two
 * image-only buttons. Flexible space above and below shares the spare height, which centres the
 * block vertically. Every size is a fraction of the current Screen size, so the layout scales with
 * resolution. Escape quits from Update, and the menu button loads the scene named MainMenu.
 */
using UnityEngine;

[System.Serializable]
public class ResultMenuGUI : MonoBehaviour {

	public GUIStyle bgImage;
	public GUIStyle gameOver;
	public GUIStyle menuBtn;
	public GUIStyle leaderboardBtn;
	public GUIStyle lineBtn;
	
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

		// This FlexibleSpace and the one before EndArea split the leftover height equally, which
		// centres the content vertically.
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		// Screen.width/1.23f is about 81% of the width, so 813 pixels on a 1000-pixel-wide screen.
		GUILayout.Label("", gameOver, GUILayout.Width(Screen.width/1.23f), GUILayout.Height(Screen.height/5.2f));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		// Each of the eight rows is 80% of the width. Screen.height/30 is integer division, so a
		// 1000-pixel height gives 33 rather than 33.3.
		GUILayout.Label("", lineBtn, GUILayout.Width(Screen.width/1.25f), GUILayout.Height(Screen.height/30));
		GUILayout.Label("", lineBtn, GUILayout.Width(Screen.width/1.25f), GUILayout.Height(Screen.height/30));
		GUILayout.Label("", lineBtn, GUILayout.Width(Screen.width/1.25f), GUILayout.Height(Screen.height/30));
		GUILayout.Label("", lineBtn, GUILayout.Width(Screen.width/1.25f), GUILayout.Height(Screen.height/30));
		GUILayout.Label("", lineBtn, GUILayout.Width(Screen.width/1.25f), GUILayout.Height(Screen.height/30));
		GUILayout.Label("", lineBtn, GUILayout.Width(Screen.width/1.25f), GUILayout.Height(Screen.height/30));
		GUILayout.Label("", lineBtn, GUILayout.Width(Screen.width/1.25f), GUILayout.Height(Screen.height/30));
		GUILayout.Label("", lineBtn, GUILayout.Width(Screen.width/1.25f), GUILayout.Height(Screen.height/30));
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("", menuBtn, GUILayout.Width(Screen.width/1.53f), GUILayout.Height(Screen.height/5.75f)))
		{
			// LoadLevel needs a scene with exactly this name in the build settings.
			Application.LoadLevel("MainMenu");
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("", leaderboardBtn, GUILayout.Width(Screen.width/1.53f), GUILayout.Height(Screen.height/5.93f)))
		{
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		
		// This EndArea closes the background area opened at the top of OnGUI.
		GUILayout.EndArea();

	}
	
	public virtual void Main () {

	}
}
