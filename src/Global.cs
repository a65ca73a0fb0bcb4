/*
 * Holds game-wide static state and services: scene indices, the loaded player data and its XML
 * file, shared sprites and audio clips, and helpers for adverts, store pages and analytics.
 * StartApplication is the entry sequence: it initialises adverts where supported, starts an
 * analytics session, loads player data, counts the play and saves. Each analytics call falls back
 * to a debug log when no tracker instance exists. Player data lives in PlayerData and is written
 * back by SavePlayerData whenever callers change it.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

public class Global
{
	public Global()
	{
	}
	
	/// <summary>
	/// Scene build indices passed to Application.LoadLevel by the menu and startup scripts.
	/// </summary>
	public static int SCENE_MENU = 1;
	public static int SCENE_CHOOSELEVEL = 2;
	public static int SCENE_TRAINING = 3;
	public static int SCENE_EASY = 5;
	public static int SCENE_MEDIUM = 7;
	public static int SCENE_HARD = 9;
	public static int SCENE_COMPLETE = 11;	

	public static bool RateShown = false;
	public static CompletionDetails Details;
    public static bool isPaused = false;

	/// <summary>
	/// Built when the class is first used, from the platform's per-app writable folder.
	/// </summary>
	public static string PlayerDataFilename = Application.persistentDataPath + "/PlayerData.xml";
	public static PersistentPlayerData PlayerData = new PersistentPlayerData();
    
    public static List<Sprite> Signs = new List<Sprite>();
    public static List<AudioClip> AudioClips = new List<AudioClip>();
    
    public static AudioClip GetAudio(int no)
	{
		// Throws if no clip has been registered at that index.
		return AudioClips[no];
	}

    public static void PlayAdvert()
	{
		if (Advertisement.isInitialized)
		{
		    LogEvent("Advertising", "AutomaticStart", string.Empty, 0);

		    ShowOptions so = new ShowOptions();
		    // Runs after the advert closes; an advert is logged as complete only when it was
		    // watched to the end.
		    so.resultCallback = result => { 
		        if(result == ShowResult.Finished)
			    {
				   LogEvent("Advertising", "AutomaticComplete", string.Empty, 0);
			    }

		    };
		    Advertisement.Show(null, so);
		}
	}

	/// <summary>
	/// Returns whether an advert was started, not whether it was watched; the nitro reward is
	/// granted later from the callback, and only on Finished.
	/// </summary>
	public static bool PlayAdvertForNitro()
	{
		bool watchingAdvert = false;
		if (Advertisement.isInitialized)
		{
			LogEvent("Advertising", "NitroStart", string.Empty, 0);
			
			ShowOptions so = new ShowOptions();
			so.resultCallback = result => { 
				if(result == ShowResult.Finished)
				{
					LogEvent("Advertising", "NitroComplete", string.Empty, 0);
					NitroManager.theManager.OnFreeNitro();
				}
				
			};
			Advertisement.Show(null, so);
			watchingAdvert = true;
		}
		
		return watchingAdvert;
	}
	
	public static void GoToMoreGames()
	{
		LogEvent("ASO", "More Games", string.Empty, 0);
		Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en_GB");
	}
	
	public static void RateGame()
	{
		LogEvent("ASO", "RateGame", string.Empty, 0);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ElviRa.BlockyRally");
	}
	
	public static void LogEvent(string cat, string action, string label, long value)
	{
		if (GoogleAnalyticsV3.instance != null)
			{
	            GoogleAnalyticsV3.instance.LogEvent(cat, action, label, value);
				Debug.Log("Event Logged With Google Analytics...." + "Cat:" + cat + " " + "Action:" + action );
			}
		else
			{
				Debug.Log("Event NOT Logged With Google Analytics.... Google Analytics Unavailable!" );
			}
	}

	public static void LogPage(string page)
	{
		if (GoogleAnalyticsV3.instance != null)
		{
			GoogleAnalyticsV3.instance.LogScreen(page);
			Debug.Log("Screen (" + page + ") Logged With Google Analytics...." );
		}
		else
		{
			Debug.Log("Screen (" + page + ") NOT Logged With Google Analytics.... Google Analytics Unavailable!" );
		}
	}
	
	public static void StartApplication()
	{
		if (Advertisement.isSupported)
		{
		   Advertisement.Initialize("UNITY_ADS_GAME_ID", false);
		}

		if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.StartSession();	
				Debug.Log("Session START sent to Google Analytics." );
			}
		else
			{
				Debug.Log("Session START NOT sent to Google Analytics." );
			}

		// Saving right after the increment makes the new play count persist before anything else
		// runs.
		LoadPlayerData();
		PlayerData.TimesPlayed ++;
		SavePlayerData();
		LogEvent("Loaded","Times Played",PlayerData.TimesPlayed.ToString(),0);


	}	
	
	public static void EndApplication()
	{
		if (GoogleAnalyticsV3.instance != null)
		{
			GoogleAnalyticsV3.instance.StopSession();	
			Debug.Log("Session STOP sent to Google Analytics." );
		}
		else
		{
			Debug.Log("Session STOP NOT sent to Google Analytics." );
		}

		SavePlayerData();
	
		Application.Quit();
	}
	
	public static PersistentPlayerData LoadFromCloud()
	{
			return null;   
	}
	
	/// <summary>
	/// Overwrites the file with the current PlayerData; IO errors are only logged, so callers get
	/// no failure signal.
	/// </summary>
	public static void SavePlayerData()
	{
		try
		{

            XmlSerializer ser = new XmlSerializer(typeof(PersistentPlayerData));
            using (TextWriter tw = new StreamWriter(PlayerDataFilename))
            {
                ser.Serialize(tw, PlayerData);
            }
		}
		catch(IOException io)
		{
			Debug.LogException(io);
		}
	}
	
	/// <summary>
	/// Replaces PlayerData with the file's contents, or with a fresh default object when the file
	/// is missing or reading it raises one of the caught exceptions.
	/// </summary>
	public static void LoadPlayerData() 
	{
		PersistentPlayerData savedData;
		try
		{
			if (File.Exists(PlayerDataFilename))
			{
				XmlSerializer ser = new XmlSerializer(typeof(PersistentPlayerData));
				using (TextReader tr = new StreamReader(PlayerDataFilename))
				{
					XmlReaderSettings settings = new XmlReaderSettings();
					// Refuses DTDs and disables external resolution while parsing the saved file.
					settings.ProhibitDtd = true;
					settings.XmlResolver = null;
					XmlReader xr = XmlReader.Create(tr, settings);
					 
					savedData = (PersistentPlayerData)ser.Deserialize(xr);
				}
			}
			else
			{
				savedData = new PersistentPlayerData();
			}
		
		}
		catch(IOException io)
		{
			savedData = new PersistentPlayerData();
			Debug.LogException(io);
		}
		catch(FormatException f)
		{
			savedData = new PersistentPlayerData();
			Debug.LogException(f);
		}
		catch(InvalidOperationException invalid)
		{
			savedData = new PersistentPlayerData();
			Debug.LogException(invalid);
		}
		PlayerData = savedData;
	}
}
