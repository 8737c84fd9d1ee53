/*
 * Story-scene button handler that plays a click sound, then picks by the clicked object's name. It
 * loads the tutorial scene or goes straight to the map scene; other names do nothing.
 */
#region Usings

using UnityEngine;

#endregion

public class StageStoryButtons : MonoBehaviour
{
    #region Methods

    private void OnClick()
    {
        switch (gameObject.name)
        {
            case "Sprite Tutorial":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneTutorial();
                break;

            case "Sprite PlayNow":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneMap();
                break;
        }
    }

    #endregion
}
