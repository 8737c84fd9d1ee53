/*
 * Caches main-scene panels, labels and sound toggles in Awake, then shows and hides them on
 * request from other scripts. GameObject.Find only returns active objects, so these panels must
 * start active. MainManager.Start, which runs after every Awake, then hides them. IsPanelOn
 * follows only the settings panel.
 */
using UnityEngine;

public class MainUIManager : Singleton<MainUIManager>
{
    /// <summary>
    /// Read by MainManager's Escape handling to choose between closing panels and asking to quit.
    /// </summary>
    public bool IsPanelOn = false;

    GameObject panelQuit;
    GameObject panelMainMenu;
    GameObject buttonNoAds;
    GameObject panelSetting;
    GameObject panelUpdate;
    GameObject panelLogin;

    GameObject btnUpdateSkip;


    UILabel lblVersion;
    UILabel lblUpdateNotice;

    UIToggle togSoundOn;
    UIToggle togSoundOff;
    UIToggle togBGMOn;
    UIToggle togBGMOff;

    void Awake()
    {
        panelQuit = GameObject.Find("Panel Quit");
        panelMainMenu = GameObject.Find("Panel MainMenu");
        panelSetting = GameObject.Find("Panel Setting");
        panelUpdate = GameObject.Find("Panel Update");
        panelLogin = GameObject.Find("Panel Login");

        togSoundOn = GameObject.Find("GO SoundOn").GetComponent<UIToggle>();
        togSoundOff = GameObject.Find("GO SoundOff").GetComponent<UIToggle>();
        togBGMOn = GameObject.Find("GO BGMOn").GetComponent<UIToggle>();
        togBGMOff = GameObject.Find("GO BGMOff").GetComponent<UIToggle>();

        lblVersion = GameObject.Find("Label Version").GetComponent<UILabel>();
        // Shows the same version string that MainManager compares with the server's.
        lblVersion.text = "ver." + Application.version;

        lblUpdateNotice = GameObject.Find("Label UpdateNotice").GetComponent<UILabel>();

        btnUpdateSkip = GameObject.Find("Sprite UpdateSkip");
    }

    /// <summary>
    /// Leaves IsPanelOn false, since the settings toggle is called with false; the main menu panel
    /// is left untouched.
    /// </summary>
    public void HideAllPanels()
    {
        TogglePanelQuit(false);
        TogglePanelSetting(false);
        TogglePanelUpdate(false, string.Empty, string.Empty, false);
    }
    public void TogglePanelQuit(bool flag)
    {
        NGUITools.SetActive(panelQuit, flag);
    }

    public void TogglePanelMainMenu(bool flag)
    {
        NGUITools.SetActive(panelMainMenu, flag);
    }

    public void ToggleButtonNoAds(bool flag)
    {
        NGUITools.SetActive(buttonNoAds, flag);
    }

    /// <summary>
    /// Any non-Korean language, Japanese included, gets the English notice.
    /// </summary>
    public void TogglePanelUpdate(bool flag, string noticeKorean="", string noticeEnglish="", bool isEssential=false)
    {
        // The panel is switched before its label is set; when flag is false the notice texts are
        // ignored.
        NGUITools.SetActive(panelUpdate, flag);

        if (flag)
        {
            if (Application.systemLanguage == SystemLanguage.Korean)
                lblUpdateNotice.text = noticeKorean;
            else
                lblUpdateNotice.text = noticeEnglish;

            // An essential update hides the skip sprite so the update can't be skipped; a false
            // flag leaves the sprite as it was.
            if (isEssential)
                btnUpdateSkip.SetActive(false);

        }
    }

    public void TogglePanelSetting (bool flag)
    {
        NGUITools.SetActive(panelSetting, flag);
        IsPanelOn = flag;


        // Each pair is set opposite, so exactly one toggle of each pair is on and it reflects the
        // saved preference.
        if (flag)
        {
            if (Singleton<PlayerPrefsManager>.Instance.IsSoundOn)
            {
                togSoundOn.value = true;
                togSoundOff.value = false;
            }
            else
            {
                togSoundOn.value = false;
                togSoundOff.value = true;
            }
            if (Singleton<PlayerPrefsManager>.Instance.IsBGMOn)
            {
                togBGMOn.value = true;
                togBGMOff.value = false;
            }
            else
            {
                togBGMOn.value = false;
                togBGMOff.value = true;
            }
        }
        
    }
}
