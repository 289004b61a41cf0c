/*
 * While active, flips the sign of the z scale every intervalTime seconds and hides the renderer
 * once totalTime has run out. Activate shows the renderer and restarts the total countdown but not
 * the interval one.
 */
using UnityEngine;

public class Rayo : MonoBehaviour {

	public float totalTime, totalTimeTemp;
	public float intervalTime;
	float intervalTimeTemp;

	bool isActive;
	Vector3 s;

	void Start () {
		s = transform.localScale;
	}

	void Update () {

		if(isActive){
			
			totalTimeTemp -= Time.deltaTime;
			intervalTimeTemp -= Time.deltaTime;

			if(totalTimeTemp < 0){
				isActive = false;
				renderer.enabled = false;
			}


			if(intervalTimeTemp < 0){
				
				intervalTimeTemp = intervalTime;

				s.z *= -1;
				transform.localScale = s;

			}
		}
	}

	public void Activate(){

		s= transform.localScale;

		isActive = true;
		totalTimeTemp = totalTime;
		renderer.enabled = true;
	}
}
