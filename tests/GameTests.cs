/*
 * Exercises the game's scene scripts inside a test harness. Each test resets shared state with
 * Setup.Fresh, keeping the StringWriter it returns when log text is checked. It then adds
 * components with Setup.Add and advances simulated time with Engine.Frame or Engine.Run.
 * Global.PlayerData and the player data file are shared by every script under test, so tests check
 * both the in-memory value and the saved XML text. The log collects analytics hits, opened store
 * pages and quit calls.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	[Fact]
	public void LaunchCountsThePlayOnSavedDataAndGoesToTheMenuAfterDelay()
	{
		StringWriter log = Setup.Fresh();
		Global.PlayerData.TimesPlayed = 4;
		Global.PlayerData.Nitros = 2;
		// Saving and then replacing PlayerData with a new object means the 5 and the 2 checked
		// below can only come from reloading the file.
		Global.SavePlayerData();
		Global.PlayerData = new PersistentPlayerData();
		Setup.Add<GoogleAnalyticsV3>(Vector3.zero);
		// With Delay 1, the 0.9 s run still leaves scene 0 loaded, and the extra 0.2 s (1.1 s in
		// total) passes the delay, so the menu loads only in the second step.
		Setup.Add<StartGame>(Vector3.zero).Delay = 1;
		Engine.Run(0.9f, 0.02f);
		Assert.Equal(0, Application.loadedLevel);
		// The saved 4 becomes 5: launching counts one play on top of the loaded value, writes it
		// back to the file and sends it as an analytics event.
		Assert.Equal(5, Global.PlayerData.TimesPlayed);
		Assert.Equal(2, Global.PlayerData.Nitros);
		Assert.Contains("<TimesPlayed>5</TimesPlayed>", File.ReadAllText(Global.PlayerDataFilename));
		Assert.Contains("event Loaded/Times Played/5", log.ToString());
		Engine.Run(0.2f, 0.02f);
		Assert.Equal(Global.SCENE_MENU, Application.loadedLevel);

		// For an unreadable file, startup starts from defaults: TimesPlayed is counted from 0 to
		// 1, Nitros takes the default of 5 (the same count the nitro test starts from), the file
		// is rewritten, and no IOException is logged.
		File.WriteAllText(Global.PlayerDataFilename, "not player data");
		Global.StartApplication();
		Assert.Equal(1, Global.PlayerData.TimesPlayed);
		Assert.Equal(5, Global.PlayerData.Nitros);
		Assert.Contains("<TimesPlayed>1</TimesPlayed>", File.ReadAllText(Global.PlayerDataFilename));
		Assert.DoesNotContain("IOException", log.ToString());
	}

	[Fact]
	public void MenuButtonsLoadTheirLevelsAndExitQuits()
	{
		StringWriter log = Setup.Fresh();
		MenuEvents menu = Setup.Add<MenuEvents>(Vector3.zero);
		// The two arrays are parallel, so button i must load levels[i]. Resetting loadedLevel to 0
		// before each press makes a button that loads nothing fail, rather than pass on the
		// previous button's level.
		Action[] buttons = { menu.OnStartPressed, menu.OnCompletionleave, menu.OnTrainingStart, menu.OnEasyStart, menu.OnMediumStart, menu.OnHardStart };
		int[] levels = { Global.SCENE_CHOOSELEVEL, Global.SCENE_CHOOSELEVEL, Global.SCENE_TRAINING, Global.SCENE_EASY, Global.SCENE_MEDIUM, Global.SCENE_HARD };
		for (int i = 0; i < buttons.Length; i++)
		{
			Application.loadedLevel = 0;
			buttons[i]();
			Engine.Frame(0.02f);
			Assert.Equal(levels[i], Application.loadedLevel);
		}
		menu.OnExitPressed();
		Assert.Contains("Application.Quit", log.ToString());
	}

	[Fact]
	public void LockShowsWhileTheHighestLevelIsBelowTheTrack()
	{
		Setup.Fresh();
		TrackIsLocked locked = Setup.Add<TrackIsLocked>(Vector3.zero);
		// Fresh data leaves the highest level below Easy, so the lock stays visible. A second lock
		// added after HighestLevel reaches Easy hides itself on its first frame.
		locked.ToUnlock = LevelType.Easy;
		Engine.Frame(0.02f);
		Assert.True(locked.gameObject.activeSelf);
		Global.PlayerData.HighestLevel = LevelType.Easy;
		locked = Setup.Add<TrackIsLocked>(Vector3.zero);
		locked.ToUnlock = LevelType.Easy;
		Engine.Frame(0.02f);
		Assert.False(locked.gameObject.activeSelf);
	}

	/// <summary>
	/// Builds the completion screen for one finished level: it fills Global.Details, gives the
	/// script new panels and a text, and runs one frame so the script reacts. New panels on each
	/// call mean activeSelf reflects only this completion.
	/// </summary>
	static ManageCompleteLevel Complete(LevelType level, float time)
	{
		Global.Details = new CompletionDetails();
		Global.Details.Level = level;
		Global.Details.CompletionTime = time;
		ManageCompleteLevel complete = Setup.Add<ManageCompleteLevel>(Vector3.zero);
		complete.LevelUpPanel = new GameObject();
		complete.HighScorePanel = new GameObject();
		complete.DetailsText = Setup.Add<Text>(Vector3.zero);
		Engine.Frame(0.02f);
		return complete;
	}

	[Fact]
	public void CompletionUnlocksTheNextLevelAndKeepsTheBestTime()
	{
		Setup.Fresh();
		// Training in 75.5 s on fresh data raises HighestLevel to the next level, Easy, and shows
		// both panels. It stores 75.5 in BestTimes[0], Training's slot, and prints 75.5 s as 1:15
		// (1 min 15 s, fraction dropped).
		ManageCompleteLevel complete = Complete(LevelType.Training, 75.5f);
		Assert.Equal(LevelType.Easy, Global.PlayerData.HighestLevel);
		Assert.Contains("<HighestLevel>Easy</HighestLevel>", File.ReadAllText(Global.PlayerDataFilename));
		Assert.True(complete.LevelUpPanel.activeSelf);
		Assert.True(complete.HighScorePanel.activeSelf);
		Assert.Equal(75.5f, Global.PlayerData.BestTimes[0]);
		string n = Environment.NewLine;
		Assert.Equal("Current Level: Training" + n + "Finish Time: 1:15" + n + "best Time: 1:15" + n, complete.DetailsText.text);

		// A slower 90 s run neither levels up nor beats the best time, so both panels stay hidden
		// and 75.5 is kept.
		complete = Complete(LevelType.Training, 90);
		Assert.Equal(LevelType.Easy, Global.PlayerData.HighestLevel);
		Assert.False(complete.LevelUpPanel.activeSelf);
		Assert.False(complete.HighScorePanel.activeSelf);
		Assert.Equal(75.5f, Global.PlayerData.BestTimes[0]);

		// Completing Hard while already at Hard shows no level-up, and HighestLevel stays Hard.
		Global.PlayerData.HighestLevel = LevelType.Hard;
		Assert.False(Complete(LevelType.Hard, 600).LevelUpPanel.activeSelf);
		Assert.Equal(LevelType.Hard, Global.PlayerData.HighestLevel);
	}

	[Fact]
	public void FreeNitrosComeOnTheTimerAndAfterAnAd()
	{
		Setup.Fresh();
		Global.PlayerData.HighestLevel = LevelType.Medium;
		AudioSource sound = Setup.Add<AudioSource>(Vector3.zero);
		sound.clip = new AudioClip();
		NitroManager nitro = sound.gameObject.AddComponent<NitroManager>();
		Text till = Setup.Add<Text>(Vector3.zero);
		till.gameObject.AddComponent<DisplayTimeTillNitro>();
		Text count = Setup.Add<Text>(Vector3.zero);
		count.gameObject.AddComponent<DisplayNitros>();
		// After a second the timer lies in 358–540 s. The text shows whole minutes, e.g. 425.3 s
		// is cast to 425, and 425 / 60 = 7 gives "7 Mins Till FREE Nitro".
		Engine.Run(1.1f, 0.02f);
		Assert.InRange(nitro.TimeTillNextNitro, 358, 540);
		Assert.Equal((int)nitro.TimeTillNextNitro / 60 + " Mins Till FREE Nitro", till.text);
		Assert.Equal("5", count.text);

		// From 61 s, no nitro is granted after 0.9 s, but one is granted within 1.1 s. The grant
		// adds 3 (5 → 8), plays the sound, saves the file and resets the timer into the same
		// range.
		nitro.TimeTillNextNitro = 61;
		Engine.Run(0.9f, 0.02f);
		Assert.Equal(5, Global.PlayerData.Nitros);
		Engine.Run(0.2f, 0.02f);
		Assert.Equal(8, Global.PlayerData.Nitros);
		Assert.True(sound.isPlaying);
		Assert.Contains("<Nitros>8</Nitros>", File.ReadAllText(Global.PlayerDataFilename));
		Assert.InRange(nitro.TimeTillNextNitro, 358, 540);
		Engine.Run(1.1f, 0.02f);
		Assert.Equal("8", count.text);

		// Once advertising reports itself initialized, watching an ad grants 3 more nitros at once
		// (8 → 11).
		UnityEngine.Advertisements.Advertisement.isInitialized = true;
		Setup.Add<MenuEvents>(Vector3.zero).OnWatchAd();
		Assert.Equal(11, Global.PlayerData.Nitros);
	}

	/// <summary>
	/// The AudioSource with a clip lets the panel play a sound when shown. The single frame lets it
	/// decide whether to appear.
	/// </summary>
	static DisplayRateMePanel RatePanel()
	{
		DisplayRateMePanel panel = Setup.Add<AudioSource>(Vector3.zero).gameObject.AddComponent<DisplayRateMePanel>();
		panel.audio.clip = new AudioClip();
		Engine.Frame(0.02f);
		return panel;
	}

	// Starts a rate panel in each of the given number of runs; returns the last one shown, and how often.
	static DisplayRateMePanel ShowRatePanel(int runs, out int shown)
	{
		DisplayRateMePanel last = null;
		shown = 0;
		for (int i = 0; i < runs; i++)
		{
			// RateShown is cleared on each run so every panel makes its own choice. The check
			// after it shows that deciding sets the flag whether or not the panel appears.
			Global.RateShown = false;
			DisplayRateMePanel panel = RatePanel();
			Assert.True(Global.RateShown);
			if (panel.gameObject.activeSelf)
			{
				Assert.True(panel.audio.isPlaying);
				last = panel;
				shown++;
			}
		}
		return last;
	}

	[Fact]
	public void RatePanelShowsOneTimeInThreeAfterThreePlaysUntilTurnedOff()
	{
		StringWriter log = Setup.Fresh();
		int shown;
		Global.PlayerData.TimesPlayed = 3;
		ShowRatePanel(30, out shown);
		Assert.Equal(0, shown);
		Global.PlayerData.TimesPlayed = 4;
		DisplayRateMePanel panel = ShowRatePanel(150, out shown);
		// With 4 plays and one chance in three, 150 runs give about 50 showings, and 20–80 is the
		// accepted spread. With 3 plays, no run shows the panel.
		Assert.InRange(shown, 20, 80);
		// RateShown is left true from the last run, so these ten panels stay hidden.
		for (int i = 0; i < 10; i++)
		{
			Assert.False(RatePanel().gameObject.activeSelf);
		}

		// "Latter" hides the panel but keeps asking later. "Rate" opens the store page and saves
		// DisplayRatePanel as false, after which 30 runs show nothing.
		panel.OnLatterPressed();
		Assert.False(panel.gameObject.activeSelf);
		Assert.True(Global.PlayerData.DisplayRatePanel);
		panel.gameObject.SetActive(true);
		panel.OnRatePresssed();
		Assert.False(panel.gameObject.activeSelf);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", log.ToString());
		Assert.Contains("<DisplayRatePanel>false</DisplayRatePanel>", File.ReadAllText(Global.PlayerDataFilename));
		ShowRatePanel(30, out shown);
		Assert.Equal(0, shown);
		Global.PlayerData.DisplayRatePanel = true;
		panel.gameObject.SetActive(true);
		// "No thanks" hides the panel and clears the flag, like rating but without opening a page.
		panel.OnNoThanxPressed();
		Assert.False(panel.gameObject.activeSelf);
		Assert.False(Global.PlayerData.DisplayRatePanel);

		Setup.Add<MenuEvents>(Vector3.zero).OnMoreGames();
		Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", log.ToString());
	}

	[Fact]
	public void PagesEventsAndSessionsReachAnalyticsAndEndSavesAndQuits()
	{
		StringWriter log = Setup.Fresh();
		GoogleAnalyticsV3 analytics = Setup.Add<GoogleAnalyticsV3>(Vector3.zero);
		// StaticGA picks up the analytics component on the same object, so static calls and page
		// logs reach it.
		analytics.gameObject.AddComponent<StaticGA>();
		Setup.Add<LogPage>(Vector3.zero).PageName = "Menu";
		Engine.Frame(0.02f);
		Assert.Same(analytics, StaticGA.Analytics);
		Assert.Contains("Analytics hit: screen Menu", log.ToString());
		Global.StartApplication();
		Assert.Contains("Analytics hit: session start", log.ToString());
		// An event reaches analytics as category/action/label/value.
		Global.LogEvent("Misc", "Test", "label", 3);
		Assert.Contains("Analytics hit: event Misc/Test/label/3", log.ToString());
		Global.PlayerData.Nitros = 9;
		// Ending the session also saves the current player data, here Nitros 9, before quitting.
		Global.EndApplication();
		Assert.Contains("Analytics hit: session stop", log.ToString());
		Assert.Contains("<Nitros>9</Nitros>", File.ReadAllText(Global.PlayerDataFilename));
		Assert.Contains("Application.Quit", log.ToString());
	}

	[Fact]
	public void MusicIsKeptAcrossLevelsAndSwitchedOnlyToANewClip()
	{
		Setup.Fresh();
		Music music = Setup.Add<AudioSource>(Vector3.zero).gameObject.AddComponent<Music>();
		AudioClip menuClip = new AudioClip();
		Setup.Add<PlayMusic>(Vector3.zero).MenuMusic = menuClip;
		Engine.Frame(0.02f);
		Assert.Same(menuClip, music.CurrentMusic());
		Assert.True(music.IsPlaying());

		// The Music object is still in Engine.objects after a scene load, so the music survives
		// level changes.
		Application.LoadLevel(Global.SCENE_MENU);
		Engine.Frame(0.02f);
		Assert.Contains(music.gameObject, Engine.objects);
		// After a manual stop, a new PlayMusic with the same clip does not restart it; only a
		// different clip switches and plays.
		music.GetComponent<AudioSource>().Stop();
		Setup.Add<PlayMusic>(Vector3.zero).MenuMusic = menuClip;
		Engine.Frame(0.02f);
		Assert.False(music.IsPlaying());
		AudioClip levelClip = new AudioClip();
		Setup.Add<PlayMusic>(Vector3.zero).MenuMusic = levelClip;
		Engine.Frame(0.02f);
		Assert.Same(levelClip, music.CurrentMusic());
		Assert.True(music.IsPlaying());

		Sfx sfx = Setup.Add<AudioSource>(Vector3.zero).gameObject.AddComponent<Sfx>();
		sfx.MusicClip = menuClip;
		Engine.Frame(0.02f);
		sfx.PlayMusic();
		Assert.True(sfx.IsPlaying());
		sfx.Stop();
		Assert.False(sfx.IsPlaying());
	}

	[Fact]
	public void ScreenShotsAreSavedByDateAndTimeEveryIntival()
	{
		Setup.Fresh();
		ScreenShotManager shots = Setup.Add<ScreenShotManager>(Vector3.zero);
		// A new, uniquely named temp directory keeps earlier runs' files out of the count.
		shots.Directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
		// Nothing is saved by 1.9 s, and exactly one file by 2.1 s. Its name follows
		// year-month-day_hour-minute-second with a .png extension and it is not empty.
		Engine.Run(1.9f, 0.02f);
		Assert.Empty(Directory.GetFiles(shots.Directory));
		Engine.Run(0.2f, 0.02f);
		string shot = Assert.Single(Directory.GetFiles(shots.Directory));
		Assert.Matches(@"/\d{4}-\d{2}-\d{2}_\d{2}-\d{2}-\d{2}\.png$", shot);
		Assert.True(new FileInfo(shot).Length > 0);
	}
}
