/*
 * Once any of its three buttons is pressed, this turns its transform about the Y axis at 60.5
 * degrees per second until about 90 degrees have built up, then clears the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class Test : MonoBehaviour
{
    public float rotation;

    public bool check;

    public virtual void Start()
    {
        check = false;
    }

    public virtual void Update()
    {
        if (check)
        {
            // The angle builds up before it is tested, so the frame that takes the total past 90
            // resets the angle instead of turning; at 60.5 degrees per second that takes about
            // 1.49 s.
            rotation = rotation + Time.deltaTime * 60.5f;
            if (rotation < 90) transform.Rotate(0, Time.deltaTime * 60.5f, 0); else
            {
                check = false;
                rotation = 0;
            }
        }
    }

    public virtual void OnGUI()
    {
        GUILayout.BeginArea(new Rect(10, Screen.height - 50, 400, 30));
        GUILayout.BeginHorizontal("box");
        if (GUILayout.Button("Rotate X")) check = true;
        if (GUILayout.Button("Rotate Y")) check = true;
        if (GUILayout.Button("Rotate Z")) check = true;
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }
}
