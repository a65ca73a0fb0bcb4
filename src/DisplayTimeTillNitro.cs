/*
 * Shows whole minutes until the next free nitro, refreshed about once a second.
 */
using UnityEngine.UI;
using UnityEngine;

public class DisplayTimeTillNitro : MonoBehaviour {
	
	private Text theText;
	private float _time;
	
	// Use this for initialization
	void Start () 
	{
		theText = GetComponent<Text>();
		// The cast happens before the integer division, so 599 seconds shows as 9.
		theText.text = string.Format("{0} Mins Till FREE Nitro", ((int)NitroManager.theManager.TimeTillNextNitro / 60).ToString());
	}
	
	void Update () 
	{
		_time += Time.deltaTime;
		if (_time > 1)
		{
			_time = 0;
		theText.text = string.Format("{0} Mins Till FREE Nitro", ((int)NitroManager.theManager.TimeTillNextNitro / 60).ToString());
		}
	}
}
