/*
 * Handles the reward screen's Next button: clears the player's IsRewarded flag, plays a click
 * sound and loads the main scene.
 */
using UnityEngine;

public class StageRewardButtons : MonoBehaviour
{
    void OnClick()
    {
        switch (gameObject.name)
        {
            case "Sprite Next":
                Singleton<PlayerPrefsManager>.Instance.IsRewarded = false;

                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneMain();
                break;
        }
    }
}
