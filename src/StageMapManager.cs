using UnityEngine;

/// <summary>
/// Starts the map scene with its panels hidden and its music playing.
/// </summary>
public class StageMapManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Singleton<StageMapUIManager>.Instance.HideAllPanels();
        Singleton<AudioManager>.Instance.PlayBGM(AudioManager.AudioTag.BGM_MAP);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape closes this scene's open panel first; with none open it goes back to main.
            if (Singleton<StageMapUIManager>.Instance.IsPanelOn)
                Singleton<StageMapUIManager>.Instance.HideAllPanels();
            else
                Singleton<SceneManager>.Instance.LoadSceneMain();
        }
    }
}
