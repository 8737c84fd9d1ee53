/*
 * Builds the treasure reward screen. Start reads eight treasure levels from PlayerPrefsManager and
 * shows each as "Lv.N" with a localized bonus text, or "?" at level 0, where it also hides the
 * icon. It also picks a random talk line, sets the icon of the current treasure from
 * currentTreasure, and hides both panels and the Next button. The public toggles reveal them
 * later. Opening the treasure panel types the talk line one character at a time with a tick sound.
 * The current-treasure panel hides itself again after two seconds.
 */
using UnityEngine;
using System.Collections;

public class StageRewardLangManager : MonoBehaviour
{
    /// <summary>
    /// Picks the icon in Start: 0 dog, 1 bird, 2 gold hat, 3 metal or red vest, 4 magic stick, 5
    /// pink boots, 6 final sword, 7 final head. Being static, it keeps its value across scene loads
    /// and defaults to 0, the dog. Other values leave the sprite as the scene sets it.
    /// </summary>
    public static int currentTreasure;

    /// <summary>
    /// Copies of the saved levels; 0 means the treasure is not owned, which drives the "?" texts
    /// and hidden icons.
    /// </summary>
    int dogLv, birdLv, metalBodyLv, goldHeadLv, pinkBootsLv, magicStickLv, finalSwordLv, finalHeadLv;

    GameObject panelTreasure;
    GameObject panelCurrentTreasure;
    GameObject buttonNext;

    UILabel lblTalk;

    /// <summary>
    /// Full line that autoType reveals; it is copied from lblTalk when typing starts.
    /// </summary>
    string message;

    /// <summary>
    /// Seven lines; in Korean, Start shows one at random.
    /// </summary>
    string[] talkKor = { "이곳은 보스를 물리친 용사들만 얻을 수 있는\n보물을 보관하는 곳이지", "사악한 모스몹에게서 빼앗긴 보물을 되찾아 오게나\n그럼 자네는 모두의 영웅이 될 것이네",
        "철갑옷을 중첩해서 모으면 강력하고 근사한\n십자군의 전설 같은 조끼로 변한다네", "황금 모자를 수집할수록 자네는 더욱 쉽게\n부자가 되어 갈 것이네",
        "새로운 유물들이 등장했다더군\n신발과 지팡이라던데.. 모아볼텐가?", "4번째 던전부터는 극악의 난이도라\n쉽지 않겠던데.. 각오는 됐는가?",
        "궁극의 유물을 모으게 되면 말이지..\n그 다음은 어찌되는지 아는가?"
    };
    /// <summary>
    /// Seven lines, picked at random in both the Japanese branch and the default branch.
    /// </summary>
    string[] talkEng = { "This is a place for a brave hero who beat the boss\nCan you collect all of them?", "Go get the stolen treasure back\nThen you will become even more stronger", 
        "Your armor will turn into a legendary red vest\nIf you collect metal armors twice", "Once you get the golden wizard's hat,\nit will complete your fashion style",
        "New treasures have been introduced.\nHave you seen those yet?", "The fourth dungeon looks to be\nterribly difficult to finish, huh?",
        "Once you collect the ultimate\ntreasures, something great will happen"
    };

    /// <summary>
    /// Seconds between typed characters, so a 60-character line takes about 3 seconds plus frame
    /// time.
    /// </summary>
    float pauseDelay = .05F;

