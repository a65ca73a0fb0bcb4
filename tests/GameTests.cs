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
		Global.SavePlayerData();
		Global.PlayerData = new PersistentPlayerData();
		Setup.Add<GoogleAnalyticsV3>(Vector3.zero);
		Setup.Add<StartGame>(Vector3.zero).Delay = 1;
		Engine.Run(0.9f, 0.02f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(5, Global.PlayerData.TimesPlayed);
		Assert.Equal(2, Global.PlayerData.Nitros);
		Assert.Contains("<TimesPlayed>5</TimesPlayed>", File.ReadAllText(Global.PlayerDataFilename));
		Assert.Contains("event Loaded/Times Played/5", log.ToString());
		Engine.Run(0.2f, 0.02f);
		Assert.Equal(Global.SCENE_MENU, Application.loadedLevel);

		File.WriteAllText(Global.PlayerDataFilename, "not player data");
		Global.StartApplication();
		Assert.Equal(1, Global.PlayerData.TimesPlayed);
		Assert.Equal(5, Global.PlayerData.Nitros);
	}
}
