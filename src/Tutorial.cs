/*
 * When User.showTutorial is set, Awake clears it, saves that and places the object at pos; 20
 * seconds later it slides down for 3 seconds and is destroyed. Otherwise it is destroyed at once.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	bool bajando;
	public float speed;
	public Transform pos;

	// Use this for initialization
	void Awake () {
		if(User.showTutorial > 0){
			User.showTutorial = 0; PlayerPrefs.SetInt("ShowTutorial", 0 );
			transform.position = pos.position;
			Invoke ("Bajar", 20);
		} else {
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(bajando){
			transform.position += Vector3.down * Time.deltaTime * speed;
		}
	}

	void Bajar(){
		bajando = true;
		Invoke("Remover", 3);
	}

	void Remover(){
		Destroy(gameObject);
	}
}