    // Initialization
    void Start()
    {
        // Levels are read once here, so later changes to the saved values show only when the scene
        // starts again.
        dogLv = Singleton<PlayerPrefsManager>.Instance.TreasureDog;
        birdLv = Singleton<PlayerPrefsManager>.Instance.TreasureBird;
        metalBodyLv = Singleton<PlayerPrefsManager>.Instance.TreasureMetalBody;
        goldHeadLv = Singleton<PlayerPrefsManager>.Instance.TreasureGoldHead;
        pinkBootsLv = Singleton<PlayerPrefsManager>.Instance.TreasurePinkBoots;
        magicStickLv = Singleton<PlayerPrefsManager>.Instance.TreasureMagicStick;
        finalSwordLv = Singleton<PlayerPrefsManager>.Instance.TreasureFinalSword;
        finalHeadLv = Singleton<PlayerPrefsManager>.Instance.TreasureFinalHead;

        // A level above 0 shows as "Lv." plus the number, so dogLv 3 gives "Lv.3", while 0 shows
        // "?".
        GameObject.Find("Label TreasureDog Lv").GetComponent<UILabel>().text = dogLv > 0 ? string.Format("Lv.{0}", dogLv) : "?";
        GameObject.Find("Label TreasureBird Lv").GetComponent<UILabel>().text = birdLv > 0 ? string.Format("Lv.{0}", birdLv) : "?";
        GameObject.Find("Label TreasureMetalBody Lv").GetComponent<UILabel>().text = metalBodyLv > 0 ? string.Format("Lv.{0}", metalBodyLv) : "?";
        GameObject.Find("Label TreasureGoldHead Lv").GetComponent<UILabel>().text = goldHeadLv > 0 ? string.Format("Lv.{0}", goldHeadLv) : "?";
        GameObject.Find("Label TreasureMagicStick Lv").GetComponent<UILabel>().text = magicStickLv > 0 ? string.Format("Lv.{0}", magicStickLv) : "?";
        GameObject.Find("Label TreasurePinkBoots Lv").GetComponent<UILabel>().text = pinkBootsLv > 0 ? string.Format("Lv.{0}", pinkBootsLv) : "?";
        GameObject.Find("Label TreasureFinalSword Lv").GetComponent<UILabel>().text = finalSwordLv > 0 ? string.Format("Lv.{0}", finalSwordLv) : "?";
        GameObject.Find("Label TreasureFinalHead Lv").GetComponent<UILabel>().text = finalHeadLv > 0 ? string.Format("Lv.{0}", finalHeadLv) : "?";

        // Icons of treasures at level 0 are hidden by disabling only the sprite component, which
        // leaves the GameObject active.
        if (dogLv == 0)
            GameObject.Find("Sprite TreasureDog").GetComponent<UISprite>().enabled = false;
        if (birdLv == 0)
            GameObject.Find("Sprite TreasureBird").GetComponent<UISprite>().enabled = false;
        // From level 2 the metal body icon becomes the red vest, the same threshold used for
        // currentTreasure 3 below.
        if (metalBodyLv == 0)
            GameObject.Find("Sprite TreasureMetalBody").GetComponent<UISprite>().enabled = false;
        else if (metalBodyLv > 1)
            GameObject.Find("Sprite TreasureMetalBody").GetComponent<UISprite>().spriteName = "treasure_redvest_icon";
        if (goldHeadLv == 0)
            GameObject.Find("Sprite TreasureGoldHead").GetComponent<UISprite>().enabled = false;
        if (magicStickLv == 0)
            GameObject.Find("Sprite TreasureMagicStick").GetComponent<UISprite>().enabled = false;
        if (pinkBootsLv == 0)
            GameObject.Find("Sprite TreasurePinkBoots").GetComponent<UISprite>().enabled = false;
        if (finalSwordLv == 0)
            GameObject.Find("Sprite TreasureFinalSword").GetComponent<UISprite>().enabled = false;
        if (finalHeadLv == 0)
            GameObject.Find("Sprite TreasureFinalHead").GetComponent<UISprite>().enabled = false;

        // Cached before the language branches because each one writes a talk line into it, which
        // StartAutoType later reads back as message.
        lblTalk = GameObject.Find("Label Talk").GetComponent<UILabel>();

        // Korean and Japanese also overwrite the TouchToOpen and VictoryTrophy labels, which the
        // default branch leaves as they are.
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            // Details
            GameObject.Find("Label TreasureDog Detail").GetComponent<UILabel>().text = dogLv > 0 ? string.Format("공격 데미지\n+{0}%", dogLv * 10) : "?";
            // Bonuses grow linearly with level. Dog, metal body, gold head, magic stick and pink
            // boots gain 10 percent per level, and bird gains 300, so birdLv 2 shows "+600". The
            // two final treasures show a fixed text at any level above 0.
            GameObject.Find("Label TreasureBird Detail").GetComponent<UILabel>().text = birdLv > 0 ? string.Format("최대 체력\n+{0}", birdLv * 300) : "?";
            GameObject.Find("Label TreasureMetalBody Detail").GetComponent<UILabel>().text = metalBodyLv > 0 ? string.Format("방어력\n+{0}%", metalBodyLv * 10) : "?";
            GameObject.Find("Label TreasureGoldHead Detail").GetComponent<UILabel>().text = goldHeadLv > 0 ? string.Format("골드 획득량\n+{0}%", goldHeadLv * 10) : "?";
            GameObject.Find("Label TreasureMagicStick Detail").GetComponent<UILabel>().text = magicStickLv > 0 ? string.Format("주문력\n+{0}%", magicStickLv * 10) : "?";
            GameObject.Find("Label TreasurePinkBoots Detail").GetComponent<UILabel>().text = pinkBootsLv > 0 ? string.Format("루비 드랍률\n+{0}%", pinkBootsLv * 10) : "?";
            GameObject.Find("Label TreasureFinalSword Detail").GetComponent<UILabel>().text = finalSwordLv > 0 ? string.Format("신의 경지") : "?";
            GameObject.Find("Label TreasureFinalHead Detail").GetComponent<UILabel>().text = finalHeadLv > 0 ? string.Format("신의 경지") : "?";

            GameObject.Find("Label TouchToOpen").GetComponent<UILabel>().text = "상자를 터치하세요";
            GameObject.Find("Label VictoryTrophy").GetComponent<UILabel>().text = "승리의 유물 콜렉션";

            // Random.Range with int arguments excludes the upper bound, so the index runs 0
            // through 6 over the seven lines.
            lblTalk.text = talkKor[Random.Range(0, talkKor.Length)];
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            // Details
            GameObject.Find("Label TreasureDog Detail").GetComponent<UILabel>().text = dogLv > 0 ? string.Format("攻撃力\n+{0}%", dogLv * 10) : "?";
            GameObject.Find("Label TreasureBird Detail").GetComponent<UILabel>().text = birdLv > 0 ? string.Format("最大体力\n+{0}", birdLv * 300) : "?";
            GameObject.Find("Label TreasureMetalBody Detail").GetComponent<UILabel>().text = metalBodyLv > 0 ? string.Format("防御力\n+{0}%", metalBodyLv * 10) : "?";
            GameObject.Find("Label TreasureGoldHead Detail").GetComponent<UILabel>().text = goldHeadLv > 0 ? string.Format("追加ゴールド\n+{0}%", goldHeadLv * 10) : "?";
            GameObject.Find("Label TreasureMagicStick Detail").GetComponent<UILabel>().text = magicStickLv > 0 ? string.Format("魔法力\n+{0}%", magicStickLv * 10) : "?";
            GameObject.Find("Label TreasurePinkBoots Detail").GetComponent<UILabel>().text = pinkBootsLv > 0 ? string.Format("ジュエリー確率\n+{0}%", pinkBootsLv * 10) : "?";
            GameObject.Find("Label TreasureFinalSword Detail").GetComponent<UILabel>().text = finalSwordLv > 0 ? string.Format("神の境地") : "?";
            GameObject.Find("Label TreasureFinalHead Detail").GetComponent<UILabel>().text = finalHeadLv > 0 ? string.Format("神の境地") : "?";

            GameObject.Find("Label TouchToOpen").GetComponent<UILabel>().text = "ボックスをタッチしてください";
            GameObject.Find("Label VictoryTrophy").GetComponent<UILabel>().text = "勝者の宝物コレクション";

            lblTalk.text = talkEng[Random.Range(0, talkEng.Length)];
        }
        else
        {
            // Details
            GameObject.Find("Label TreasureDog Detail").GetComponent<UILabel>().text = dogLv > 0 ? string.Format("Attack Damage\n+{0}%", dogLv * 10) : "?";
            GameObject.Find("Label TreasureBird Detail").GetComponent<UILabel>().text = birdLv > 0 ? string.Format("Max HP\n+{0}", birdLv * 300) : "?";
            GameObject.Find("Label TreasureMetalBody Detail").GetComponent<UILabel>().text = metalBodyLv > 0 ? string.Format("Defense\n+{0}%", metalBodyLv * 10) : "?";
            GameObject.Find("Label TreasureGoldHead Detail").GetComponent<UILabel>().text = goldHeadLv > 0 ? string.Format("Extra Gold\n+{0}%", goldHeadLv * 10) : "?";
            GameObject.Find("Label TreasureMagicStick Detail").GetComponent<UILabel>().text = magicStickLv > 0 ? string.Format("Magical Power\n+{0}%", magicStickLv * 10) : "?";
            GameObject.Find("Label TreasurePinkBoots Detail").GetComponent<UILabel>().text = pinkBootsLv > 0 ? string.Format("Gems Drop Rate\n+{0}%", pinkBootsLv * 10) : "?";
            GameObject.Find("Label TreasureFinalSword Detail").GetComponent<UILabel>().text = finalSwordLv > 0 ? string.Format("I am GOD") : "?";
            GameObject.Find("Label TreasureFinalHead Detail").GetComponent<UILabel>().text = finalHeadLv > 0 ? string.Format("I am GOD") : "?";

            lblTalk.text = talkEng[Random.Range(0, talkEng.Length)];
        }

