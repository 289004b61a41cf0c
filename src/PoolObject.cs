/*
 * Wraps one pooled value with a link to its pool; every assignment to active, even of an unchanged
 * value, runs the init callback for true or finalize for false.
 */
using UnityEngine;

public class PoolObject<T>  {

	private Pool<T> _pool;
	public Pool<T> pool {
		get{
			return _pool;
		}
	}

	public delegate void PoolCallback(T go);
	public PoolCallback initializationCallback;
	public PoolCallback finalizationCallback;



	private T _object;
	public T obj{
		get{
			return _object;
		}
	}

	private bool _active;
	public bool active { 
		set{
			_active = value;
			if (_active) {
				if(initializationCallback != null)
					initializationCallback(_object);
			} else { 
				if(finalizationCallback != null)
					finalizationCallback(_object);
			}
			
		} 
		get{
			return _active;
		}
	}
	
	public PoolObject( T go, PoolCallback init, PoolCallback fin, Pool<T> p ) {
		_object = go;
		initializationCallback = init;
		finalizationCallback = fin;
		// So finalize runs once on creation, before _pool is set.
		active = false;
		_pool = p;
	}
}
