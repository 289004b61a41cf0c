/*
 * Drives the whole game end to end, one test per feature. Each test launches the player over empty
 * prefs, steers it with text commands such as tap, touch, hold, wait and back, and checks the
 * returned screen text, scene objects, PlayerPrefs, the static GameMode and User fields, and the
 * calls the activity keeps. PlayerPrefs set before Launch act as a saved game. Waits advance the
 * game clock, so timing tests bracket a limit with one wait just under it and one just over.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, through the player's scenes and commands.</summary>
public class JobTests : PlayerTest {
	[Fact]
	public void TouchDetectionStoresTheFingersHeldAndHidesCubesNeedingMore() {
		Launch();
		// Resetting the touch count leads to the touch detection scene; touching with three
		// fingers stores 3 and returns to the menu, where Level4 stays hidden.
		Assert.Equal(Levels.MENU, Application.loadedLevel);
		Do("tap Settings", "tap ResetTouchCount");
		Assert.Equal(Levels.TOUCH_DETECTION, Application.loadedLevel);
		Do("touch 3", "wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("Touches", 0));
		Assert.Equal(Levels.MENU, Application.loadedLevel);
		Assert.True(Named("Level3").activeSelf);
		Assert.False(Named("Level4").activeSelf);
	}

	[Fact]
	public void MenuUnlocksProgressLoadsScoresOnceAndSignsInWhenItShould() {
		PlayerPrefs.SetInt("Progress", 4);
		PlayerPrefs.SetInt("HighscoreSurvival3", 7);
		Launch();
		GameObject unlocked = Named("Level4"), locked = Named("Level5");
		Assert.True(unlocked.collider.enabled);
		Assert.Equal(Color.white, unlocked.renderer.material.color);
		Assert.Same(Find<LevelSelectionMenu>().unlockedTexture, unlocked.renderer.material.mainTexture);
		Assert.False(locked.collider.enabled);
		// The key HighscoreSurvival3 lands in row 2, column 1. HighscoreSurvival11 lands in [2, 9]
		// and HighscoreUnlock2 in [0, 0], so the column is the level minus 2.
		Assert.Equal(7, GameMode.highScores[2, 1]);
		// Over fresh prefs, the first launch signs in.
		Assert.Equal(1, User.isLogged);

		// Changing the stored score and returning to the menu leaves the table at 7, so scores are
		// read only once.
		PlayerPrefs.SetInt("HighscoreSurvival3", 9);
		Do("tap Settings", "tap BackToMode", "wait 0.1");
		Assert.Equal(7, GameMode.highScores[2, 1]);

		// Later launches sign in only after an earlier sign-in worked, and never when the connection test errs.
		User.isLogged = 0;
		Network.status = ConnectionTesterStatus.Error;
		Launch();
		Assert.Equal(0, User.isLogged);
		Network.status = ConnectionTesterStatus.Undetermined;
		PlayerPrefs.SetInt("HasLogged", 0);
		Launch();
		Assert.Equal(0, User.isLogged);
		PlayerPrefs.SetInt("HasLogged", 1);
		Launch();
		Assert.Equal(1, User.isLogged);
	}

	[Fact]
	public void ModeButtonsMoveTheCameraAndAHeldCubeShowsItsScoreThenStartsTheLevel() {
		PlayerPrefs.SetInt("HighscoreTimeTrial2", 12);
		Launch();
		Assert.Contains("texts: Time Trial", Do("tap TimeTrial", "wait 1"));
		Assert.Contains("tap: Normal TimeTrial Survival", Do("tap Back", "wait 1"));
		// With default progress Level3 is locked, so tapping it keeps the menu loaded.
		Do("tap TimeTrial", "wait 1", "tap Level3");
		Assert.Equal(Levels.MENU, Application.loadedLevel);
		// Holding a cube shows its stored highscore and grows it to scale 2. Lifting every finger
		// with touch 0 starts that level.
		Assert.Contains("12", Do("hold Level2", "wait 0.5"));
		Assert.Equal(2, Named("Level2").transform.localScale.x, 2);
		Do("touch 0");
		Assert.Equal(Levels.GAME, Application.loadedLevel);
		Assert.Equal(2, GameMode.level);
		Assert.Equal(GameMode.Modes.TimeTrial, GameMode.mode);
	}

	[Fact]
	public void NormalRoundBreaksBoxesForScoreAndComboAndAMissBlocksInput() {
		Launch();
		ManagerCajas manager = Round("Normal", 2);
		// For level 2, each box needs one or two fingers.
		Assert.All(manager.cajas, n => Assert.InRange(n, 1, 2));
		GameObject broken = manager.cajasGO[0];
		Break();
		// Back in its pool, or taken from it again for the back of the row.
		Assert.True(!broken.activeSelf || manager.cajasGO[4] == broken);
		Assert.True(Named("Piece").activeSelf);
		Assert.True(Find<Rayo>().renderer.enabled);
		// A second quick break scores 2 on top of 1, so the screen shows 3.
		Assert.Contains("texts: 3 ", Break());

		// The two-second wait lets the combo lapse before the miss.
		Do("wait 2");
		// Miss touches with a different count: with level 2, a front box of 1 gives 1 % 2 + 1 = 2,
		// and a box of 2 gives 1.
		Miss();
		Unlocker unlocker = Find<Unlocker>();
		Assert.Equal(2, unlocker.livesLeft);
		Vector3 front = manager.cajasGO[0].transform.position;
		Do("wait 0.1");
		Assert.NotEqual(front, manager.cajasGO[0].transform.position);
		// This break falls inside the block after the miss, so puntos stays 3.
		Break();
		Assert.Equal(3, unlocker.puntos);
		Do("wait 1");
		Assert.Equal(front, manager.cajasGO[0].transform.position);
		Break();
		// Once the block ends a break counts again, but only +1 because the combo has lapsed.
		Assert.Equal(4, unlocker.puntos);

		Do("back");
		Assert.False(manager.enabled);
	}

	[Fact]
	public void NormalRoundEndsAfterSixtySecondsOrThreeLives() {
		Launch();
		Round("Normal", 2);
		// The round runs 60 seconds: still on at 59.6, over at 60.2.
		Do("wait 59.5");
		Assert.True(Find<Unlocker>().enabled);
		Do("wait 0.6");
		Assert.False(Find<Unlocker>().enabled);

		Do("wait 2", "tap Retry", "wait 0.1");
		// Waiting a second after each miss clears its input block, so each of the three misses
		// costs a life.
		Miss();
		Do("wait 1");
		Miss();
		Do("wait 1");
		Miss();
		Assert.False(Find<Unlocker>().enabled);
	}

	[Fact]
	public void TimeTrialGainsAndLosesTimeAndEndsBelowZero() {
		Launch();
		Round("TimeTrial", 2);
		TimeTrial trial = Find<TimeTrial>();
		float left = trial.timeLeft;
		Break();
		// A break adds 0.5 seconds. The expected value also allows for two engine steps of clock
		// passing during the touch.
		Assert.Equal(left + 0.5f - 2 * Engine.step, trial.timeLeft, 3);
		Miss();
		// A miss takes 4 seconds, and two more steps pass.
		Assert.Equal(left + 0.5f - 4 - 4 * Engine.step, trial.timeLeft, 3);
		Do("wait 26");
		Assert.True(trial.enabled);
		Do("wait 0.5");
		Assert.False(trial.enabled);
		Assert.Contains("SendEvent(Game, Time Trial, Level 1 Lives Lost, 1)", Calls);
	}

	[Fact]
	public void SurvivalHasNoClockAndSendsTheTimePlayedWhenTheLivesRunOut() {
		Launch();
		Round("Survival", 2);
		Do("wait 70");
		Miss();
		Do("wait 1");
		Miss();
		Do("wait 1");
		Miss();
		Assert.False(Find<Survival>().enabled);
		string timing = Calls.Single(c => c.StartsWith("SendTiming(Survival"));
		// The waits total 72 seconds, and the sent number falls between 720 and 730.
		Assert.InRange(long.Parse(timing.Split(", ")[1]), 720, 730);
		Assert.EndsWith("Level 1, Time Played)", timing);
	}

	[Fact]
	public void ScoreScreenStoresANewHighscoreUnlocksTheNextLevelAndOffersRetryAndBack() {
		Launch();
		Round("Normal", 2);
		// Ten quick breaks score 55, beating the empty highscore and raising Progress from its
		// default of 2 to 3.
		Breaks(10);
		string screen = Do("back", "wait 2");
		Assert.Contains("55", screen);
		Assert.Contains("New highscore!", screen);
		Assert.Contains("New level unlocked!", screen);
		Assert.Equal(55, PlayerPrefs.GetInt("HighscoreUnlock2", 0));
		Assert.Equal(55, GameMode.highScores[0, 0]);
		Assert.Equal(3, PlayerPrefs.GetInt("Progress", 0));
		Assert.True(Named("NewHighscore").GetComponent<PositiveFeedback>().enabled);

		Do("tap Retry", "wait 0.1");
		Assert.Equal(Levels.GAME, Application.loadedLevel);
		// A one-point round keeps the stored 55 and shows no new highscore.
		Break();
		screen = Do("back", "wait 2");
		Assert.DoesNotContain("New highscore!", screen);
		Assert.Equal(55, PlayerPrefs.GetInt("HighscoreUnlock2", 0));
		Do("tap BackToMode2");
		Assert.Equal(Levels.MENU, Application.loadedLevel);
	}

	[Fact]
	public void PlayGamesReportsSignedInRoundsAndShowsItsScreens() {
		Launch();
		Round("Normal", 2);
		Breaks(10);
		Do("back", "wait 2", "tap BackToMode2", "wait 0.1");
		// A signed-in round reports one achievement and its score.
		Assert.Single(Client.achievements);
		Assert.Equal(55, Client.scores.Values.Single());

		// The Play Games screens print to the console, so output is captured while they are
		// tapped.
		TextWriter stdout = Console.Out;
		StringWriter shown = new StringWriter();
		Console.SetOut(shown);
		// With the user signed out, tapping a Play Games button signs in again first.
		User.isLogged = 0;
		Do("tap Achievements", "tap Leaderboard");
		Console.SetOut(stdout);
		Assert.Equal(1, User.isLogged);
		Assert.Contains("[play games] achievements: " + Client.achievements.Single(), shown.ToString());
		Assert.Contains(" 55", shown.ToString());
	}

	[Fact]
	public void TheEditorSignsNobodyInAndReportsNothing() {
		Application.isEditor = true;
		Launch();
		// In the editor the platform gets a DummyClient, so nothing is sent.
		Assert.IsType<DummyClient>(((PlayGamesPlatform)Social.Active).client);
		Round("Normal", 2);
		Breaks(10);
		Do("back", "wait 2", "tap Achievements");
		Assert.Equal(0, User.isLogged);
		Assert.DoesNotContain(Calls, c => c.Contains("Score"));
	}

	[Fact]
	public void AnalyticsGetsTheStartScoreAndEndOfARound() {
		Launch();
		Round("Normal", 2);
		Break();
		Do("back");
		// Analytics names level 2 as Level 1. The timing is the time left, about 59 seconds after
		// a short round.
		Assert.Contains("SendEvent(Game, Normal, Level 1 Start)", Calls);
		Assert.Contains("SendEvent(Game, Normal, Level 1 Score, 1)", Calls);
		Assert.Contains(Calls, c => c.StartsWith("SendTiming(Normal, 59") && c.EndsWith(", Level 1, Time Left)"));
	}

	[Fact]
	public void AnInterstitialShowsOnEveryThirdGameEnded() {
		Launch();
		Round("Normal", 2);
		// Each back ends a game. After two ended games there is no ad, and the third shows exactly
		// one.
		Do("back", "wait 2", "tap Retry", "wait 0.1", "back", "wait 2", "tap Retry", "wait 0.1");
		Assert.DoesNotContain("ShowInterstitial()", Calls);
		Do("back");
		Assert.Single(Calls, "ShowInterstitial()");
	}

	[Fact]
	public void OptionsResetScoresAndTheOtherButtonsGoWhereTheySay() {
		PlayerPrefs.SetInt("HighscoreSurvival11", 5);
		PlayerPrefs.SetInt("Progress", 5);
		PlayerPrefs.SetInt("ShowTutorial", 0);
		Launch();
		Do("tap Settings");
		Assert.Equal(Levels.OPTIONS, Application.loadedLevel);
		Assert.Contains("ResetHighscores", Do("tap PopUpResetScores", "wait 1.2"));
		// Confirming closes the popup, zeroes every highscore, sets Progress back to 2 and turns
		// the tutorial on again.
		Assert.DoesNotContain("ResetHighscores", Do("tap ResetHighscores", "wait 1.2"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighscoreSurvival11", -1));
		Assert.Equal(0, GameMode.highScores[2, 9]);
		Assert.Equal(2, PlayerPrefs.GetInt("Progress", 0));
		Assert.Equal(2, GameMode.progress);
		Assert.Equal(1, PlayerPrefs.GetInt("ShowTutorial", 0));
		Do("tap BackToMode", "tap HowToPlay");
		Assert.Equal(Levels.HOW_TO_PLAY, Application.loadedLevel);
		Do("tap BackToMode", "tap Exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheTutorialShowsInTheFirstRoundSlidesAwayAndComesBackIfARoundEndsOverIt() {
		const string tutorial = "Touch with as many fingers";
		Launch();
		Round("Normal", 2);
		// The tutorial shows in the first round, and ending a round over it stores ShowTutorial as
		// 1.
		Assert.Contains(tutorial, Do("wait 0.1"));
		Do("back");
		Assert.Equal(1, PlayerPrefs.GetInt("ShowTutorial", 0));
		Do("wait 2", "tap Retry", "wait 0.1");
		Assert.Contains(tutorial, Do("wait 20"));
		// The text is gone by 22.6 seconds, but the tagged object stays until its slide ends
		// before 23.2 seconds.
		Assert.DoesNotContain(tutorial, Do("wait 2.5"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("Tutorial"));
		Do("wait 0.6");
		Assert.Null(GameObject.FindGameObjectWithTag("Tutorial"));
		Assert.DoesNotContain(tutorial, Do("back", "wait 2", "tap Retry", "wait 0.1"));
	}

	[Fact]
	public void BackgroundComboBarLivesAndFeedbackShowTheRoundOnScreen() {
		Launch();
		ManagerCajas manager = Round("Normal", 2);
		BackgroundManager background = manager.background;
		Do("wait 1");
		// The background takes the color chosen by the front box's finger count.
		Assert.Equal(background.color1[manager.cajas[0] - 1].r, background.mat.GetColor("_Col").r, 2);
		ComboBarFeedback bar = Find<ComboBarFeedback>();
		Break();
		// The combo bar shrinks as combo time runs.
		float width = bar.rect.width;
		Do("wait 0.1");
		Assert.True(bar.rect.width < width);

		Miss();
		// A miss desaturates the background and hides the last life icon. The desaturation lasts
		// between 0.9 and 1.1 seconds.
		Assert.Equal(background.desat1, background.mat.GetColor("_Col"));
		Assert.False(Find<Lives>().icons[2].activeSelf);
		Assert.True(Find<Lives>().icons[1].activeSelf);
		Do("wait 0.9");
		Assert.Equal(background.desat1, background.mat.GetColor("_Col"));
		Do("wait 0.2");
		Assert.NotEqual(background.desat1, background.mat.GetColor("_Col"));

		Do("back", "wait 2");
		Vector3 scale = Named("NewHighscore").transform.localScale;
		Do("wait 0.2");
		Assert.NotEqual(scale, Named("NewHighscore").transform.localScale);
	}
}
