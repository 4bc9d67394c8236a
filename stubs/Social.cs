// Stand-in for the games sign-in service: Unity's Social API (UnityEngine.Social,
// UnityEngine.SocialPlatforms) and the Play Games platform behind it (GooglePlayGames). No
// server: the platform signs in at once, or refuses where the host has said so, and keeps the
// achievements and best scores reported to it. Callbacks run at once.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser {
		bool authenticated { get; }

		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }

		void ReportProgress (string achievementID, double progress, Action<bool> callback);

		void ReportScore (long score, string board, Action<bool> callback);

		void ShowAchievementsUI ();

		void ShowLeaderboardUI ();
	}
}

namespace UnityEngine
{
	/// <summary>Talks to the active platform; with none activated every call fails.</summary>
	public static class Social {
		private class NoUser : ILocalUser {
			public bool authenticated { get { return false; } }

			public void Authenticate (Action<bool> callback) { callback (false); }
		}

		public static ISocialPlatform Active;

		public static ILocalUser localUser { get { return Active != null ? Active.localUser : new NoUser (); } }

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			if (Active != null)
				Active.ReportProgress (achievementID, progress, callback);
			else if (callback != null)
				callback (false);
		}

		public static void ReportScore (long score, string board, Action<bool> callback) {
			if (Active != null)
				Active.ReportScore (score, board, callback);
			else if (callback != null)
				callback (false);
		}

		public static void ShowAchievementsUI () {
			if (Active != null)
				Active.ShowAchievementsUI ();
		}

		public static void ShowLeaderboardUI () {
			if (Active != null)
				Active.ShowLeaderboardUI ();
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	/// <summary>The player on the Play Games stand-in: signs in unless the platform refuses.</summary>
	public class PlayGamesLocalUser : ILocalUser {
		private readonly PlayGamesPlatform platform;

		public PlayGamesLocalUser (PlayGamesPlatform platform) {
			this.platform = platform;
		}

		public bool authenticated { get; private set; }

		public void Authenticate (Action<bool> callback) {
			authenticated = !platform.RefuseSignIn;
			callback (authenticated);
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform {
		public static bool DebugLogEnabled;

		/// <summary>The one platform; the host may put a new one in its place.</summary>
		public static PlayGamesPlatform Instance = new PlayGamesPlatform ();

		/// <summary>Set by the host (only tests do): every sign-in is refused.</summary>
		public bool RefuseSignIn;

		/// <summary>Achievement id to the highest progress reported; 100 is unlocked.</summary>
		public readonly Dictionary<string, double> Achievements = new Dictionary<string, double> ();

		/// <summary>Leaderboard id to its best score.</summary>
		public readonly Dictionary<string, long> Scores = new Dictionary<string, long> ();

		public int AchievementsUIShown, LeaderboardUIShown;

		private readonly PlayGamesLocalUser user;

		public PlayGamesPlatform () {
			user = new PlayGamesLocalUser (this);
		}

		public static PlayGamesPlatform Activate () {
			UnityEngine.Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			if (user.authenticated) {
				double before;
				Achievements.TryGetValue (achievementID, out before);
				Achievements[achievementID] = Math.Max (before, progress);
			}
			Log ("ReportProgress " + achievementID + " " + progress + ": " + user.authenticated);
			if (callback != null)
				callback (user.authenticated);
		}

		public void ReportScore (long score, string board, Action<bool> callback) {
			if (user.authenticated) {
				long best;
				Scores[board] = Scores.TryGetValue (board, out best) ? Math.Max (best, score) : score;
			}
			Log ("ReportScore " + board + " " + score + ": " + user.authenticated);
			if (callback != null)
				callback (user.authenticated);
		}

		public void ShowAchievementsUI () {
			AchievementsUIShown++;
			foreach (KeyValuePair<string, double> achievement in Achievements)
				Console.WriteLine ("  [achievements] " + achievement.Key + (achievement.Value >= 100 ? " unlocked" : " " + achievement.Value + "%"));
		}

		public void ShowLeaderboardUI () {
			LeaderboardUIShown++;
			foreach (KeyValuePair<string, long> board in Scores)
				Console.WriteLine ("  [leaderboards] " + board.Key + ": " + board.Value);
		}

		private static void Log (string message) {
			if (DebugLogEnabled)
				UnityEngine.Debug.Log ("[Play Games] " + message);
		}
	}
}
