using UnityEngine;
using GooglePlayGames;

//This Class is just a helper for common Actions 
namespace Unity.Custom.General
{
	public class GoogleServices
	{

		public GoogleServices ()
		{
		}
		/// <summary>
		/// Activate installs Play Games as the Social platform, so it must run before Authenticate
		/// or any other call here. Each call here hands the service's answer to its callback when it comes;
		/// the result returned is only what was answered by then.
		/// </summary>
		public static bool Start(System.Action<bool> callback= null)
		{
			bool result=false;
			PlayGamesPlatform.Activate();
			Social.localUser.Authenticate((bool success) => {
				result=success;
				if(callback != null) callback(success);
			});
			return result;
		}

		public static void End()
		{
			PlayGamesPlatform.Instance.SignOut();
		}

		public static bool UnlockAchievment(string AchievmentID, System.Action<bool> callback= null)
		{
			bool result=false;
			// 100 is full completion for ReportProgress, which unlocks the achievement.
			Social.ReportProgress(AchievmentID, 100.0f, (bool success) => {
				result=success;
				if(callback != null) callback(success);
			});
			return result;
		}

		public static bool UnlockIncrementalAchievment(string AchievmentID,int increments, System.Action<bool> callback= null)
		{
			bool result=false;
			// Adds increments steps rather than setting a total.
			PlayGamesPlatform.Instance.IncrementAchievement(AchievmentID,increments, (bool success) => {
				result=success;
				if(callback != null) callback(success);
			});
			return result;
		}

		public static bool LogScore(string LeaderboardID,long score, System.Action<bool> callback= null)
		{
			bool result=false;
			Social.ReportScore(score,LeaderboardID,(bool success) => {
				result=success;
				if(callback != null) callback(success);
			});
			return result;
		}

		public static void ShowAchievments()
		{
			Social.ShowAchievementsUI();
		}
		
		public static void ShowLeaderBoard()
		{
			
			Social.ShowLeaderboardUI();
		}
		public static void ShowLeaderBoard(string LeaderboardID)
		{
			
			PlayGamesPlatform.Instance.ShowLeaderboardUI(LeaderboardID);
		}


	}
}
