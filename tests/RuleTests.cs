/*
 * Checks finer game rules through the same launched player: combo timing in Survival, the score
 * screen at the top level, cancelling the score reset, and which Play Games ids each mode and
 * level reports to.
 */
using UnityEngine;
using Xunit;

/// <summary>Rules of combos, the score screen, the reset popup and the Play Games ids, each through the player's scenes.</summary>
public class RuleTests : PlayerTest {
	[Fact]
	public void SurvivalExtendsTheComboOnlyWithinComboTime() {
		PlayerPrefs.SetInt("Progress", 3);
		Launch();
		Round("Survival", 3);
		Break();
		// The bar is already below full width after one break, so combo time is running.
		Assert.True(Find<ComboBarFeedback>().rect.width < Screen.width);
		Do("wait 0.5");
		Break();
		Assert.Equal(2, Find<Survival>().puntos);
	}

	[Fact]
	public void ScoreScreenShowsTheNewLevelParticlesAndReachesLevelTen() {
		Launch();
		Round("Normal", 2);
		Breaks(10);
		Do("back", "wait 2");
		Assert.True(Named("ParticlesLvl").activeSelf);

		// Level 10 is the last: a new highscore there leaves Progress at 10.
		PlayerPrefs.SetInt("Progress", 10);
		Do("tap BackToMode2", "wait 0.1");
		Round("Normal", 10);
		Breaks(10);
		Assert.Contains("texts: 55 | <3 | <3 | <3 | 55", Do("back", "wait 2"));
		Assert.Equal(55, PlayerPrefs.GetInt("HighscoreUnlock10", 0));
		Assert.Equal(10, PlayerPrefs.GetInt("Progress", 0));
	}

	[Fact]
	public void CancelClosesTheResetPopupAndKeepsTheScores() {
		PlayerPrefs.SetInt("HighscoreUnlock2", 5);
		Launch();
		Do("tap Settings", "tap PopUpResetScores", "wait 1.2");
		Assert.DoesNotContain("CancelResetScores", Do("tap CancelResetScores", "wait 1.2"));
		Assert.Equal(5, PlayerPrefs.GetInt("HighscoreUnlock2", 0));
		Assert.Equal(5, GameMode.highScores[0, 0]);
		// After a cancel, the popup can open again.
		Assert.Contains("CancelResetScores", Do("tap PopUpResetScores", "wait 1.2"));
	}

	[Fact]
	public void PlayGamesGetsTheRegisteredIds() {
		Launch();
		Round("Normal", 2);
		Breaks(10);
		Do("back", "wait 2", "tap BackToMode2", "wait 0.1");
		Round("TimeTrial", 2);
		Break();
		Do("back", "wait 2", "tap BackToMode2", "wait 0.1");
		// Survival level 3 is open because the first Normal round raised Progress to 3.
		Round("Survival", 3);
		Break();
		Do("back", "wait 2");
		// Ids are numbered one below the level: Normal level 2 gives UNLOCK_LVL_2 for the unlock
		// but LEADERBOARD_LVL_1, and Survival level 3 gives SURVIVAL_LVL_2.
		Assert.Equal(new[] { GooglePlayGameServices.ACHIEVEMENT_UNLOCK_LVL_2 }, Client.achievements);
		Assert.Equal(new[] { GooglePlayGameServices.LEADERBOARD_LVL_1, GooglePlayGameServices.LEADERBOARD_TIME_LVL_1,
			GooglePlayGameServices.LEADERBOARD_SURVIVAL_LVL_2 }, Client.scores.Keys);
	}
}
