/*
 * Time Trial game mode: a countdown from initialTime ends the round, each broken cube adds half a
 * second and scores the current combo, and each Miss costs four seconds and resets the combo. End
 * reports lives lost, moves the spawned timer text to 9999 on every axis and shows the score
 * screen.
 */
using UnityEngine;

public class TimeTrial : GameMode {

	public TextMesh timeTM;
	public GameObject time;

	public float initialTime = 30;
	public float timeLeft;
	public int livesLost;

	// Use this for initialization
	void Start () {

		timeLeft = initialTime;
		timeTM = (GameObject.Instantiate(time, new Vector3(-3.326049f,-2.583997f,0.7093607f), Quaternion.identity) as GameObject).GetComponent<TextMesh>();

	}
	
	// Update is called once per frame
	void Update () {
		comboTimer += Time.deltaTime;
		timeLeft -= Time.deltaTime;
		// The cast truncates, so 2.9 seconds shows as 2.
		timeTM.text = ((int)timeLeft).ToString();
		if(timeLeft < 0){
			End();
		}
	}

	public override void CubeBroken () {
		timeLeft += 0.5f;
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
		timeLeft -= 4;
		comboAmount = 1;
		livesLost++;
	}

	public override void End(){
		base.End();

		GoogleAnalyticsHandler.instance.SendEvent("Game", "Time Trial", "Level " + (GameMode.level-1) + " Lives Lost", livesLost);
		timeTM.gameObject.transform.position = Vector3.one * 9999;
		scoreScreen.PopUp(_puntos, GameMode.mode);
		manager.Saturate();
		manager.enabled = false;
		this.enabled = false;
	}
}
