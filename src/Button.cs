/*
 * Handles a clicked menu button by playing its sound, if any, then acting on its type: loading a
 * scene by its Levels index, quitting, playing a popup animation, or resetting saved data. Hover
 * enter and exit play the named clip forward and backward.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public enum Buttons{
		Exit,
		BackToMode,
		Settings,	//options de toucar
		ResetTouchCount,
		ResetHighscores,
		HowToPlay,
		BackToMode2,
		PopUpResetScores,
		CancelResetScores,
		Retry
	}
	public Buttons type;
	public AudioSource aS;
	public Animation anim;
	public Animation auxAnim;

	public string animName;

	void OnMouseUp(){
		if(aS != null)
			aS.Play();
		switch(type){
		case Buttons.BackToMode:
			Debug.Log("Back To Mode");
			Application.LoadLevel(Levels.MENU);
			break;
		case Buttons.BackToMode2:
			Application.LoadLevel(Levels.MENU);
			break;
		case Buttons.Exit:
			Application.Quit();
			break;
		case Buttons.Settings:
			Application.LoadLevel(Levels.OPTIONS);
			break;
		case Buttons.HowToPlay:
			Application.LoadLevel(Levels.HOW_TO_PLAY);
			break;
		case Buttons.PopUpResetScores:
			auxAnim.Play();
			break;
		case Buttons.CancelResetScores:
			auxAnim.Play();
			break;
		case Buttons.Retry:
			Debug.Log("Retry");
			Application.LoadLevel(Application.loadedLevel);
			break;
		case Buttons.ResetHighscores:
			// Saved highscore keys are suffixed 2 through 11, the same (i+2) offset
			// LevelSelectionMenu uses when loading them.
			for(int i = 0; i< 10; ++i){
				PlayerPrefs.SetInt("HighscoreSurvival"+(i+2),0);
			}
			for(int i=0; i< 10; ++i){
				PlayerPrefs.SetInt("HighscoreUnlock"+(i+2),0);
			}
			for(int i=0; i< 10; ++i){
				PlayerPrefs.SetInt("HighscoreTimeTrial"+(i+2),0);
			}
			// The in-memory table is cleared too, because LevelSelectionMenu reloads it from
			// PlayerPrefs only while it is null.
			for(int i =0; i< GameMode.highScores.GetLength(0); ++i){
				for(int j =0; j< GameMode.highScores.GetLength(1); ++j){
					GameMode.highScores[i,j] = 0;
				}
			}
		
			PlayerPrefs.SetInt("ShowTutorial",1);
			GameMode.progress = 2;
			PlayerPrefs.SetInt("Progress",2);
			auxAnim.Play();
			break;
		case Buttons.ResetTouchCount:
			PlayerPrefs.SetInt("Touches",-1);
			Application.LoadLevel(Levels.TOUCH_DETECTION);
			break;
		}
	}

	void OnMouseEnter(){
		if(anim != null){
			Debug.Log(this.gameObject.name);
			anim[animName].speed = 1;
			anim.Play();
		}
	}

	void OnMouseExit(){
		if(anim != null){
			// A speed of -1 makes Play run the clip in reverse, undoing the hover-enter effect.
			anim[animName].speed = -1;
			anim.Play();
		}
	}
}
