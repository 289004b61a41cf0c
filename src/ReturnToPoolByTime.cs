using UnityEngine;

public class ReturnToPoolByTime : MonoBehaviour {

	public float time;
	float temp;
	public PoolObject<GameObject> pO;

	// Use this for initialization
	void Start () {
		temp = time;
	}
	
	// Update is called once per frame
	void Update () {
		// temp is set only in Start, so on reuse the countdown is not restarted, and it keeps
		// returning the object on every frame.
		temp -= Time.deltaTime;
		if(temp < 0 ){
			pO.pool.ReturnObjectToPool(gameObject);
		}
	}
}
