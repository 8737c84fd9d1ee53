/*
 * Sends spawning and removal through a pool for each prefab when the prefab has a
 * RecycleGameObject component, and otherwise uses Unity's own Instantiate and Destroy. Pools live
 * in a static dictionary keyed by the prefab's RecycleGameObject. A pool is created the first time
 * its prefab is spawned and stays in the dictionary until InitPools clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameObjectUtil
{
	/// <summary>
	/// Because the dictionary is static, its entries outlive any single scene, while the holder
	/// GameObjects it points to are ordinary scene objects.
	/// </summary>
	private static Dictionary<RecycleGameObject, MyObjectPool> pools = new Dictionary<RecycleGameObject, MyObjectPool> ();
	private static MyObjectPool GetObjectPool(RecycleGameObject recycleGameObject)
	{
		MyObjectPool inst = null;
		if (GameObjectUtil.pools.ContainsKey (recycleGameObject))
			inst = pools [recycleGameObject];
		else {
			// The first request for a prefab creates a holder named after the prefab with
			// "MyObjectPool" appended, then registers the new pool under that prefab.
			GameObject holder = new GameObject (recycleGameObject.gameObject.name + "MyObjectPool");
			inst = holder.AddComponent<MyObjectPool> ();
			inst.recycleGameObject = recycleGameObject;
			pools.Add (recycleGameObject, inst);
		}
		return inst;
	}

	public static GameObject Instantiate(GameObject gameObject, Vector3 pos)
	{
		GameObject ret = null;
		RecycleGameObject recycleGameObject = gameObject.GetComponent<RecycleGameObject>();
		if (recycleGameObject != null) {
			MyObjectPool objectPool = GetObjectPool (recycleGameObject);
			// NextObject either reuses an inactive instance or clones a new one, and it always
			// calls Restart on the result.
			ret = objectPool.NextObject (pos).gameObject;
		} else {
			ret = Object.Instantiate (gameObject);
			ret.transform.position = pos;
		}
		return ret;
	}

	public static void Destroy(GameObject gameObject)
	{
		// A pooled object is only deactivated, not destroyed, so its pool can hand it out again
		// later.
		RecycleGameObject recycleGameObject = gameObject.GetComponent<RecycleGameObject> ();
		if (recycleGameObject != null) {
			recycleGameObject.Shutdown ();
		} else {
			Object.Destroy (gameObject);
		}
	}

	public static void InitPools()
	{
		GameObjectUtil.pools.Clear ();
	}
}
