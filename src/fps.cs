/*
 * Shows average frames per second on the attached GUIText, refreshed every updateInterval seconds;
 * Start disables the script when there is no GUIText.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class fps : MonoBehaviour
{
	public virtual void Main()
	{
	}

	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;

	public fps()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		if (!guiText)
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
		}
		else
		{
			timeleft = updateInterval;
		}
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		// Adds each frame's rate scaled by timeScale; dividing by frames gives the mean, e.g. 30
		// frames each at 60 fps over 0.5 s shows 60.00.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (!(timeleft > 0f))
		{
			guiText.text = RuntimeServices.op_Addition(string.Empty, (accum / (float)frames).ToString("f2"));
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}
}
