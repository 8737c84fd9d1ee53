/*
 * Routes clicks on the main menu's buttons by the clicked object's name. Most cases first play a
 * button sound. Each case then does one thing: stores a sound preference, opens or closes a panel
 * through MainUIManager, loads another scene, opens a store or web page, or calls the GPGS
 * sign-in, leaderboard or achievement helpers. The component keeps no state of its own and works
 * only through shared singletons and static members, so the same script can sit on every button.
 */
using UnityEngine;

public class MainButtons : MonoBehaviour {

    readonly string MARKET_URL = "market://details?id=com.milavia.mld";
    readonly string COMMUNITY_URL = "https://game.nanoo.so/mld";
    /// <summary>
    /// Public and static, so any class can read it without an instance of this component.
    /// </summary>
    public static readonly string MLD2_URL = "market://details?id=com.milavia.dogpan";

    /// <summary>
    /// NGUI delivers OnClick to the clicked object by message, so this private method still runs.
    /// The switch compares the GameObject's exact name. A renamed button silently stops working,
    /// and a name with no case does nothing.
    /// </summary>
    private void OnClick()
    {
        switch (gameObject.name)
        {
            case "Sprite MLD2":
                Application.OpenURL(MLD2_URL);
                break;
            case "Sprite Play":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON5);
                // A stored IsFirstRun of 0 sends the player to the story scene, and any other
                // value goes straight to the map. This handler only reads the flag and never
                // writes it.
                if (Singleton<PlayerPrefsManager>.Instance.IsFirstRun == 0)
                {
                    Singleton<SceneManager>.Instance.LoadSceneStory();
                }
                else
                {
                    Singleton<SceneManager>.Instance.LoadSceneMap();
                }
                break;
            case "GO SoundOff":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
                Singleton<PlayerPrefsManager>.Instance.IsSoundOn = false;
                break;
            case "GO SoundOn":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                Singleton<PlayerPrefsManager>.Instance.IsSoundOn = true;
                break;
            case "GO BGMOff":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
                Singleton<PlayerPrefsManager>.Instance.IsBGMOn = false;
                // Unlike the sound-effect toggles, the BGM toggles also call CheckSoundOnOff,
                // after the new flag has been stored.
                Singleton<AudioManager>.Instance.CheckSoundOnOff();
                break;
            case "GO BGMOn":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                Singleton<PlayerPrefsManager>.Instance.IsBGMOn = true;
                Singleton<AudioManager>.Instance.CheckSoundOnOff();
                break;
            case "Sprite Setting Close":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<MainUIManager>.Instance.TogglePanelSetting(false);
                break;
            case "Sprite Settings":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON5);
                Singleton<MainUIManager>.Instance.TogglePanelSetting(true);
                break;
            case "Sprite Rank":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                GPGS.ShowLeaderBoard();
                break;
            case "Sprite Share":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                Singleton<Screenshot>.Instance.TakeScreenshot();
                // The share counter rises on every press, but the achievement is revealed only
                // when the count is exactly 1. Going from 0 to 1 reveals it, while the step from 1
                // to 2 and every later press skip it.
                Singleton<PlayerPrefsManager>.Instance.ScreenshotShare += 1;
                if (Singleton<PlayerPrefsManager>.Instance.ScreenshotShare == 1) GPGS.RevealAchievement(GPGS.QUESTNAME.SCREENSHOT, 100);
                break;
            case "Sprite Rate":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Application.OpenURL(MARKET_URL);
                break;
            case "Sprite Tutorial":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneStory();
                break;
            case "Sprite Shop":
                // Set before the scene load because a static field keeps its value across scene
                // changes, so it is still there once the shop scene has loaded.
                StageShopManager.whoCalledMe = 0;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneShop();
                break;
            case "Sprite Quest":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneQuest();
                break;
            case "Sprite Treasure":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneReward();
                break;
            case "Sprite Community":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Application.OpenURL(COMMUNITY_URL);
                break;
            case "Sprite UpdateSkip":
                // The update buttons play no click sound. Skip only hides the update panel, while
                // confirm opens the store page and leaves the panel as it is.
                Singleton<MainUIManager>.Instance.TogglePanelUpdate(false, string.Empty, string.Empty, false);
                break;
            case "Sprite UpdateOK":
                Application.OpenURL(MARKET_URL);
                break;
            case "Sprite Login":
                GPGS.SignIn();
                break;
            // Application.Quit ends the app in a device build but has no effect inside the Unity
            // editor.
            case "Sprite LoginQuit":
                Application.Quit();
                break;
        }
    }
}
