using UnityEngine;

public class ReturnToPoolByTime : MonoBehaviour {

	public float time;
	float temp;
	public PoolObject<GameObject> pO;

	// Use this for initialization
	void OnEnable () {
		temp = time;
	}
	
	// Update is called once per frame
	void Update () {
		temp -= Time.deltaTime;
		if(temp < 0 ){
			pO.pool.ReturnObjectToPool(gameObject);
		}
	}
}
