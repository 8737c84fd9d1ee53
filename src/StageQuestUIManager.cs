/*
 * Sets up the quest screen and serves as its shared UI helper. Start caches labels and writes each
 * quest's capped progress. It promotes quests 3 and 4 to claimable once their counters reach 30.
 * It then sets each reward button's text and enabled state from the saved QuestBool string, where
 * '0' shows in progress, '1' enables claiming and '2' shows achieved. AddMoney and AddQuest change
 * the saved totals and redraw their labels, and StageQuestButtons calls AddMoney, TogglePanelToast
 * and showGainEffect on a claim.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class StageQuestUIManager : MonoBehaviour
{
    GameObject[] goQuests;

    /// <summary>
    /// Prefab spawned by showGainEffect; as a public field it is assigned in the Inspector.
    /// </summary>
    public GameObject goGainEffect;

    UILabel lblQuest;
    UILabel lblMoney;
    UILabel lblToast;
    GameObject panelToast;

    // Initialization
    void Start()
    {
        // These labels are cached first because the quest check below calls AddQuest, which writes
        // lblQuest.
        lblMoney = GameObject.Find("Label Money").GetComponent<UILabel>();
        lblQuest = GameObject.Find("Label QuestNo").GetComponent<UILabel>();
        lblToast = GameObject.Find("Label Toast").GetComponent<UILabel>();

        goQuests = GameObject.FindGameObjectsWithTag("BtnGetRewarded");
        panelToast = GameObject.Find("Panel Toast");

        // Progress
        GameObject.Find("Label Quest1 Progress").GetComponent<UILabel>().text = string.Format("{0}/{1}", Singleton<PlayerPrefsManager>.Instance.Mob10 > 30 ? 30 : Singleton<PlayerPrefsManager>.Instance.Mob10, 30);
        // Each counter is capped at its target before formatting, so Mob100 = 450 shows "300/300".
        // Quests 8 and 9 both read Trophy, against targets 3 and 5.
        GameObject.Find("Label Quest2 Progress").GetComponent<UILabel>().text = string.Format("{0}/{1}", Singleton<PlayerPrefsManager>.Instance.Mob100 > 300 ? 300 : Singleton<PlayerPrefsManager>.Instance.Mob100, 300);
        GameObject.Find("Label Quest3 Progress").GetComponent<UILabel>().text = string.Format("{0}/{1}", Singleton<PlayerPrefsManager>.Instance.Potion > 30 ? 30 : Singleton<PlayerPrefsManager>.Instance.Potion, 30);
        GameObject.Find("Label Quest4 Progress").GetComponent<UILabel>().text = string.Format("{0}/{1}", Singleton<PlayerPrefsManager>.Instance.Bomb > 30 ? 30 : Singleton<PlayerPrefsManager>.Instance.Bomb, 30);
        GameObject.Find("Label Quest5 Progress").GetComponent<UILabel>().text = string.Format("{0}/{1}", Singleton<PlayerPrefsManager>.Instance.ScreenshotShare > 1 ? 1 : Singleton<PlayerPrefsManager>.Instance.ScreenshotShare, 1);
        GameObject.Find("Label Quest6 Progress").GetComponent<UILabel>().text = string.Format("{0}/{1}", Singleton<PlayerPrefsManager>.Instance.WatchAd5 > 5 ? 5 : Singleton<PlayerPrefsManager>.Instance.WatchAd5, 5);
        GameObject.Find("Label Quest7 Progress").GetComponent<UILabel>().text = string.Format("{0}/{1}", Singleton<PlayerPrefsManager>.Instance.BuyItem > 1 ? 1 : Singleton<PlayerPrefsManager>.Instance.BuyItem, 1);
        GameObject.Find("Label Quest8 Progress").GetComponent<UILabel>().text = string.Format("{0}/{1}", Singleton<PlayerPrefsManager>.Instance.Trophy > 3 ? 3 : Singleton<PlayerPrefsManager>.Instance.Trophy, 3);
        GameObject.Find("Label Quest9 Progress").GetComponent<UILabel>().text = string.Format("{0}/{1}", Singleton<PlayerPrefsManager>.Instance.Trophy > 5 ? 5 : Singleton<PlayerPrefsManager>.Instance.Trophy, 5);

        // Check
        if (Singleton<PlayerPrefsManager>.Instance.Potion >= 30 && Singleton<PlayerPrefsManager>.Instance.QuestBool[2] == '0')
        {
            // Only quests 3 and 4 are promoted here, from '0' to '1', and each adds 1 to the quest
            // count. A quest already at '1' or '2' is skipped, so it is not counted twice.
            StringBuilder sb = new StringBuilder(Singleton<PlayerPrefsManager>.Instance.QuestBool);
            sb[2] = '1';
            Singleton<PlayerPrefsManager>.Instance.QuestBool = sb.ToString();
            AddQuest(1);
        }
        if (Singleton<PlayerPrefsManager>.Instance.Bomb >= 30 && Singleton<PlayerPrefsManager>.Instance.QuestBool[3] == '0')
        {
            StringBuilder sb = new StringBuilder(Singleton<PlayerPrefsManager>.Instance.QuestBool);
            sb[3] = '1';
            Singleton<PlayerPrefsManager>.Instance.QuestBool = sb.ToString();
            AddQuest(1);
        }

        foreach (GameObject go in goQuests)
        {
            // Button names are "Sprite Reward" plus one digit, and that prefix is 13 characters
            // long, so name[13] is the digit: "Sprite Reward7" gives idx 6.
            int idx = int.Parse(go.name[13].ToString()) - 1;

            if (Singleton<PlayerPrefsManager>.Instance.QuestBool[idx] == '0')
            {
                if (Application.systemLanguage == SystemLanguage.Korean)
                    GameObject.Find("Sprite Reward" + (idx + 1)).GetComponentInChildren<UILabel>().text = "진행중";
                else if(Application.systemLanguage == SystemLanguage.Japanese)
                    GameObject.Find("Sprite Reward" + (idx + 1)).GetComponentInChildren<UILabel>().text = "進行中";
                else
                    GameObject.Find("Sprite Reward" + (idx + 1)).GetComponentInChildren<UILabel>().text = "Not Done";
            }

            // Only state '1' enables the button, and it leaves the label text untouched. State '2'
            // writes the achieved text and disables the button again.
            go.GetComponent<UIButton>().isEnabled = Singleton<PlayerPrefsManager>.Instance.QuestBool[idx] == '1' ? true : false;
            if (Singleton<PlayerPrefsManager>.Instance.QuestBool[idx] == '2')
            {
                if (Application.systemLanguage == SystemLanguage.Korean)
                    GameObject.Find("Sprite Reward" + (idx + 1)).GetComponentInChildren<UILabel>().text = "달성완료";
                else if (Application.systemLanguage == SystemLanguage.Japanese)
                    GameObject.Find("Sprite Reward" + (idx + 1)).GetComponentInChildren<UILabel>().text = "達成完了";
                else
                    GameObject.Find("Sprite Reward" + (idx + 1)).GetComponentInChildren<UILabel>().text = "Achieved";
                go.GetComponent<UIButton>().isEnabled = false;
            }

            Debug.Log("IDX: " + idx);
        }

        // InitStats adds zero, so it only redraws the money and quest labels from saved values.
        // The toast is hidden last so it does not show on entry.
        InitStats();
        TogglePanelToast(false);
    }

    /// <summary>
    /// Inits the stats.
    /// </summary>
    void InitStats()
    {
        AddMoney();
        AddQuest();
    }

    /// <summary>
    /// Adds the gold.
    /// </summary>
    public void AddMoney(int i = 0)
    {
        // i defaults to 0 so that a call with no argument just redraws. "N0" groups thousands with
        // no decimals, so 12345 shows as 12,345 under an English culture.
        Singleton<PlayerPrefsManager>.Instance.Money += i;
        lblMoney.text = Singleton<PlayerPrefsManager>.Instance.Money.ToString("N0");
    }

    /// <summary>
    /// Adds the quest.
    /// </summary>

    public void AddQuest(int i = 0)
    {
        Singleton<PlayerPrefsManager>.Instance.Quest += i;
        // The count is shown against a fixed 9, the number of reward buttons, so a count of 3
        // reads "3 / 9".
        lblQuest.text = string.Format("{0} / 9", Singleton<PlayerPrefsManager>.Instance.Quest.ToString());
    }

    public void showGainEffect()
    {
        // Spawns the effect at a fixed world position; the two-argument Vector3 constructor leaves
        // z at 0.
        GameObjectUtil.Instantiate(goGainEffect, new Vector3(1.55f, 0.85f));
    }

    /// <summary>
    /// Toggles the panel toast.
    /// </summary>
    /// <param name="flag">If set to <c>true</c> flag.</param>
    public void TogglePanelToast(bool flag)
    {
        NGUITools.SetActive(panelToast, flag);
        // Showing starts a one-second HideInSeconds timer, and each show starts its own timer. A
        // timer from an earlier show can therefore hide a later toast early. The callback passes
        // false, so it starts no further timer.
        if (flag) StartCoroutine(HideInSeconds());
    }

    /// <summary>
    /// Hides the in seconds.
    /// </summary>
    /// <returns>The in seconds.</returns>
    /// <param name="delay">Delay.</param>
    IEnumerator HideInSeconds(float delay = 1f)
    {
        yield return new WaitForSeconds(delay);
        TogglePanelToast(false);
    }
}
