/*
 * Plays a tab click sound whenever the object it is attached to is clicked.
 */
#region Usings

using UnityEngine;

#endregion

public class TabClick : MonoBehaviour
{
    #region Methods

    private void OnClick()
    {
        Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON5);
    }

    #endregion
}
