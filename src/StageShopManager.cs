/*
 * Runs the shop scene: shop music starts on load, and Escape either closes open shop panels or
 * leaves to the scene picked by the static whoCalledMe, which keeps its last assigned value across
 * scene loads. Preferences are saved on application pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageShopManager : MonoBehaviour 
{

    public static int whoCalledMe = 0; // 0: return to main scene, 1: return to play scene


    // Use this for initialization
    void Start () {
        Singleton<AudioManager>.Instance.PlayBGM(AudioManager.AudioTag.BGM_SHOP);
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Panels close first, so a single press never both hides panels and changes scene.
            if (Singleton<StageShopUIManager>.Instance.IsPanelOn)
            {
                Singleton<StageShopUIManager>.Instance.HideAllPanels();
            }
            else
            {
                // Values other than 0 or 1 match no case, so Escape then does nothing.
                switch (whoCalledMe)
                {
                    case 0:
                        Singleton<SceneManager>.Instance.LoadSceneMain();
                        break;
                    case 1:
                        Singleton<SceneManager>.Instance.LoadScenePlay();
                        break;
                }
            }
        }
    }

    void OnApplicationPause()
    {
        Singleton<PlayerPrefsManager>.Instance.SavePrefs();
    }
}
