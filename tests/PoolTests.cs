using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scripts share static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PoolTests {
	[Fact]
	public void ObjectsGoBackToTheirPoolByTimeAndByCollision() {
		GameObject prefab = null;
		Engine.Start(new List<Action> { () => {
			prefab = new GameObject("Box");
			prefab.AddComponent<ReturnToPoolByTime>().time = 0.5f;
			prefab.AddComponent<ReturnToPoolByCollision>();
			Engine.Asset(prefab);
		} });
		Pool<GameObject> pool = new Pool<GameObject>(() => (GameObject)UnityEngine.Object.Instantiate(prefab), go => go.SetActive(true), go => go.SetActive(false), true);
		PoolObject<GameObject> byTime = pool.GetPoolObject(), byCollision = pool.GetPoolObject();
		Assert.NotSame(byTime.obj, byCollision.obj);
		Assert.True(byTime.obj.activeSelf);

		byTime.obj.GetComponent<ReturnToPoolByTime>().pO = byTime;
		byCollision.obj.GetComponent<ReturnToPoolByTime>().enabled = false;
		byCollision.obj.GetComponent<ReturnToPoolByCollision>().pO = byCollision;
		byCollision.obj.GetComponent<ReturnToPoolByCollision>().ReturnToPool();
		Assert.False(byCollision.obj.activeSelf);

		for(int i = 0; i < 10; i++)
			Engine.Frame();
		Assert.True(byTime.obj.activeSelf);
		for(int i = 0; i < 10; i++)
			Engine.Frame();
		Assert.False(byTime.active);
		Assert.False(byTime.obj.activeSelf);
		// The oldest object returned is taken again before the pool grows.
		Assert.Same(byCollision.obj, pool.GetPoolObject().obj);
		// Taken again, the timed-out object counts its time down afresh.
		Assert.Same(byTime, pool.GetPoolObject());
		Engine.Frame();
		Assert.True(byTime.obj.activeSelf);
	}
}
