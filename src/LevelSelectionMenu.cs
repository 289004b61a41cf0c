/*
 * Runs the level-selection screen. Start signs in to Play Games when the connection test does not
 * report an error, loads saved progress, touch count and highscores into GameMode's static fields,
 * and unlocks or hides level cubes. Clicking a level loads the game scene with that level.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectionMenu : MonoBehaviour {
	
	public List<GameObject> cubes;
	public Texture unlockedTexture;
	public List<GameObject> modeNames;
	
	public AnimationClip M2L;//menu a seleccion de niveles
	public AnimationClip L2M;//seleccion de niveles a menu
	
	public TextMesh highscoreNum;
	
	void Update(){
		if(Input.GetMouseButtonUp(0)){
			// Hits are limited by a layer mask and 100000 units, and the hit collider must carry a
			// LevelSelectionButton or GetComponent returns null.
			if(Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition),out  rch, 100000f,0x0100)){
				LevelSelected(rch.collider.GetComponent<LevelSelectionButton>().level);
			}
		}
	}

	RaycastHit rch;
	void Start(){
		if(Network.TestConnection() != ConnectionTesterStatus.Error)
		{		
			User.hasLogged = PlayerPrefs.GetInt("HasLogged", 0);
			User.notFirstTime = PlayerPrefs.GetInt("NotFirstTime",0);
			GooglePlayGames.PlayGamesPlatform.Activate();
			// On first launch, sign-in is tried once and NotFirstTime is saved whatever the
			// result; later launches try again only if a sign-in once succeeded.
			if(User.notFirstTime == 0 && User.isLogged == 0){
				Social.localUser.Authenticate((bool success) => {
					if(success){
						User.isLogged = 1;User.hasLogged = 1;PlayerPrefs.SetInt("HasLogged",1);
					}
				});
				
				PlayerPrefs.SetInt("NotFirstTime",1);
			}	else if(User.hasLogged == 1 && User.isLogged == 0){
				Social.localUser.Authenticate((bool success) => {
					if(success){
						User.isLogged = 1;
					}
				});
			}
		}
		User.showTutorial = PlayerPrefs.GetInt("ShowTutorial",1);
		GameMode.progress = PlayerPrefs.GetInt("Progress",2);
		GameMode.touches = PlayerPrefs.GetInt("Touches",11);
		// Highscores load only once per run, while the static table is null; rows are 0 unlock, 1
		// time trial, 2 survival, and column i holds level i+2.
		if(GameMode.highScores == null){
			GameMode.highScores = new int[3,cubes.Count];
			for(int i=0; i< cubes.Count; ++i){
				GameMode.highScores[2,i] = PlayerPrefs.GetInt("HighscoreSurvival"+(i+2),0);
			}
			for(int i=0; i< cubes.Count; ++i){
				GameMode.highScores[0,i] = PlayerPrefs.GetInt("HighscoreUnlock"+(i+2),0);
			}
			for(int i=0; i< cubes.Count; ++i){
				GameMode.highScores[1,i] = PlayerPrefs.GetInt("HighscoreTimeTrial"+(i+2),0);
			}
			GameMode.unlockScores = new int[9]{50,50,50,50,50,50,50,50,50};
		}

		// With progress 2 only cube 0 is unlocked, and each step of progress above that unlocks
		// one more.
		for(int i=0; i< GameMode.progress-1; ++i){
			cubes[i].renderer.material.mainTexture = unlockedTexture;
			cubes[i].renderer.material.color = Color.white;
			cubes[i].collider.enabled = true;
		}
		// Cubes from index touches-1 to 9 are hidden; with the default of 11 touches, none are.
		for(int i=GameMode.touches-1;i<10;++i){
			cubes[i].SetActive(false);
		}
	}

	public void ModeSelected(GameMode.Modes m){
		Debug.Log(m);
		switch(m){
		case GameMode.Modes.Survival:
			modeNames[1].SetActive(true);
			modeNames[0].SetActive(false);
			modeNames[2].SetActive(false);
			animation.clip = M2L;
			break;
		case GameMode.Modes.TimeTrial:
			modeNames[2].SetActive(true);
			modeNames[1].SetActive(false);
			modeNames[0].SetActive(false);
			animation.clip = M2L;
			break;
		case GameMode.Modes.Unlock:
			modeNames[0].SetActive(true);
			modeNames[1].SetActive(false);
			modeNames[2].SetActive(false);
			animation.clip = M2L;
			break;
		default:
			animation.clip = L2M;
			break;
		}
		animation.Play();
	}

	public void LevelSelected(int level){
		GameMode.level = level;
		Application.LoadLevel(Levels.GAME);
	}

	public void ShowScore(int nivel){
		if(nivel == -1){
			highscoreNum.text = "-";
			return;
		}
		// The mode's number minus one picks the row, and level 2 reads column 0; a level of -1
		// shows a dash instead.
		highscoreNum.text = GameMode.highScores[(int)GameMode.mode-1, nivel -2].ToString();
	}

}