        // The order here differs from the level labels above: index 2 is the gold hat and index 3
        // is the vest.
        switch (currentTreasure)
        {
            case 0:
                GameObject.Find("Sprite CurrentTreasure").GetComponent<UISprite>().spriteName = "treasure_dog_icon";
                break;
            case 1:
                GameObject.Find("Sprite CurrentTreasure").GetComponent<UISprite>().spriteName = "treasure_bird_icon";
                break;
            case 2:
                GameObject.Find("Sprite CurrentTreasure").GetComponent<UISprite>().spriteName = "treasure_goldhat_icon";
                break;
            case 3:
                // Reads the saved level again rather than metalBodyLv. Both hold the same value
                // here, and level 2 or more shows the red vest.
                if (Singleton<PlayerPrefsManager>.Instance.TreasureMetalBody < 2)
                    GameObject.Find("Sprite CurrentTreasure").GetComponent<UISprite>().spriteName = "treasure_metalvest_icon";
                else
                    GameObject.Find("Sprite CurrentTreasure").GetComponent<UISprite>().spriteName = "treasure_redvest_icon";
                break;
            case 4:
                GameObject.Find("Sprite CurrentTreasure").GetComponent<UISprite>().spriteName = "treasure_magicstick_icon";
                break;
            case 5:
                GameObject.Find("Sprite CurrentTreasure").GetComponent<UISprite>().spriteName = "treasure_pinkboots_icon";
                break;
            case 6:
                GameObject.Find("Sprite CurrentTreasure").GetComponent<UISprite>().spriteName = "treasure_final_sword_icon";
                break;
            case 7:
                GameObject.Find("Sprite CurrentTreasure").GetComponent<UISprite>().spriteName = "treasure_final_head_icon";
                break;
        }

