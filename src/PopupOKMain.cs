/*
 * OK button handler that hides its assigned panel and clears the main UI manager's panel-open
 * flag.
 */
#region Usings

using UnityEngine;

#endregion

public class PopupOKMain : MonoBehaviour
{
    #region Fields

    public GameObject panel;

    #endregion

    #region Methods

    private void OnClick()
    {
        NGUITools.SetActive(panel, false);
        Singleton<MainUIManager>.Instance.IsPanelOn = false;
    }
    
    #endregion
}
