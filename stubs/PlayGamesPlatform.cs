// Stand-in for the Play Games plug-in (GooglePlayGames.PlayGamesPlatform): no service is reached.
// Sign-in succeeds; achievement progress and leaderboard scores are kept in memory and written to
// the log, and the Show calls list them on the log. As the plug-in does, each call answers its callback
// later, here at the end of the frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public Dictionary<string, double> Achievements = new Dictionary<string, double>();
		public Dictionary<string, long> Scores = new Dictionary<string, long>();
		private bool signedIn;

		public static void Activate()
		{
			Social.Active = Instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Debug.Log("Play Games: signed in");
			Engine.later.Add(delegate { callback(true); });
		}

		public void SignOut()
		{
			signedIn = false;
			Debug.Log("Play Games: signed out");
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (signedIn)
			{
				Achievements[achievementID] = progress;
				Debug.Log("Play Games: achievement " + achievementID + " at " + progress);
			}
			bool success = signedIn;
			Engine.later.Add(delegate { callback(success); });
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			double progress;
			Achievements.TryGetValue(achievementID, out progress);
			ReportProgress(achievementID, progress + steps, callback);
		}

		// A leaderboard keeps a player's best score.
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn && (!Scores.ContainsKey(board) || score > Scores[board]))
			{
				Scores[board] = score;
				Debug.Log("Play Games: score " + score + " on " + board);
			}
			bool success = signedIn;
			Engine.later.Add(delegate { callback(success); });
		}

		public void ShowAchievementsUI()
		{
			foreach (KeyValuePair<string, double> a in Achievements) Debug.Log("Play Games: achievement " + a.Key + " at " + a.Value);
		}

		public void ShowLeaderboardUI()
		{
			foreach (string board in Scores.Keys) ShowLeaderboardUI(board);
		}

		public void ShowLeaderboardUI(string board)
		{
			long score;
			Scores.TryGetValue(board, out score);
			Debug.Log("Play Games: leaderboard " + board + " best " + score);
		}
	}
}
