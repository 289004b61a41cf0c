// Replacement for the Google Play Games plugin's client interface, and its editor client, written from their callers.
using System;
using UnityEngine;

namespace GooglePlayGames.BasicApi {
	public interface IPlayGamesClient {
		void Authenticate(Action<bool> callback);
		void UnlockAchievement(string achievementId, Action<bool> callback);
		void SubmitScore(string leaderboardId, long score, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	/// <summary>The editor's client: nobody signs in, the rest only logs.</summary>
	public class DummyClient : IPlayGamesClient {
		public void Authenticate(Action<bool> callback) {
			Debug.Log("DummyClient: no sign-in in the editor");
			callback(false);
		}

		public void UnlockAchievement(string achievementId, Action<bool> callback) {
			Debug.Log("DummyClient: UnlockAchievement " + achievementId);
			callback(false);
		}

		public void SubmitScore(string leaderboardId, long score, Action<bool> callback) {
			Debug.Log("DummyClient: SubmitScore " + leaderboardId + " " + score);
			callback(false);
		}

		public void ShowAchievementsUI() {
			Debug.Log("DummyClient: ShowAchievementsUI");
		}

		public void ShowLeaderboardUI() {
			Debug.Log("DummyClient: ShowLeaderboardUI");
		}
	}
}
