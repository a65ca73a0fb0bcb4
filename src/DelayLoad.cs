/*
 * Loads the next scene in build order once DelayTime seconds have passed; after the wait Update
 * calls OnScreenTouched every frame, and a UI call earlier does nothing.
 */
using UnityEngine;

public class DelayLoad : MonoBehaviour {

	private float timePassed;

	private bool waitFinished;

	public float DelayTime = 2.0f;

	// Use this for initialization
	void Start () {
		timePassed =0;
		waitFinished = false;

	}
	// Update is called once per frame
	void Update () {
		if (!waitFinished)
		{
		     timePassed += Time.deltaTime;
		     if (timePassed > DelayTime)
			 {
				waitFinished = true;
			 }
		}
		else
		{
		     OnScreenTouched();
		}
	}

	public void OnScreenTouched()
	{
		if (waitFinished)
		{
			Application.LoadLevel(Application.loadedLevel +1);
		}
	}
}
