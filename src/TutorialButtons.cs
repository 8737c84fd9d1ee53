/*
 * Tutorial OK handler: when the clicked object is named Sprite TutorialOK, plays a click sound and
 * loads the map scene.
 */
#region Usings

using UnityEngine;

#endregion

public class TutorialButtons : MonoBehaviour
{
    #region Methods

    private void OnClick()
    {
        switch (gameObject.name)
        {
            case "Sprite TutorialOK":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneMap();
                break;
        }
    }

    #endregion
}
