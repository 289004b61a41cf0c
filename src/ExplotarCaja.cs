/*
 * Explode gathers every child piece at the parent's position with zero velocity and shows it; once
 * the timer passes 3 seconds, Update hides all pieces again. Calling Explode mid-cycle restarts
 * the timer.
 */
using UnityEngine;

public class ExplotarCaja : MonoBehaviour {

	public GameObject go;
	bool isActive;
	public float timer;
	
	// Update is called once per frame
	void Update () {
		if(isActive){
			timer += Time.deltaTime;
			if(timer > 3){
				foreach(Transform trans in go.transform){
					trans.gameObject.SetActive(false);
				}
				isActive = false;
			}
		}
	}
	public void Explode(){
		go.SetActive(false);
		JuntarPiezasYExplotar();
		go.SetActive(true);
		timer = 0;
		isActive = true;
	}

	void JuntarPiezasYExplotar(){
		foreach(Transform trans in go.transform){
			trans.gameObject.SetActive(true);
			trans.position = go.transform.position;
			trans.rigidbody.velocity = Vector3.zero;
		}
	}
}
