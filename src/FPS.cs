/*
 * Shows an average frame rate in this object's GUIText, refreshed every updateInterval seconds by
 * the InvokeRepeating that Main starts; the object survives scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class FPS : MonoBehaviour
{
	public float updateInterval;

	private float accum;

	private int frames;

	private float timeleft;

	public FPS()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		DontDestroyOnLoad(this);
		if (!guiText)
		{
			MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			CancelInvoke("UpdateFPS");
		}
		else
		{
			timeleft = updateInterval;
		}
	}

	public virtual void UpdateFPS()
	{
		timeleft -= Time.deltaTime;
		// Each call adds one frame-rate sample scaled by timeScale; a deltaTime of 0.02 at
		// timeScale 1 adds 50.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (!(timeleft > 0f))
		{
			guiText.text = "FPS = " + (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}

	public virtual void Main()
	{
		InvokeRepeating("UpdateFPS", 0f, updateInterval);
	}
}
