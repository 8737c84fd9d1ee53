/*
 * Handles every click on the stage-play screen's buttons in one handler that picks its action from
 * the clicked GameObject's name. The speed buttons set a shared static time scale. The pause,
 * resume, replay, shop, ad and continue paths copy that value back into Time.timeScale, so a
 * chosen speed survives a pause. Other branches call the StagePlayUIManager, AudioManager,
 * SceneManager and PlayerPrefsManager singletons to cast skills, toggle panels, change sound
 * settings, load scenes, show an ad or spend a gem to revive.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
public class StagePlayButtons : MonoBehaviour {
	static Dictionary<string,int> lm;
	/// <summary>
	/// Last speed picked with a speed button: 1.0, 1.4 or 2.0. It is static, so every button
	/// instance shares it and it keeps its value across scene loads. Pausing writes 0 only to
	/// Time.timeScale and never to this field, which is what lets a resume restore the earlier
	/// speed.
	/// </summary>
	public static float currentTimeScale = 1.0f;
	/// <summary>
	/// The same script sits on each button, and the switch keys on the exact GameObject name, so a
	/// renamed or unlisted button falls to the default case and does nothing.
	/// </summary>
	void OnClick ()
    {
        string name = this.gameObject.name;
        switch (name)
        {
            default:
                break;
            case "Sprite Speed x1":
                // Speed changes are ignored whenever IsGamePlaying is false, so the clock stays
                // where it is.
                if (Singleton<PlayerPrefsManager>.Instance.IsGamePlaying)
                {
                    currentTimeScale = 1.0f;
                    Time.timeScale = currentTimeScale;
                    Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                    // The index 0, 1 or 2 follows the button order x1, x2, x3 and is passed to the
                    // UI manager's CheckSpeed.
                    Singleton<StagePlayUIManager>.Instance.CheckSpeed(0);
                }
                break;
            case "Sprite Speed x2":
                if (Singleton<PlayerPrefsManager>.Instance.IsGamePlaying)
                {
                    // The "x2" button actually runs the game at 1.4 times normal speed, not 2.0.
                    currentTimeScale = 1.4f;
                    Time.timeScale = currentTimeScale;
                    Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                    Singleton<StagePlayUIManager>.Instance.CheckSpeed(1);
                }
                break;
            case "Sprite Speed x3":
                if (Singleton<PlayerPrefsManager>.Instance.IsGamePlaying)
                {
                    // The fastest speed is gated by the SpeedUp flag. Without it the time scale is
                    // left unchanged and a toast asks the player to unlock it in the shop.
                    if (Singleton<PlayerPrefsManager>.Instance.SpeedUp)
                    {
                        currentTimeScale = 2.0f;
                        Time.timeScale = currentTimeScale;
                        Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                        Singleton<StagePlayUIManager>.Instance.CheckSpeed(2);
                    }
                    else
                    {
                        Singleton<StagePlayUIManager>.Instance.TogglePanelToast(true, "상점에서 구매가 필요합니다", "Need to be unlocked in a shop");
                    }
                }
                break;
            case "Sprite Skill A":
                // Skill, plus and special buttons pass their string id straight to the UI manager,
                // which decides what happens with it.
                Singleton<StagePlayUIManager>.Instance.SkillCast("A");
                break;
            case "Sprite Skill B":
                Singleton<StagePlayUIManager>.Instance.SkillCast("B");
                break;
            case "Sprite Skill C":
                Singleton<StagePlayUIManager>.Instance.SkillCast("C");
                break;
            case "Sprite BigBomb":
                Singleton<StagePlayUIManager>.Instance.SkillCast("BigBomb");
                break;
            case "Sprite Potion":
                Singleton<StagePlayUIManager>.Instance.SkillCast("Potion");
                break;
            case "Sprite PlusA":
                Singleton<StagePlayUIManager>.Instance.DoSkillPlus("A");
                break;
            case "Sprite PlusB":
                Singleton<StagePlayUIManager>.Instance.DoSkillPlus("B");
                break;
            case "Sprite PlusC":
                Singleton<StagePlayUIManager>.Instance.DoSkillPlus("C");
                break;
            case "Sprite Special A":
                Singleton<StagePlayUIManager>.Instance.QuestCast("A");
                break;
            case "Sprite Special B":
                Singleton<StagePlayUIManager>.Instance.QuestCast("B");
                break;
            case "Sprite Special C":
                Singleton<StagePlayUIManager>.Instance.QuestCast("C");
                break;
            case "Sprite Pause":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
                Singleton<StagePlayUIManager>.Instance.TogglePanelPause(true);
                // Freezes the game by setting Time.timeScale to 0 while leaving currentTimeScale
                // untouched. Resume and Pause Close undo both the flag and the scale.
                Singleton<StagePlayUIManager>.Instance.inSceneGamePlaying = false;
                Time.timeScale = 0f;
                break;
            case "Sprite Home":
                // Going home always resets to normal speed, but currentTimeScale keeps the old
                // choice, so the next resume, replay or shop visit reapplies it.
                Time.timeScale = 1.0f;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneMap();
                break;
            case "Sprite Resume":        
                // Restores the speed picked before pausing rather than 1.0.
                Time.timeScale = currentTimeScale;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON5);
                Singleton<StagePlayUIManager>.Instance.inSceneGamePlaying = true;
                Singleton<StagePlayUIManager>.Instance.TogglePanelPause(false);
                break;
            case "Sprite Pause Close":
                Time.timeScale = currentTimeScale;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
                Singleton<StagePlayUIManager>.Instance.inSceneGamePlaying = true;
                Singleton<StagePlayUIManager>.Instance.TogglePanelPause(false);
                break;
            case "Sprite Setting":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<StagePlayUIManager>.Instance.TogglePanelSetting(true);
                break;
            case "GO SoundOff":
                // Sound-off plays no click, while sound-on plays one before setting the flag.
                Singleton<PlayerPrefsManager>.Instance.IsSoundOn = false;
                break;
            case "GO SoundOn":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                Singleton<PlayerPrefsManager>.Instance.IsSoundOn = true;
                break;
            case "GO BGMOff":
                Singleton<PlayerPrefsManager>.Instance.IsBGMOn = false;
                // Only the BGM branches call CheckSoundOnOff, so the AudioManager can bring
                // background music in line with the new flag.
                Singleton<AudioManager>.Instance.CheckSoundOnOff();
                break;
            case "GO BGMOn":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                Singleton<PlayerPrefsManager>.Instance.IsBGMOn = true;
                Singleton<AudioManager>.Instance.CheckSoundOnOff();
                break;
            case "Sprite Setting Close":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON5);
                Singleton<StagePlayUIManager>.Instance.TogglePanelSetting(false);
                break;
            case "Sprite Replay":
                // Time.timeScale is global and persists across scene loads. A pause may have left
                // it at 0, so it is restored before the new scene starts.
                Time.timeScale = currentTimeScale;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadScenePlay();
                break;
            case "Sprite Shop":
                Time.timeScale = currentTimeScale;
                // Set before the scene load, so the value is already in place when the shop
                // scene's code runs.
                StageShopManager.whoCalledMe = 1;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneShop();
                break;
            case "Sprite WatchAd":
                Time.timeScale = currentTimeScale;
                string goalTimeString = Singleton<PlayerPrefsManager>.Instance.AdTime;
                // AdTime must match the pattern year-month-day hour:minute:second. A string that
                // doesn't match makes ParseExact throw a FormatException, and the rest of the
                // branch does not run. The null provider means the current culture is used.
                DateTime goalTime = DateTime.ParseExact(goalTimeString, "yyyy-M-d H:m:s", null);
                DateTime timeRemaining = DateTime.Now;
                TimeSpan remainingTime = goalTime - timeRemaining;
                // The ad plays once the stored time is less than one second away or already past.
                // Example: a goal 30 s ahead gives TotalSeconds 30, so the toast appears; a goal
                // 10 s past gives -10, so the ad plays. The wait length shown in the toast is not
                // computed here; it depends on whatever wrote AdTime.
                if(remainingTime.TotalSeconds < 1.0)
                {
                    Singleton<UnityAdz>.Instance.ShowUnityAdz();
                }
                else
                {
                    Singleton<StagePlayUIManager>.Instance.TogglePanelToast(true, "광고는 5분당 1회씩 볼 수 있습니다", "Watching Ad can be done every 5 mins");
                }
                break;
            case "Sprite ContinueWithGems":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                // One gem buys a continue. With 0 gems the branch plays an error sound and shows a
                // toast instead of reviving.
                if (Singleton<PlayerPrefsManager>.Instance.Gem >= 1)
                {
                    Singleton<StagePlayUIManager>.Instance.AddGem(-1);
                    Singleton<StagePlayUIManager>.Instance.TogglePanelGameOver(false);
                    Singleton<PlayerPrefsManager>.Instance.IsGamePlaying = true;
                    // The revive refills Hp and Sd to 1.0f and resets skill timers, then restores
                    // the previous speed and both playing flags.
                    Singleton<PlayerPrefsManager>.Instance.Hp = 1.0f;
                    Singleton<PlayerPrefsManager>.Instance.Sd = 1.0f;
                    Time.timeScale = currentTimeScale;
                    Singleton<StagePlayUIManager>.Instance.inSceneGamePlaying = true;
                    Singleton<StagePlayUIManager>.Instance.ResetSkillTime();
                    // An active object named exactly "Player" with an Animator must exist.
                    // Otherwise Find returns null, or GetComponent finds nothing, and the call
                    // throws.
                    GameObject.Find("Player").GetComponent<Animator>().SetTrigger("DoRebirth");
                    Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.PRESENT, false);
                }
                else
                {
                    Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.UH_OH);
                    Singleton<StagePlayUIManager>.Instance.TogglePanelToast(true, "보석이 부족합니다", "Not Enough Gems");
                }
                break;
            case "Sprite Complete":
                // Goes to the reward scene without touching Time.timeScale.
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneReward();
                break;
        }
    }
}
