// Stand-in for the Google Play Games plugin: sign-in succeeds, increments and leaderboard screens are kept with the Social stand-in's records.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static void Activate() { Board.Report("Google Play Games activated"); }

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			Board.Report("achievement " + achievementID + " incremented by " + steps);
			Board.achievements.TryGetValue(achievementID, out Board.Achievement a);
			Board.Progress(achievementID, (a == null ? 0 : a.percentCompleted) + steps);
			// The callback here always gets true, unlike the plugin, which reports whether the
			// increment succeeded.
			callback(true);
		}

		public void ShowLeaderboardUI(string leaderboardId, BasicApi.LeaderboardTimeSpan span, Action<BasicApi.UIStatus> callback)
		{
			Board.ShowScores(leaderboardId);
			callback(BasicApi.UIStatus.Valid);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }

	public enum UIStatus { Valid = 1 }
}
