/*
 * Holds the string identifiers for Play Games achievements and leaderboards as constants grouped
 * by kind: ten level-unlock achievements numbered 2 to 11, and three sets of ten leaderboards
 * numbered 1 to 10, one plain, one for time and one for survival. The class has no state or
 * methods. Because these are const, each value is copied into every assembly that uses it at
 * compile time, so changing a value means recompiling those users.
 */
using UnityEngine;
using GooglePlayGames;

public class GooglePlayGameServices{
	
	/// <summary>
	/// Achievement numbers run from 2 to 11, one per level unlock, and there is no level 1
	/// achievement.
	/// </summary>
	public const string ACHIEVEMENT_UNLOCK_LVL_2 = "ACHIEVEMENT_ID_UNLOCK_LVL_2";
	public const string ACHIEVEMENT_UNLOCK_LVL_3 = "ACHIEVEMENT_ID_UNLOCK_LVL_3";
	public const string ACHIEVEMENT_UNLOCK_LVL_4 = "ACHIEVEMENT_ID_UNLOCK_LVL_4";
	public const string ACHIEVEMENT_UNLOCK_LVL_5 = "ACHIEVEMENT_ID_UNLOCK_LVL_5";
	public const string ACHIEVEMENT_UNLOCK_LVL_6 = "ACHIEVEMENT_ID_UNLOCK_LVL_6";
	public const string ACHIEVEMENT_UNLOCK_LVL_7 = "ACHIEVEMENT_ID_UNLOCK_LVL_7";
	public const string ACHIEVEMENT_UNLOCK_LVL_8 = "ACHIEVEMENT_ID_UNLOCK_LVL_8";
	public const string ACHIEVEMENT_UNLOCK_LVL_9 = "ACHIEVEMENT_ID_UNLOCK_LVL_9";
	public const string ACHIEVEMENT_UNLOCK_LVL_10 = "ACHIEVEMENT_ID_UNLOCK_LVL_10";
	public const string ACHIEVEMENT_UNLOCK_LVL_11 = "ACHIEVEMENT_ID_UNLOCK_LVL_11";

	//Leaderboards
	public const string LEADERBOARD_LVL_1 = "LEADERBOARD_ID_LVL_1";
	/// <summary>
	/// The plain leaderboard group runs from 1 to 10, one step below the achievement numbering; its
	/// level 1 entry sits just above under the group heading.
	/// </summary>
	public const string LEADERBOARD_LVL_2 = "LEADERBOARD_ID_LVL_2";
	public const string LEADERBOARD_LVL_3 = "LEADERBOARD_ID_LVL_3";
	public const string LEADERBOARD_LVL_4 = "LEADERBOARD_ID_LVL_4";
	public const string LEADERBOARD_LVL_5 = "LEADERBOARD_ID_LVL_5";
	public const string LEADERBOARD_LVL_6 = "LEADERBOARD_ID_LVL_6";
	public const string LEADERBOARD_LVL_7 = "LEADERBOARD_ID_LVL_7";
	public const string LEADERBOARD_LVL_8 = "LEADERBOARD_ID_LVL_8";
	public const string LEADERBOARD_LVL_9 = "LEADERBOARD_ID_LVL_9";
	public const string LEADERBOARD_LVL_10 = "LEADERBOARD_ID_LVL_10";

	//Leaderboards Time
	public const string LEADERBOARD_TIME_LVL_1 = "LEADERBOARD_ID_TIME_LVL_1";
	/// <summary>
	/// Time leaderboards repeat the 1 to 10 numbering, so the same level number picks the matching
	/// board in each group.
	/// </summary>
	public const string LEADERBOARD_TIME_LVL_2 = "LEADERBOARD_ID_TIME_LVL_2";
	public const string LEADERBOARD_TIME_LVL_3 = "LEADERBOARD_ID_TIME_LVL_3";
	public const string LEADERBOARD_TIME_LVL_4 = "LEADERBOARD_ID_TIME_LVL_4";
	public const string LEADERBOARD_TIME_LVL_5 = "LEADERBOARD_ID_TIME_LVL_5";
	public const string LEADERBOARD_TIME_LVL_6 = "LEADERBOARD_ID_TIME_LVL_6";
	public const string LEADERBOARD_TIME_LVL_7 = "LEADERBOARD_ID_TIME_LVL_7";
	public const string LEADERBOARD_TIME_LVL_8 = "LEADERBOARD_ID_TIME_LVL_8";
	public const string LEADERBOARD_TIME_LVL_9 = "LEADERBOARD_ID_TIME_LVL_9";
	public const string LEADERBOARD_TIME_LVL_10 = "LEADERBOARD_ID_TIME_LVL_10";

	//Leaderboards SurvivalMode
	public const string LEADERBOARD_SURVIVAL_LVL_1 = "LEADERBOARD_ID_SURVIVAL_LVL_1";
	/// <summary>
	/// Survival leaderboards follow the same 1 to 10 scheme; each string is used as-is as the ID,
	/// so it must match exactly.
	/// </summary>
	public const string LEADERBOARD_SURVIVAL_LVL_2 = "LEADERBOARD_ID_SURVIVAL_LVL_2";
	public const string LEADERBOARD_SURVIVAL_LVL_3 = "LEADERBOARD_ID_SURVIVAL_LVL_3";
	public const string LEADERBOARD_SURVIVAL_LVL_4 = "LEADERBOARD_ID_SURVIVAL_LVL_4";
	public const string LEADERBOARD_SURVIVAL_LVL_5 = "LEADERBOARD_ID_SURVIVAL_LVL_5";
	public const string LEADERBOARD_SURVIVAL_LVL_6 = "LEADERBOARD_ID_SURVIVAL_LVL_6";
	public const string LEADERBOARD_SURVIVAL_LVL_7 = "LEADERBOARD_ID_SURVIVAL_LVL_7";
	public const string LEADERBOARD_SURVIVAL_LVL_8 = "LEADERBOARD_ID_SURVIVAL_LVL_8";
	public const string LEADERBOARD_SURVIVAL_LVL_9 = "LEADERBOARD_ID_SURVIVAL_LVL_9";
	public const string LEADERBOARD_SURVIVAL_LVL_10 = "LEADERBOARD_ID_SURVIVAL_LVL_10";
}
