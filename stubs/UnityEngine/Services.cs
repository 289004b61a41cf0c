// Stand-in for Unity 4's services and the phone under it, not a rebuild of them: saved prefs, Social, the Android
// activity (analytics and ads are services that are not rebuilt), vibration and the connection test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine {
	/// <summary>Kept in a file, so progress survives a restart; with no file, in memory only.</summary>
	public static class PlayerPrefs {
		static string file;
		static Dictionary<string, int> values = new Dictionary<string, int>();

		/// <summary>For the host: reads the prefs from a file, or starts empty in memory with null.</summary>
		public static void Load(string path) {
			file = path;
			values.Clear();
			if(path != null && File.Exists(path))
				foreach(string line in File.ReadAllLines(path))
					values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
		}

		public static int GetInt(string key, int defaultValue) {
			int v;
			return values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
			if(file != null)
				File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	/// <summary>Hands every call to the active platform.</summary>
	public static class Social {
		public static ISocialPlatform Active = new Local();

		public static ILocalUser localUser {
			get { return Active.localUser; }
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}

		public static void ShowAchievementsUI() {
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI() {
			Active.ShowLeaderboardUI();
		}

		/// <summary>The platform until another is activated: nobody signs in, nothing is reported.</summary>
		internal class Local : ISocialPlatform, ILocalUser {
			public ILocalUser localUser { get { return this; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
			public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
			public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
			public void ShowAchievementsUI() {}
			public void ShowLeaderboardUI() {}
		}
	}

	/// <summary>Stands for a Java object on the phone: each call is printed as the phone would act on it, and kept.</summary>
	public class AndroidJavaObject {
		public List<string> calls = new List<string>();

		public void Call(string methodName, params object[] args) {
			string call = methodName + "(" + string.Join(", ", args) + ")";
			calls.Add(call);
			Console.WriteLine("[activity] " + call);
		}

		public T Call<T>(string methodName, params object[] args) {
			Call(methodName, args);
			return default(T);
		}
	}

	/// <summary>Every class's static "currentActivity" is the game's one Android activity.</summary>
	public class AndroidJavaClass : AndroidJavaObject {
		public static AndroidJavaObject currentActivity = new AndroidJavaObject();

		public AndroidJavaClass(string className) {}

		public T GetStatic<T>(string fieldName) {
			return (T)(object)currentActivity;
		}
	}

	public static class Handheld {
		public static void Vibrate() {
			Debug.Log("Vibrate");
		}
	}

	public enum ConnectionTesterStatus { Error, Undetermined }

	public static class Network {
		/// <summary>Set by the host; Undetermined by default.</summary>
		public static ConnectionTesterStatus status = ConnectionTesterStatus.Undetermined;

		public static ConnectionTesterStatus TestConnection() {
			return status;
		}
	}
}
