/*
 * Starts the story music and types the first story line when the scene starts. After that, any key
 * press plays a button sound and asks the story language manager, found by name each time, for the
 * next line.
 */
#region Usings

using UnityEngine;

#endregion

public class StageStoryUIManager : MonoBehaviour
{
    #region Methods

    private void Start()
    {
        Singleton<AudioManager>.Instance.PlayBGM(AudioManager.AudioTag.BGM_STORY);

        GameObject.Find("Scene Story Lang Manager").GetComponent<StageStoryLangManager>().StartAutoType();
    }

    private void Update()
    {
        if (Input.anyKeyDown)
        {
            GameObject.Find("Scene Story Lang Manager").GetComponent<StageStoryLangManager>().StartAutoType();
            Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON);
        }
    }

    #endregion
}
