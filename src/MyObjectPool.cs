/*
 * Keeps every instance of one prefab as a child of the pool object. When asked for an object, it
 * reuses an inactive instance if there is one and clones the prefab when none is free.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyObjectPool : MonoBehaviour
{
	public RecycleGameObject recycleGameObject;
	private List<RecycleGameObject> poolInstances = new List<RecycleGameObject>();

	private RecycleGameObject CreateInstance(Vector3 pos)
	{
		RecycleGameObject go = Instantiate (recycleGameObject);
		go.transform.position = pos;
		go.transform.parent = this.transform;
		this.poolInstances.Add (go);
		return go;
	}

	public RecycleGameObject NextObject(Vector3 pos)
	{
		RecycleGameObject go = null;
		// The loop does not stop at the first inactive instance, so the last inactive one in the
		// list is the one returned.
		foreach (RecycleGameObject instance in this.poolInstances) {
			if (!instance.gameObject.activeSelf) {
				go = instance;
				go.transform.position = pos;
			}
		}
		if (go == null) {
			go = CreateInstance (pos);
		}
		// Both reused and new instances pass through Restart, which activates them and resets
		// their IRecycle components.
		go.Restart ();
		return go;
	}
}
