/*
 * Sets the Text component's font size to a share of screen width or height at start and, when
 * Dynamic is on, again every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DynamicFontResizing : MonoBehaviour  
{

	Text theText;
	Font newFont;
	public bool Dynamic;
	public bool UseScreenWidth=true;
	public float FontScreenRatio=0.2f;
	
	void Start()
	{
		theText = GetComponent<Text>();
		if( theText != null)
		{
			if(UseScreenWidth)
			{
				// The product is cut to an int, e.g. width 1080 at ratio 0.2 gives 216.
				theText.fontSize=(int)(Screen.width*FontScreenRatio);
			}
			else
			{
				theText.fontSize=(int)(Screen.height*FontScreenRatio);
			}
		}
	}
	
	void Update()
	{
		if(Dynamic)
		{
			theText = GetComponent<Text>();
			if( theText != null)
			{				
				if(UseScreenWidth)
				{
					theText.fontSize=(int)(Screen.width*FontScreenRatio);
				}
				else
				{
					theText.fontSize=(int)(Screen.height*FontScreenRatio);
				}
			}
		}
	}
}
