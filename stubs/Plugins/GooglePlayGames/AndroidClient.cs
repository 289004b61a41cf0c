// Stand-in for the Play Games service behind the plugin's Android client (a sign-in service, not rebuilt): sign-in
// succeeds, it keeps the unlocked achievements and each leaderboard's best score, and prints them as its UI.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Android {
	public class AndroidClient : IPlayGamesClient {
		public HashSet<string> achievements = new HashSet<string>();
		public Dictionary<string, long> scores = new Dictionary<string, long>();

		public void Authenticate(Action<bool> callback) {
			Console.WriteLine("[play games] signed in");
			callback(true);
		}

		public void UnlockAchievement(string achievementId, Action<bool> callback) {
			achievements.Add(achievementId);
			callback(true);
		}

		public void SubmitScore(string leaderboardId, long score, Action<bool> callback) {
			long best;
			if(!scores.TryGetValue(leaderboardId, out best) || score > best)
				scores[leaderboardId] = score;
			callback(true);
		}

		public void ShowAchievementsUI() {
			Console.WriteLine("[play games] achievements: " + string.Join(", ", achievements));
		}

		public void ShowLeaderboardUI() {
			Console.WriteLine("[play games] leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
		}
	}
}
