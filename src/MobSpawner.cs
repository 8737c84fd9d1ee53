/*
 * Spawns one goMob at this object's position at Start. After that it spawns another every 2–5
 * seconds while the game is flagged as playing, with the coroutine restarting itself to form the
 * loop.
 */
using UnityEngine;
using System.Collections;

public class MobSpawner : MonoBehaviour {

	public GameObject goMob;
	int temp = 0;

	float delay = 5f;

	// Use this for initialization
	void Start () {
		GenerateGO ();
		StartCoroutine (Spawner ());
	}

	IEnumerator Spawner() {
		yield return new WaitForSeconds (Random.Range(2f, 5f));

		if (Singleton<PlayerPrefsManager>.Instance.IsGamePlaying) {
			GenerateGO ();
		}

		StartCoroutine (Spawner ());

	}

	void GenerateGO() {

		Vector3 pos = this.gameObject.transform.position;

		GameObjectUtil.Instantiate (goMob, pos);
	}
}
