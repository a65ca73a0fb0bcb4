/*
 * Runs the application startup sequence, then loads the menu scene once Delay seconds have passed.
 */
using UnityEngine;

public class StartGame : MonoBehaviour
{
	private float _time;
	public float Delay;

	public StartGame()
	{
	}

	void Start()
	{
		Global.StartApplication();
	}

	void Update()
	{
		_time += Time.deltaTime;
		if (_time > Delay)
		{
			Application.LoadLevel(Global.SCENE_MENU);
		}
	}
}
