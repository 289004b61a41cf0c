/*
 * Shows the end-of-round score screen. PopUp refreshes the background, plays the screen animation,
 * saves a new high score for the mode and level to GameMode and PlayerPrefs, may advance unlock
 * progress, and for a logged-in user reports achievements, an analytics event and a leaderboard
 * score. AddNewHighscore and AddNewLevel later play their effects only if PopUp set the matching
 * flag.
 */
using UnityEngine;

public class ScoreScreen : MonoBehaviour {

	public TextMesh scoreTextMesh;
	/// <summary>
	/// Only ever set to true here, so a second PopUp on the same instance keeps earlier results.
	/// </summary>
	bool newHS, newL;
	public GameObject newHighscoreGO;
	public GameObject particlesScore;
	public GameObject newLevelUnlockedGO;
	public GameObject particlesLvl;

	public BackgroundManager bgm;

	int lastScore;

	public void PopUp(int score, GameMode.Modes mode) {
		bgm.enabled = true;
		bgm.Init ();
		bgm.enabled = false;
		animation.Play ();

		// Rows are read as (int)mode - 1 but written below as 0, 1 and 2 for Unlock, TimeTrial and
		// Survival, so read and write meet only if those enum values are 1, 2 and 3; columns are
		// level - 2, so level 2 uses column 0.
		if(score > GameMode.highScores[ (int) (mode) -1, GameMode.level - 2 ]){ //-1 porque no corresponden enum mode NONE, NORMAL, TIMETRIAL, SURVIVAL
			
			newHS = true;

			switch(mode){
			
			case GameMode.Modes.TimeTrial:

				// PlayerPrefs keys use the raw level, so Time Trial on level 3 saves
				// HighscoreTimeTrial3 while the array uses column 1.
				PlayerPrefs.SetInt("HighscoreTimeTrial" + GameMode.level, score );
				GameMode.highScores[1, GameMode.level - 2] = score;

				break;

			case GameMode.Modes.Unlock:

				PlayerPrefs.SetInt("HighscoreUnlock" + GameMode.level, score );
				GameMode.highScores[0, GameMode.level - 2] = score;

				break;

			case GameMode.Modes.Survival:

				PlayerPrefs.SetInt("HighscoreSurvival" + GameMode.level, score );
				GameMode.highScores[2, GameMode.level - 2] = score;

				break;

			}

			// Sits inside the high-score branch: progress advances only if this is also a new high
			// score, the level is the furthest reached and below 10, and the score meets
			// unlockScores[level - 1].
			if(mode == GameMode.Modes.Unlock && GameMode.level == GameMode.progress 
				&& GameMode.level < 10 && score >= GameMode.unlockScores[GameMode.level - 1]){

				GameMode.progress += 1;
				PlayerPrefs.SetInt("Progress", GameMode.progress);

				newL = true;
			}
		}
		
		scoreTextMesh.text = score.ToString();
		
		// Unlike the progress check, this runs for any qualifying score, so the achievement is
		// reported again on each such replay.
		if(mode == GameMode.Modes.Unlock && GameMode.level < 10 && score >= GameMode.unlockScores[GameMode.level - 1]){

			if(User.isLogged > 0){
				
				string levelindex = string.Empty;
				switch(GameMode.level){
				case 2: { levelindex = GooglePlayGameServices.ACHIEVEMENT_UNLOCK_LVL_2;  break; }
				case 3: { levelindex = GooglePlayGameServices.ACHIEVEMENT_UNLOCK_LVL_3;  break; }
				case 4: { levelindex = GooglePlayGameServices.ACHIEVEMENT_UNLOCK_LVL_4;  break; }
				case 5: { levelindex = GooglePlayGameServices.ACHIEVEMENT_UNLOCK_LVL_5; break; }
				case 6: { levelindex = GooglePlayGameServices.ACHIEVEMENT_UNLOCK_LVL_6; break; }
				case 7: { levelindex = GooglePlayGameServices.ACHIEVEMENT_UNLOCK_LVL_7; break; }
				case 8: { levelindex = GooglePlayGameServices.ACHIEVEMENT_UNLOCK_LVL_8; break; }
				case 9: { levelindex = GooglePlayGameServices.ACHIEVEMENT_UNLOCK_LVL_9; break; }
				case 10: { levelindex = GooglePlayGameServices.ACHIEVEMENT_UNLOCK_LVL_10; break; }
				case 11: { levelindex = GooglePlayGameServices.ACHIEVEMENT_UNLOCK_LVL_11; break; }
				}
				
				// The result is ignored, so a failed report is neither retried nor shown.
				Social.ReportProgress(levelindex, 100.0f, (bool success) => {
					});
				
			}
			
		}
		
		if(User.isLogged > 0){
			
			string gpsIds = string.Empty;
			
			if(mode == GameMode.Modes.Unlock){
				
				// Leaderboard constants are numbered one below the level, so level 2 reports to
				// LEADERBOARD_LVL_1; other levels leave gpsIds at string.Empty.
				switch(GameMode.level){
				case 2: { gpsIds = GooglePlayGameServices.LEADERBOARD_LVL_1; break; }
				case 3: { gpsIds = GooglePlayGameServices.LEADERBOARD_LVL_2; break; }
				case 4: { gpsIds = GooglePlayGameServices.LEADERBOARD_LVL_3; break; }
				case 5: { gpsIds = GooglePlayGameServices.LEADERBOARD_LVL_4; break; }
				case 6: { gpsIds = GooglePlayGameServices.LEADERBOARD_LVL_5; break; }
				case 7: { gpsIds = GooglePlayGameServices.LEADERBOARD_LVL_6; break; }
				case 8: { gpsIds = GooglePlayGameServices.LEADERBOARD_LVL_7; break; }
				case 9: { gpsIds = GooglePlayGameServices.LEADERBOARD_LVL_8; break; }
				case 10: { gpsIds = GooglePlayGameServices.LEADERBOARD_LVL_9; break; }
				case 11: { gpsIds = GooglePlayGameServices.LEADERBOARD_LVL_10; break; }
				}
				
			} else if(mode == GameMode.Modes.TimeTrial){
				
				switch(GameMode.level){
				case 2: { gpsIds = GooglePlayGameServices.LEADERBOARD_TIME_LVL_1; break; }
				case 3: { gpsIds = GooglePlayGameServices.LEADERBOARD_TIME_LVL_2; break; }
				case 4: { gpsIds = GooglePlayGameServices.LEADERBOARD_TIME_LVL_3; break; }
				case 5: { gpsIds = GooglePlayGameServices.LEADERBOARD_TIME_LVL_4; break; }
				case 6: { gpsIds = GooglePlayGameServices.LEADERBOARD_TIME_LVL_5; break; }
				case 7: { gpsIds = GooglePlayGameServices.LEADERBOARD_TIME_LVL_6; break; }
				case 8: { gpsIds = GooglePlayGameServices.LEADERBOARD_TIME_LVL_7; break; }
				case 9: { gpsIds = GooglePlayGameServices.LEADERBOARD_TIME_LVL_8; break; }
				case 10: { gpsIds = GooglePlayGameServices.LEADERBOARD_TIME_LVL_9; break; }
				case 11: { gpsIds = GooglePlayGameServices.LEADERBOARD_TIME_LVL_10; break; }
				}
				
			} else if(mode == GameMode.Modes.Survival){
				
				switch(GameMode.level){
				case 2: { gpsIds = GooglePlayGameServices.LEADERBOARD_SURVIVAL_LVL_1; break; }
				case 3: { gpsIds = GooglePlayGameServices.LEADERBOARD_SURVIVAL_LVL_2; break; }
				case 4: { gpsIds = GooglePlayGameServices.LEADERBOARD_SURVIVAL_LVL_3; break; }
				case 5: { gpsIds = GooglePlayGameServices.LEADERBOARD_SURVIVAL_LVL_4; break; }
				case 6: { gpsIds = GooglePlayGameServices.LEADERBOARD_SURVIVAL_LVL_5; break; }
				case 7: { gpsIds = GooglePlayGameServices.LEADERBOARD_SURVIVAL_LVL_6; break; }
				case 8: { gpsIds = GooglePlayGameServices.LEADERBOARD_SURVIVAL_LVL_7; break; }
				case 9: { gpsIds = GooglePlayGameServices.LEADERBOARD_SURVIVAL_LVL_8; break; }
				case 10: { gpsIds = GooglePlayGameServices.LEADERBOARD_SURVIVAL_LVL_9; break; }
				case 11: { gpsIds = GooglePlayGameServices.LEADERBOARD_SURVIVAL_LVL_10; break; }
				}
				
			}

			string gamemode;

			// Uses the static GameMode.mode, not the mode parameter, and labels anything other
			// than Survival or Unlock as Time Trial.
			if(GameMode.mode == GameMode.Modes.Survival)
				gamemode = "Survival";
			else if(GameMode.mode == GameMode.Modes.Unlock)
				gamemode = "Normal";
			else
				gamemode = "Time Trial";


			// Sends the level one lower, as the leaderboards number it, so level 2 goes out as
			// Level 1.
			GoogleAnalyticsHandler.instance.SendEvent("Game", gamemode, "Level " + (GameMode.level-1) + " Score", score);



			Social.ReportScore(score, gpsIds, (bool success) => {
			});
		}

	}

	public void AddScoreNumber(){
		scoreTextMesh.animation.Play();
	}

	public void AddNewHighscore(){
		if(newHS){
			newHighscoreGO.animation.Play();
			newHighscoreGO.GetComponent<PositiveFeedback>().enabled = true;
			particlesScore.SetActive(true);
		}
	}

	public void AddNewLevel(){
		if(newL){
			newLevelUnlockedGO.animation.Play();
			newLevelUnlockedGO.GetComponent<PositiveFeedback>().enabled = true;
			particlesLvl.SetActive(true);
		}
	}

}
