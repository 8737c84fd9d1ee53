/*
 * Drops a chest at this spawner's position after each random 20 to 60 second wait, skipping that
 * wait's chest while IsGamePlaying is false, then starts itself again for the next wait.
 */
using UnityEngine;
using System.Collections;

public class ChestSpawner : MonoBehaviour 
{
  public GameObject goChest;

  int temp;
  float delay = 30f;

  void Start()
  {
    StartCoroutine (Spawner ());
  }

  IEnumerator Spawner()
  {
    yield return new WaitForSeconds (Random.Range(20f, 60f));

    if(Singleton<PlayerPrefsManager>.Instance.IsGamePlaying)
    {
      GenerateGO ();
    }

    // Each pass starts a new coroutine in place of a loop, so the timer keeps repeating for as
    // long as this object lives.
    StartCoroutine (Spawner ());
  }

  void GenerateGO()
  {
    Vector3 pos = gameObject.transform.position;
    GameObjectUtil.Instantiate(goChest, pos);
  }
}
