/*
 * Each frame, checks for Escape, which Android's back button also sends, and loads the map scene.
 */
using UnityEngine;

public class StageQuestManager : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Singleton<SceneManager>.Instance.LoadSceneMap();
        }
    }
}
