/*
 * Rolls this object around its Z axis to follow the device's sideways tilt. Update turns
 * accelerometer x into an angle, and SetZRotation moves the rotation 5% of the way toward it each
 * frame.
 */
using System;
using UnityEngine;

public class CameraTilt : MonoBehaviour 
{
	private Transform _transform;

	public CameraTilt()
	{
	}

	// Use this for initialization
	void Start () 
	{
		_transform = gameObject.transform;
	}

	private float DeadZone(float value, float tolerance)
	{
		float returnValue;

		if (value < tolerance && value > -tolerance)
		{
			returnValue=0;
		}
		else
		{
			returnValue = value;
		}

		return returnValue;
	}

	private void SetZRotation(float rot)
	{
		if (rot < 0)
		{
			// Maps negative angles into 0-360, so -45 becomes 315.
			rot = 360 + rot;
		}

		_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(new Vector3(_transform.localEulerAngles.x, _transform.localEulerAngles.y, rot)),0.05f);
	}

	private float To2DecPlaces(float x)
	{
		return (float)System.Math.Round(x,2);
		
	}

	// Update is called once per frame
	void Update () 
	{
		float newZ = 90 * Input.acceleration.x;

		SetZRotation(-newZ);
	}
}
