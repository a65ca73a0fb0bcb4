/*
 * Shows the player's nitro count in this Text, set at start and refreshed about once a second.
 */
using UnityEngine.UI;
using UnityEngine;

public class DisplayNitros : MonoBehaviour {

	private Text theText;
	private float _time;

	// Use this for initialization
	void Start () 
	{
		theText = GetComponent<Text>();
		_time=0;
		theText.text=Global.PlayerData.Nitros.ToString();
	}

	void Update () 
	{
		_time += Time.deltaTime;
		if (_time > 1)
		{
			_time = 0;
			theText.text=Global.PlayerData.Nitros.ToString();
		}
	}

}
