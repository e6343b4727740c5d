/*
 * Runs the pause overlay while enabled: each frame it pauses background music and mutes the sound
 * object, and its two GUI buttons either return to the main menu or resume play. Resuming restores
 * music, volume, time scale and the pause flag, then disables this component so PauseButton can
 * enable it again.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu1 : MonoBehaviour {
	
	public GUIStyle bgImage;
	public GUIStyle endGame;
	public GUIStyle resumeGame;
	public GameObject music;
	public GameObject sound;
	
	public void Start () {
		// Start waits for the first frame the component is enabled, so these lookups run when the
		// menu first opens.
		music = GameObject.FindGameObjectWithTag("BgMusic");
		sound = GameObject.FindGameObjectWithTag("SoundManager");
	}
	
	public void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
        {
			Time.timeScale = 1;
			BlockInstantiation.pauseGame = false; 
			Application.LoadLevel("MainMenu");
		}
		// Checked every frame, so music started again elsewhere is paused while the menu stays
		// open.
		if(music.audio.isPlaying)
		{
			Debug.Log(" "+sound.audio.volume);
			music.audio.Pause();
		    sound.audio.volume = 0;
		}
	}
	
	public void OnGUI()
    {
		// The area spans the full width and the middle half of the height.
		GUILayout.BeginArea (new Rect(0,Screen.height/4,Screen.width,Screen.height/2), bgImage);
		GUILayout.FlexibleSpace();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("", endGame, GUILayout.Width(Screen.width*0.2729f), GUILayout.Height(Screen.height*0.1225f)))
		{
			Time.timeScale = 1;
			BlockInstantiation.pauseGame = false; 
			UserPrefs.isRevive=false;
			Application.LoadLevel("MainMenu");		
		} 
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("", resumeGame, GUILayout.Width(Screen.width*0.2708f), GUILayout.Height(Screen.height*0.1225f))) 
		{
			music.audio.Play();
			BlockInstantiation.pauseGame = false; 
			sound.audio.volume = 1;
			Time.timeScale = 1;
			// Disabling stops both Update and OnGUI, which hides the menu.
			enabled = false;
		} 
		GUILayout.FlexibleSpace();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
}
