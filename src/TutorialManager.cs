/*
 * Loads the main scene whenever Escape is pressed; Unity also reports the Android back button as
 * Escape.
 */
#region Usings

using UnityEngine;

#endregion

public class TutorialManager : MonoBehaviour
{
    #region Methods

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Singleton<SceneManager>.Instance.LoadSceneMain();
        }
    }

    #endregion
}
