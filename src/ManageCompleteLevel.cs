/*
 * Runs on the completion screen using Global.Details from the finished race. It unlocks the next
 * level if this was the highest one and not Hard, records a new best time if it was beaten, and
 * shows the result text with times as minutes and seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageCompleteLevel : MonoBehaviour {

	public GameObject LevelUpPanel;
	public GameObject HighScorePanel;
	public Text DetailsText;
	public ManageCompleteLevel()
	{
	}
	
	void Start()
	{
		if (Global.Details.Level == Global.PlayerData.HighestLevel)
		{
			if (Global.Details.Level !=LevelType.Hard)
			{
				Global.PlayerData.HighestLevel++;
				Global.SavePlayerData();
				LevelUpPanel.SetActive(true);
				Global.LogEvent("Play Style", "RaceUnlocked",Global.PlayerData.HighestLevel.ToString(),0);
			}
			else
			{
				LevelUpPanel.SetActive(false);
			}
		}
		else
		{
			LevelUpPanel.SetActive(false);
		}
		
		// BestTimes is indexed by the level's enum value; an index past its five entries throws.
		if(Global.Details.CompletionTime < Global.PlayerData.BestTimes[(int)Global.Details.Level])
		{
			HighScorePanel.SetActive(true);
			Global.PlayerData.BestTimes[(int)Global.Details.Level] = Global.Details.CompletionTime;
			Global.LogEvent("Play Style", "HighScore",string.Empty,0);
			Global.SavePlayerData();
		}
		else
		{
			HighScorePanel.SetActive(false);
		}

		DetailsText.text = string.Format("Current Level: {0}{1}Finish Time: {2}{1}best Time: {3}{1}", 
                                         Global.Details.Level.ToString(),
                                         System.Environment.NewLine,
                                         DisplayAsTime(Global.Details.CompletionTime),
		                                 DisplayAsTime(Global.PlayerData.BestTimes[(int)Global.Details.Level]));
	}

	string DisplayAsTime(float time)
	{
		string value = string.Empty;

		// Truncates to whole seconds, so 125.7 becomes 2:05.
		value += ((int)(time/60)).ToString();	
		value += ":";
		value += ((int)(time%60)).ToString("00");
		
		return value;
	}
}
