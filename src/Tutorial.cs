/*
 * Shows full-screen tutorial pages from bgImage. A tap anywhere moves to the next page, and a tap
 * on the fifth page (count 4) loads MainMenu, so bgImage needs at least five styles. Escape
 * returns to the main menu at any time.
 */
using System;
using UnityEngine;

[Serializable]
public class Tutorial : MonoBehaviour
{
    public GUIStyle[] bgImage;

    public GUIStyle nextButton;

    public GUIStyle previousButton;

    public GUIStyle mainMenu;

    public int count;

    public virtual void Start()
    {
        count = 0;
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel("MainMenu");
    }

    public virtual void OnGUI()
    {
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
        if (GUILayout.Button(string.Empty, bgImage[count], GUILayout.Width(Screen.width), GUILayout.Height(Screen.height)))
            if (count >= 4) Application.LoadLevel("MainMenu"); else count++;
        GUILayout.EndArea();
    }
}
