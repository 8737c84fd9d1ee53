/*
 * Loads 45 ball prefabs in a shuffled order on Awake, then from Start drops one instance every
 * 0.05 seconds at a random x near the top, with a sound for each ball. uniqueRand remembers every
 * value it returns, so the list holds each numbered prefab once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BallSpawner : MonoBehaviour
{
    int idx = 0;
    List<GameObject> listBalls = new List<GameObject>();

    /// <summary>
    /// Get a unique random value that is not used within the collection.
    /// </summary>
    private List<int> usedValues = new List<int>();

    /// <summary>
    /// The int form of Random.Range excludes max, so (1, 46) yields 1 to 45. Each returned value
    /// goes into usedValues, and later calls keep redrawing until they get a value not in that
    /// list.
    /// </summary>
    private int uniqueRand(int min, int max)
    {
        int val = Random.Range(min, max);
        while (usedValues.Contains(val))
        {
            val = Random.Range(min, max);
        }

        usedValues.Add(val);

        return val;
    }

    void Awake()
    {
        for (int i = 0; i < 45; i++)
        {
            int k = uniqueRand(1, 46);
            listBalls.Add(Resources.Load("Prefabs/Ball " + k) as GameObject);
        }
    }

    void Start()
    {
        InvokeSpawner();
    }

    public void InvokeSpawner()
    {
        StartCoroutine(SpawnBalls());
    }

    IEnumerator SpawnBalls()
    {
        int i = 0;
        // Balls are spawned in list index order, so the shuffle made in Awake sets the drop order.
        while (i < 45)
        {
            yield return new WaitForSeconds(0.05f);

            float posX = Random.Range(-0.3f, 0.3f);
            float posY = 0.2f;

            Instantiate(listBalls[i], new Vector3(posX, posY, 0), Quaternion.identity);
            AudioManager.Instance.Play(AudioManager.AudioTag.BUTTON);
            i++;
        }
    }
}
