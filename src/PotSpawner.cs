/*
 * Spawns a goPot at this object's position every 3–10 seconds, but only while the game is flagged
 * as playing. Unlike MobSpawner, it spawns nothing at Start.
 */
using UnityEngine;
using System.Collections;

public class PotSpawner : MonoBehaviour {
	public GameObject goPot;
	int temp = 0;
	
	float delay = 5f;
	
	// Use this for initialization
	void Start () {

		StartCoroutine (Spawner ());
	}
	
	IEnumerator Spawner() {
		yield return new WaitForSeconds (Random.Range(3f, 10f));

		if (Singleton<PlayerPrefsManager>.Instance.IsGamePlaying) {
			GenerateGO ();
		}
		
		// Restarting the coroutine repeats the timer for as long as this object lives.
		StartCoroutine (Spawner ());
		
	}
	
	void GenerateGO() {
		
		Vector3 pos = this.gameObject.transform.position;
		
		GameObjectUtil.Instantiate (goPot, pos);
	}
}
