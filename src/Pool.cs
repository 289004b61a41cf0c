/*
 * Keeps reusable objects wrapped in PoolObject instances, split into an active and an inactive
 * list; moving a wrapper between them sets its active flag, which fires the init or finalize
 * callback. An empty pool grows through the factory only when isDinamic is true, and otherwise
 * GetPoolObject returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pool<T>  {
	public delegate T CallbackFactory();

	private List<PoolObject<T>> poolListActive;
	private List<PoolObject<T>> poolListInactive;

	private bool isDinamic = false;
	private int objectInPool;
	private PoolObject<T>.PoolCallback  init = null;
	private PoolObject<T>.PoolCallback  finalize = null;
	private CallbackFactory _factoryMethod = null;
	
	public Pool( CallbackFactory factoryMethod, PoolObject<T>.PoolCallback init, PoolObject<T>.PoolCallback fin, bool isDinamic = false ){		
		this.isDinamic = isDinamic;
		_factoryMethod = factoryMethod;

		poolListActive   = new List<PoolObject<T>>();
		poolListInactive = new List<PoolObject<T>>();
		this.init = init;
		this.finalize = fin;
		

	}
	
	/// <summary>
	/// Ignores wrappers not in the active list, so a second return does not run finalize twice.
	/// </summary>
	public void ReturnPoolObjectToPool(PoolObject<T> obj) {
		if (poolListActive.Contains(obj)) {
			poolListActive.RemoveAt(poolListActive.IndexOf(obj));
			poolListInactive.Add(obj);
			obj.active = false;
		}
	}

	public void ReturnObjectToPool(T obje) {
		for(int i = 0;i<poolListActive.Count;i++){
			if(ReferenceEquals(poolListActive[i].obj,obje)){ //cmp ref
				ReturnPoolObjectToPool(poolListActive[i]);
				break;
			}
		}
	}
	
	public PoolObject<T> GetPoolObject() {
		if (poolListInactive.Count > 0) {
			PoolObject<T> tempPooledObject = poolListInactive[0];
			poolListInactive.RemoveAt(0);
			tempPooledObject.active = true;
			poolListActive.Add(tempPooledObject);
			return tempPooledObject;
		} else if(isDinamic){
			AddPoolObject();
			return GetPoolObject();
		} else {
			return null;
		}
	}
	
	private PoolObject<T> AddPoolObject() {
		PoolObject<T> tempPooledObject = new PoolObject<T>(_factoryMethod(),init,finalize,this );
		poolListInactive.Add(tempPooledObject);
		return tempPooledObject;
	}
}
