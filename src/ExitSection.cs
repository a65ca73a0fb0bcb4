/*
 * Reports trigger events to sectionManager: leaving a section, entering the TrackSection on this
 * object, and optionally passing a checkpoint or the finish line, in that order.
 */
using UnityEngine;

public class ExitSection : MonoBehaviour {

	public bool isCheckPoint;
	public bool isFinishLine;

	void OnTriggerExit () 
	{

		sectionManager.theManager.OnExitSection();
		
	}

	void OnTriggerEnter()
	{
		sectionManager.theManager.OnEnterNewSection(this.GetComponent<TrackSection>());

		if (isCheckPoint)
		{
		    sectionManager.theManager.OnPassCheckPoint();
		}
		if (isFinishLine)
		{
		   sectionManager.theManager.OnPassFinishLine();
		}
	}

}
