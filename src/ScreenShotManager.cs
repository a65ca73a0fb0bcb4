/*
 * Persistent helper that captures a screenshot every intival seconds into Directory, named by the
 * local date and time to the second.
 */
using UnityEngine;
using System;

public class ScreenShotManager : MonoBehaviour {

	private float time;
	public float intival = 2.0f;
	public string Directory = "C://ScreenShots";

	public string ScreenShotName()
	{
		// Two captures within the same second get the same name.
		return string.Format("{0}/{1}.png", 
		                     Directory, 
		                     System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
	}

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
		time =0;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		if (time>intival)
		{
			time =0;
			Application.CaptureScreenshot(ScreenShotName());
		}
	}
}
