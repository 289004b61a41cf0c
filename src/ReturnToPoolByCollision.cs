/*
 * Returns its own GameObject to the pool through pO on a collision with an object whose layer bit
 * is set in mask.
 */
using UnityEngine;

public class ReturnToPoolByCollision : MonoBehaviour {


	public PoolObject<GameObject> pO;

	public LayerMask mask;
	public int id;

	void OnCollisionEnter (Collision c) {
		if((mask.value & (1 << c.gameObject.layer))!= 0 && c.gameObject){
			ReturnToPool();
		}
	}

	public void ReturnToPool(){
		pO.pool.ReturnObjectToPool(gameObject);
	}
}
