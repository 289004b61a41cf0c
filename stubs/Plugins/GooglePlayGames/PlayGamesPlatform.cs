// Replacement for the Google Play Games plugin's PlayGamesPlatform, written from its callers: the Social platform
// that hands every call to one client.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public readonly IPlayGamesClient client;

		PlayGamesPlatform(IPlayGamesClient client) {
			this.client = client;
		}

		/// <summary>Makes the platform Social.Active, with the client for this platform, once.</summary>
		public static PlayGamesPlatform Activate() {
			if(!(Social.Active is PlayGamesPlatform))
				Social.Active = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient());
			return (PlayGamesPlatform)Social.Active;
		}

		public ILocalUser localUser {
			get { return this; }
		}

		public void Authenticate(Action<bool> callback) {
			client.Authenticate(callback);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			client.UnlockAchievement(achievementID, callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			client.SubmitScore(board, score, callback);
		}

		public void ShowAchievementsUI() {
			client.ShowAchievementsUI();
		}

		public void ShowLeaderboardUI() {
			client.ShowLeaderboardUI();
		}
	}
}
