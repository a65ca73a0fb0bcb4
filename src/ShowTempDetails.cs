using UnityEngine;
using UnityEngine.UI;

public class ShowTempDetails : MonoBehaviour {

	private Text theText;
	
	// Use this for initialization
	void Start () 
	{
		theText = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		theText.text = string.Format("Speed:{0} MPH, Level:{1}, Time:{2}",
		                             CarController.theController.CurrentSpeed,
		                             sectionManager.CurrentLevel,
		                             (int)sectionManager.theManager.TimeRemaining);


	}
}
