/*
 * Survival game mode: the round ends once the lives set in Init run out, each Miss costing one and
 * resetting the combo.
 */
using UnityEngine;

public class Survival : GameMode {

	int _livesLeft;

	public int livesLeft {
		get {
			return _livesLeft;
		}
	}

	public int initialLives = 3;
	public  GameObject iconLives;
	public Lives l;

	float time;

	public override void Init () {
		_livesLeft = initialLives;
		iconLives.SetActive(true);
		l = iconLives.GetComponent<Lives>();
	}

	void Update() {
		comboTimer += Time.deltaTime;
		time += Time.deltaTime;
	}
	
	public override void CubeBroken () {
		// A slow break scores 1; each break within comboTime of the last scores one more: 2, 3 and
		// so on.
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

		// Play time is sent in tenths of a second: 12.34 s becomes 123.
		GoogleAnalyticsHandler.instance.SendTiming("Survival", (long)(time*10), "Level " + (GameMode.level-1), "Time Played");

		base.End();
		scoreScreen.PopUp(_puntos, GameMode.mode);
		manager.Saturate();
		manager.enabled = false;
		this.enabled = false;
	}
}
