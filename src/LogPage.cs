/*
 * Reports PageName to analytics as a screen view when the scene starts.
 */
using UnityEngine;

public class LogPage : MonoBehaviour
{
	public string PageName;

	public LogPage ()
	{
	}

	void Start()
	{
		Global.LogPage(PageName);
	}

}