        // The panels are looked up before they are hidden, since GameObject.Find does not return
        // inactive objects.
        panelTreasure = GameObject.Find("Panel Treasure");
        panelCurrentTreasure = GameObject.Find("Panel CurrentTreasure");

        // Closing the treasure panel also calls StopAutoType, which does nothing when no typing
        // coroutine is running.
        TogglePanelCurrentTreasure(false);
        TogglePanelTreasure(false);

        // Found before being hidden for the same reason; it stays hidden until
        // ToggleButtonNext(true) is called.
        buttonNext = GameObject.Find("Sprite Next");
        ToggleButtonNext(false);
    }

    public void ToggleButtonNext(bool flag)
    {
        NGUITools.SetActive(buttonNext, flag);
    }

    public void TogglePanelCurrentTreasure(bool flag)
    {
        // Showing starts a two-second timer that calls back with false; each show starts its own
        // timer.
        NGUITools.SetActive(panelCurrentTreasure, flag);
        if (flag) StartCoroutine(HideInSeconds());
    }

    private IEnumerator HideInSeconds()
    {
        yield return new WaitForSeconds(2f);
        TogglePanelCurrentTreasure(false);
    }

    /// <summary>
    /// Toggles the panel treasure.
    /// </summary>
    /// <param name="flag">If set to <c>true</c> flag.</param>
    public void TogglePanelTreasure(bool flag)
    {
        // Opening restarts typing from the label's current text. Closing stops typing and leaves
        // whatever part has been typed in the label.
        NGUITools.SetActive(panelTreasure, flag);

        if (flag)
            StartAutoType();
        else
            StopAutoType();

    }

    private void StartAutoType()
    {
        // The text to type comes from the label itself, so whatever the label shows at this moment
        // becomes the full message.
        message = lblTalk.text;
        lblTalk.text = string.Empty;

        // Started by name because StopCoroutine with a string only stops coroutines that were
        // started with the same string.
        StartCoroutine("autoType");
    }

    private void StopAutoType()
    {
        StopCoroutine("autoType");
    }

    private IEnumerator autoType()
    {
        // Each step appends one character, plays a tick and waits pauseDelay, so a 40-character
        // line takes 40 ticks over about 2 seconds. The label is complete when the loop ends.
        for (int i = 0; i < message.Length; i++)
        {
            lblTalk.text += message[i];

            Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BASIC_TICK);
            yield return new WaitForSeconds(pauseDelay);
        }
    }
}
