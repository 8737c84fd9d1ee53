/*
 * Switches one pooled object on or off and passes the change to each IRecycle component on the
 * same GameObject. Those components are collected once, in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecycleGameObject : MonoBehaviour
{
	private List<IRecycle> recycleComponents;

	// Use this for initialization
	private void Awake () 
	{
		// Only components present when Awake runs are collected, so ones added later are never
		// told about Restart or Shutdown.
		MonoBehaviour[] monoBehaviours = GetComponents<MonoBehaviour>();
		recycleComponents = new List<IRecycle> ();
		foreach(MonoBehaviour m in monoBehaviours)
		{
			if(m is IRecycle)
				recycleComponents.Add(m as IRecycle);
		}
	}

	public void Restart()
	{
		// The object is activated before its components are told, so each component's Restart runs
		// on an active GameObject.
		this.gameObject.SetActive (true);
		foreach(IRecycle recycle in recycleComponents)
		{
			recycle.Restart();
		}
	}

	public void Shutdown()
	{
		// Deactivating first means the object counts as free in its pool's activeSelf check.
		this.gameObject.SetActive (false);
		foreach(IRecycle recycle in recycleComponents)
		{
			recycle.Shutdown();
		}
	}
}
