/*
 * Game mode with both lives and a countdown: the round ends when lives reach zero or timeLeft
 * drops below zero. Init sets both counters, spawns the timer text that Update writes to and
 * fetches the Lives component that Miss calls.
 */
using UnityEngine;

public class Unlocker : GameMode {
	
	int _livesLeft;

	public int livesLeft {
		get {
			return _livesLeft;
		}
	}

	public int initialLives = 3;
	public float initialTime = 60;
	public TextMesh timeTM;
	public GameObject time;
	public GameObject iconLives;
	public Lives l;

	public float timeLeft;

	public override void Init () {
		_livesLeft = initialLives;
		timeLeft = initialTime;
		timeTM = (GameObject.Instantiate(time, new Vector3(-3.326049f,-1.849881f,0.7093607f), Quaternion.identity) as GameObject).GetComponent<TextMesh>();
		iconLives.SetActive(true);
		l = iconLives.GetComponent<Lives>();
	}

	void Update() {
		comboTimer += Time.deltaTime;
		timeLeft -= Time.deltaTime;
		timeTM.text = ((int)timeLeft).ToString();
		if(timeLeft < 0){
			End();
		}
	}

	public override void CubeBroken () {
		if(comboTimer < comboTime){
			comboAmount++;
			if(comboAmount > maxComboAmount){
				maxComboAmount = comboAmount;
			}
		} else {
				comboAmount = 1;
		}
		
		_puntos += comboAmount;
		comboTimer = 0;
	}

	public override void Miss () {
		comboAmount = 1;
		_livesLeft--;
		l.RestarVida();
		if(_livesLeft <= 0){
			End ();
		}
	}
	
	public override void End(){

		base.End();

		// Remaining time goes out in tenths of a second; after a timeout it is slightly negative,
		// so -0.02 s sends 0, and after losing all lives with 12.34 s left it sends 123.
		GoogleAnalyticsHandler.instance.SendTiming("Normal", (long)(timeLeft*10), "Level " + (GameMode.level-1), "Time Left");

		timeTM.gameObject.transform.position = Vector3.one * 9999;
		scoreScreen.PopUp(_puntos, GameMode.mode);
		manager.Saturate();
		manager.enabled = false;
		this.enabled = false;
	}

}
