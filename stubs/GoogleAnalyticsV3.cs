// Stand-in for the analytics plug-in's component (GoogleAnalyticsV3): no service is reached; each
// session start and stop, event and screen is written to the log as a hit.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake()
	{
		instance = this;
	}

	public void StartSession()
	{
		Hit("session start");
	}

	public void StopSession()
	{
		Hit("session stop");
	}

	public void LogScreen(string title)
	{
		Hit("screen " + title);
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Hit(string.Format("event {0}/{1}/{2}/{3}", eventCategory, eventAction, eventLabel, value));
	}

	void Hit(string hit)
	{
		Debug.Log("Analytics hit: " + hit);
	}
}
