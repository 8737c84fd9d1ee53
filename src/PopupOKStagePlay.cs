/*
 * Stage-play OK button handler: hides the assigned panel, clears the panel-open flag, then
 * requests an interstitial ad with argument 3.
 */
#region Usings

using UnityEngine;

#endregion

public class PopupOKStagePlay : MonoBehaviour
{
    #region Fields

    public GameObject panel;

    #endregion

    #region Methods

    private void OnClick()
    {
        NGUITools.SetActive(panel, false);
        Singleton<StagePlayUIManager>.Instance.IsPanelOn = false;
		Singleton<AdMobManager>.Instance.ShowInterstitalAd(3);
    }

    #endregion
}
