/*
 * Publishes the tracker component on this object through a static field at start.
 */
using UnityEngine;

public class StaticGA : MonoBehaviour 
{
	public static GoogleAnalyticsV3 Analytics;
	
	public StaticGA()
	{
	}
	
	// Use this for initialization
	void Start () 
	{
		Analytics = GetComponent<GoogleAnalyticsV3>();
	}

}
