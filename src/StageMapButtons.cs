/*
 * Handles clicks for every stage-map button from one script, picking the action by the clicked
 * object's name. Picking dungeons 1–5 checks level and gem requirements, stores the choice, and
 * opens either the game-mode panel (dungeon 1) or an entry confirmation. Confirming spends gems
 * and opens the game-mode panel, whose two choices set the continue flag and load the play scene.
 * Dungeon 6 skips all checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageMapButtons : MonoBehaviour
{
    static Dictionary<string, int> lk;
    /// <summary>
    /// Static because one button stores the pick and a different button instance, EnterOK, reads it
    /// for the gem cost.
    /// </summary>
    static int currentDungeon = 0;

    /// <summary>
    /// Minimum level per dungeon index; dungeon 3 is index 2 and needs level 20. The lock sprites
    /// and the localized limit labels use the same thresholds.
    /// </summary>
    int[] levelLimit = new int[] { 0, 10, 20, 30, 40 };

    void OnClick()
    {
        switch (gameObject.name)
        {

            case "Sprite Back":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON5);
                Singleton<SceneManager>.Instance.LoadSceneMain();

                break;

            case "Sprite Dungeon 1":
                currentDungeon = 0;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                CheckLimitForDungeon(currentDungeon);

                break;

            case "Sprite Dungeon 2":
                currentDungeon = 1;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                CheckLimitForDungeon(currentDungeon);

                break;

            case "Sprite Dungeon 3":
                currentDungeon = 2;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                CheckLimitForDungeon(currentDungeon);
  
                break;

            case "Sprite Dungeon 4":
                currentDungeon = 3;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                CheckLimitForDungeon(currentDungeon);
                
                break;

            case "Sprite Dungeon 5":
                currentDungeon = 4;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                CheckLimitForDungeon(currentDungeon);
                
                break;

            case "Sprite Dungeon 6":
                currentDungeon = 5;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON3);
                // Dungeon 6 bypasses CheckLimitForDungeon, which could not take index 5 since
                // levelLimit has five entries. It loads the play scene without setting
                // continueMap.
                StagePlayUIManager.whichDungeon = 5;
                Singleton<SceneManager>.Instance.LoadScenePlay();

                break;

            case "Sprite EnterCancel":
                Singleton<StageMapUIManager>.Instance.TogglePanelEnterConfirm(false);
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);

                break;

            case "Sprite EnterOK":
                // Cost is 5 gems per dungeon index: dungeon 2 costs 5 and dungeon 5 costs 20. The
                // check repeats here because gems may have changed since the pick, and AddGem adds
                // a negative amount without checking.
                if (Singleton<PlayerPrefsManager>.Instance.Gem >= currentDungeon * 5)
                {
                    Singleton<StageMapUIManager>.Instance.AddGem(-5 * currentDungeon);

                    Singleton<StageMapUIManager>.Instance.TogglePanelEnterConfirm(false);
                    Singleton<StageMapUIManager>.Instance.TogglePanelGameMode(true);
                    Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
                }
                else
                {

                    Singleton<StageMapUIManager>.Instance.TogglePanelToast(true);
                }
                break;

            case "Sprite GameModeNewStart":

                // continueMap is static, so it keeps its last value for any path that doesn't set
                // it, such as dungeon 6.
                StagePlayUIManager.continueMap = false;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadScenePlay();

                break;

            case "Sprite GameModeContinue":
                StagePlayUIManager.continueMap = true;
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadScenePlay();

                break;

        } //end switch
    }

    void CheckLimitForDungeon(int whichDungeon)
    {

        // Example: level 25 with 8 gems picking index 2 passes the level test (25 >= 20) but fails
        // the gem test (8 < 10), so the toast shows.
        currentDungeon = whichDungeon;

        if (Singleton<PlayerPrefsManager>.Instance.Lv >= levelLimit[currentDungeon]
            && Singleton<PlayerPrefsManager>.Instance.Gem >= (whichDungeon * 5))
        {

            switch (whichDungeon)
            {
                case 0:
                    // Dungeon 1 costs nothing, so it skips confirmation and opens the game-mode
                    // panel directly.
                    StagePlayUIManager.whichDungeon = 0;
                    Singleton<StageMapUIManager>.Instance.TogglePanelGameMode(true);
                    break;

                case 1:
                    // whichDungeon is set before confirmation; a cancel leaves it set until the
                    // next pick overwrites it.
                    StagePlayUIManager.whichDungeon = 1;
                    Singleton<StageMapUIManager>.Instance.TogglePanelEnterConfirm(true);
                    break;

                case 2:
                    StagePlayUIManager.whichDungeon = 2;
                    Singleton<StageMapUIManager>.Instance.TogglePanelEnterConfirm(true);
                    break;

                case 3:
                    StagePlayUIManager.whichDungeon = 3;
                    Singleton<StageMapUIManager>.Instance.TogglePanelEnterConfirm(true);
                    break;

                case 4:
                    StagePlayUIManager.whichDungeon = 4;
                    Singleton<StageMapUIManager>.Instance.TogglePanelEnterConfirm(true);
                    break;
            }

        }
        else
        {
            Singleton<StageMapUIManager>.Instance.TogglePanelEnterConfirm(false);
            Singleton<StageMapUIManager>.Instance.TogglePanelToast(true);
                
        }

    }


}
