// Stand-in for the Unity engine: Social with its Game Center platform. Sign-in succeeds; scores and achievement progress are kept in memory and the screens print what was kept.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ILocalUser localUser { get { return Board.user; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Board.Report("score " + score + " on " + board);
			Board.scores[board] = score;
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Board.Report("achievement " + achievementID + " at " + progress);
			Board.Progress(achievementID, progress);
			callback(true);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback) { callback(Board.achievements.Values.ToArray<IAchievement>()); }
		public static void ShowLeaderboardUI() { Board.ShowScores(null); }
		public static void ShowAchievementsUI() { Board.ShowAchievements(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	/// <summary>
	/// Only Today is defined; Unity's TimeScope also has Week and AllTime.
	/// </summary>
	public enum TimeScope { Today }

	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
		bool completed { get; }
		DateTime lastReportedDate { get; }
	}

	// what the platform keeps, shared with the Google Play Games stand-in
	internal static class Board
	{
		internal class User : ILocalUser
		{
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback) { authenticated = true; Report("signed in"); callback(true); }
		}

		internal class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed { get { return percentCompleted >= 100.0; } }
			public DateTime lastReportedDate { get; set; }
		}

		internal static User user = new User();
		internal static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		internal static readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
		internal static readonly List<string> reports = new List<string>();

		internal static void Report(string line) { reports.Add(line); }

		internal static void Reset() { user = new User(); scores.Clear(); achievements.Clear(); reports.Clear(); }

		internal static void Progress(string id, double progress)
		{
			if (!achievements.TryGetValue(id, out Achievement a)) achievements[id] = a = new Achievement { id = id };
			a.percentCompleted = progress;
			a.lastReportedDate = DateTime.Now;
		}

		internal static void ShowScores(string only)
		{
			Report("leaderboard screen" + (only == null ? "" : " " + only) + ":" + string.Concat(scores.Where(s => only == null || s.Key == only).Select(s => " " + s.Key + "=" + s.Value)));
		}

		internal static void ShowAchievements()
		{
			Report("achievement screen:" + string.Concat(achievements.Values.Select(a => " " + a.id + "=" + a.percentCompleted)));
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		/// <summary>
		/// The time scope is ignored and every kept score on the board is shown, while Unity opens
		/// the Game Center leaderboard filtered to that scope.
		/// </summary>
		public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope) { Board.ShowScores(leaderboardID); }
	}
}
