using System;
using UnityEngine.UI;
using UnityEngine;

public class DisplayRateMePanel : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
		if (ShouldDisplay())
		{
			gameObject.SetActive(true);
			audio.Play();
		}
		else
		{
			gameObject.SetActive(false);
		}
		Global.RateShown = true;
	}

	//Determine if we should display the rate panel or not
	private bool ShouldDisplay()
	{
		bool display =false;

		// check we havent already shown the rate panel, we've played more than 3 times and it hasnt been turned off
		if (Global.PlayerData.DisplayRatePanel && !Global.RateShown && Global.PlayerData.TimesPlayed>3 && UnityEngine.Random.Range(0,3)==0)
		{
			display = true;
		}

		return display;
	}

	public void OnRatePresssed()
	{
		Global.RateGame();
		Global.PlayerData.DisplayRatePanel = false;
		Global.SavePlayerData();
		gameObject.SetActive(false);
	}

	public void OnLatterPressed()
	{
		gameObject.SetActive(false);
	}

	public void OnNoThanxPressed()
	{
		Global.PlayerData.DisplayRatePanel = false;
		Global.SavePlayerData();
		gameObject.SetActive(false);
	}
}
