/*
 * Base for game modes: static fields hold state shared across rounds, and subclasses override the
 * empty hooks, while End hides any tutorial, plays the game-over clip and counts rounds.
 */
using UnityEngine;

public abstract class GameMode : MonoBehaviour {
	public enum Modes {
		Unset,
		Unlock,
		TimeTrial,
		Survival
	};
	public static int timesPlayed = 0;
	public static Modes mode;
	public float comboTimer = 0;
	public float comboTime = 0.3f;
	public ManagerCajas manager;
	public ScoreScreen scoreScreen;
	public int _puntos;
	public static int progress = 0;
	protected int comboAmount = 0;
	protected int maxComboAmount = 0;
	public static int[,] highScores;
	public static int[] unlockScores;
	public static int level;
	public static int touches;



	public int puntos
	{
		get{
			return _puntos;
		}
	}


	public virtual void CubeBroken() {}
	public virtual void Init() {}
	public virtual void Miss() {}
	public virtual void End() {
		GameObject tutorial = GameObject.FindGameObjectWithTag ("Tutorial");
		// A tutorial still open at game end switches the tutorial flag on and saves it before
		// removal.
		if (tutorial != null) {
			User.showTutorial = 1;
			PlayerPrefs.SetInt ("ShowTutorial", 1);
			Destroy (tutorial);
		}
		manager.aS.clip = manager.gameOver;
		manager.aS.Play ();
		timesPlayed++;
		// Shows an interstitial on every third round, e.g. when timesPlayed reaches 3 or 6.
		if (timesPlayed % 3 == 0) {
			GoogleMobileAdsHandler.instance.ShowInterstitial ();
		}
	}
}
