/*
 * Feeds CarController from touch and tilt each frame while the game is not paused. A tap spends
 * one saved nitro and turns nitro on for NitroDuration seconds, playing a sound through Sfx;
 * steering comes from accelerometer x.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour {

	private CarController _theCar;

	private float input;

	public float NitroDuration = 2.0f;
	private float _nitroTime;

	// Use this for initialization
	void Start ()
	{
		_theCar = GetComponent<CarController>();
		_nitroTime =0;
	}

	private float ApplyDeadZone(float value, float zone)
	{
		if (value <  zone && value > -zone)
		{
			value = 0;
		}

		return value;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Reset every frame so the car gets no thrust while paused.
		_theCar.Accelerator=0;
		if (!Global.isPaused)
		{
		
			if (!_theCar.NitroOn)
			{
			if (Input.GetMouseButtonDown(0) && Global.PlayerData.Nitros >0)
				{
					// Restarts the nitro clock and saves the reduced count at once.
					_nitroTime =0;
					_theCar.NitroOn=true;
					Global.PlayerData.Nitros--;
					Global.SavePlayerData();
						Sfx.MusicManager.MusicClip = Global.GetAudio(8);
						Sfx.MusicManager.PlayMusic();
					Global.LogEvent("Play Style" ,"Nitro Used",string.Empty,0);
				}
			}
			else
			{
				_nitroTime += Time.deltaTime;
				if (_nitroTime > NitroDuration)
				{
					_nitroTime = 0;
					_theCar.NitroOn = false;      
				}
			}

		    if (Input.GetMouseButton(0))
			{
				_theCar.Accelerator =1;
			}

			_theCar.Accelerator =1;
			_theCar.StearingWheel = ApplyDeadZone(Input.acceleration.x,0);
		}
	}


}
