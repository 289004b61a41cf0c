using UnityEngine;

public class User {

	/// <summary>
	/// The flags are ints, where 0 means false and 1 means true, to match the PlayerPrefs values
	/// they mirror.
	/// </summary>
	public static int isLogged;//0 = false --> 1 = true
	public static int hasLogged;//0 = false --> 1 = true
	public static int notFirstTime;//0 = false --> 1 = true
	public static int showTutorial;//0 = false --> 1 = true
}
