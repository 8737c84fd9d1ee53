/*
 * Sets up the stage-play scene on start (music, hidden panels, playing flag), lets Escape open the
 * pause panel, and saves preferences when the app is paused.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Random = UnityEngine.Random;
public class StagePlayManager : MonoBehaviour {
	void Start ()
    {
        Singleton<AudioManager>.Instance.PlayBGM(AudioManager.AudioTag.BGM_PLAY);
        Singleton<StagePlayUIManager>.Instance.HideAllPanels();
        Singleton<StagePlayUIManager>.Instance.CheckUnusedSkillPlus();
        // Marks play as active, so the speed buttons, which check this flag, respond.
        Singleton<PlayerPrefsManager>.Instance.IsGamePlaying = true;
        Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.PRESENT, false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape only pauses when no panel is already showing, so pressing it over an open
            // panel does nothing.
            if (!Singleton<StagePlayUIManager>.Instance.IsPanelOn)
            {
                Singleton<StagePlayUIManager>.Instance.TogglePanelPause(true);
                Time.timeScale = 0f;
            }
        }
    }

    void OnApplicationPause()
    {
        // Saves on the app-pause message, so stored preferences are written before the app is
        // suspended.
        Singleton<PlayerPrefsManager>.Instance.SavePrefs();
    }
}
