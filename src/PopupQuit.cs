/*
 * Quit dialog handler that branches on the clicked object's name. OK saves preferences and quits;
 * Cancel asks the main UI manager to close the dialog. Escape hides the panel found in Awake.
 */
#region Usings

using UnityEngine;

#endregion

public class PopupQuit : MonoBehaviour
{
    #region Fields

    private GameObject panelQuit;

    #endregion

    #region Methods

    private void Awake()
    {
        panelQuit = GameObject.Find("Panel Quit");
    }

    private void OnClick()
    {
        switch (gameObject.name)
        {
            case "Sprite OK":
                // Preferences are saved before Application.Quit so they are written before the app
                // exits.
                Singleton<PlayerPrefsManager>.Instance.SavePrefs();
                Application.Quit();
                break;

            case "Sprite Cancel":
                Singleton<MainUIManager>.Instance.TogglePanelQuit(false);
                break;
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            NGUITools.SetActive(panelQuit, false);
        }
    }

    #endregion
}
