using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.Android;
using UnityEngine;

/// <summary>
/// Each test starts the player as a new process would, over empty PlayerPrefs, and plays it by the player's commands.
/// </summary>
public abstract class PlayerTest {
	protected PlayerTest() {
		PlayerPrefs.Load(null);
		GameMode.highScores = null;
		GameMode.timesPlayed = 0;
		GameMode.mode = GameMode.Modes.Unset;
		User.isLogged = User.hasLogged = User.notFirstTime = User.showTutorial = 0;
		Application.isEditor = false;
		Network.status = ConnectionTesterStatus.Undetermined;
		AndroidJavaClass.currentActivity.calls.Clear();
	}

	/// <summary>Starts the player and runs the menu's first frame.</summary>
	protected static void Launch() {
		Program.Start();
		Do("wait 0.1");
	}

	protected static string Do(params string[] commands) {
		string screen = "";
		foreach(string command in commands)
			screen = Program.Do(command);
		return screen;
	}

	protected static T Find<T>() where T : Component {
		return Engine.scene.Select(g => g.GetComponent<T>()).First(c => c != null);
	}

	protected static GameObject Named(string name) {
		return Engine.scene.First(g => g.name == name);
	}

	/// <summary>From the menu's mode buttons into a round.</summary>
	protected static ManagerCajas Round(string mode, int level) {
		Do("tap " + mode, "wait 1", "tap Level" + level, "wait 0.1");
		return Find<ManagerCajas>();
	}

	protected static string Break() {
		return Do("touch " + Find<ManagerCajas>().cajas[0]);
	}

	protected static string Miss() {
		return Do("touch " + (Find<ManagerCajas>().cajas[0] % GameMode.level + 1));
	}

	/// <summary>Quick breaks build a combo: ten of them score 1 + 2 + ... + 10 = 55.</summary>
	protected static void Breaks(int count) {
		for(int i = 0; i < count; i++)
			Break();
	}

	protected static List<string> Calls {
		get { return AndroidJavaClass.currentActivity.calls; }
	}

	protected static AndroidClient Client {
		get { return (AndroidClient)((PlayGamesPlatform)Social.Active).client; }
	}
}
