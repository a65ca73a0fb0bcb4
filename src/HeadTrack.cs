/*
 * Each physics step, adds the gyroscope's rotation rate to the player's yaw and to the head's
 * pitch and roll.
 */
using UnityEngine;

public class HeadTrack : MonoBehaviour {

	public GameObject player ;
	public GameObject head ;
	
	// Use this for initialization
	void Start () {
		Input.gyro.enabled = true;
	}
	
	void FixedUpdate () 
	{
		player.transform.Rotate(0, -Input.gyro.rotationRateUnbiased.y, 0);
		head.transform.Rotate(-Input.gyro.rotationRateUnbiased.x, 0, Input.gyro.rotationRateUnbiased.z);
	}
}
