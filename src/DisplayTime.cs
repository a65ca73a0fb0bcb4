using UnityEngine.UI;
using UnityEngine;

public class DisplayTime : MonoBehaviour {

	private Text theText;

	// Use this for initialization
	void Start () {
		theText = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		theText.text = ((int)sectionManager.theManager.TimeRemaining).ToString();
	}
}
