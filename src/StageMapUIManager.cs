/*
 * Owns the stage-map panels and the money and gem labels. Awake caches scene objects, then shows
 * the current balances and hides the lock sprite of each dungeon the player's level opens. Money
 * and gem changes go through AddMoney and AddGem, which write PlayerPrefsManager and refresh the
 * label in one step.
 */
using UnityEngine;
using System.Collections;

public class StageMapUIManager : Singleton<StageMapUIManager>
{
    /// <summary>
    /// Set by the enter-confirm and game-mode panels, so the Escape key closes them first.
    /// </summary>
    public bool IsPanelOn = false;

    GameObject panelToast;
    GameObject panelEnterConfirm;
    GameObject panelGameMode;

    UILabel lblMoney;
    UILabel lblGem;

    UISprite sprLock2,sprLock3,sprLock4,sprLock5;

    void Awake()
    {


        panelToast = GameObject.Find("Panel Toast");
        panelEnterConfirm = GameObject.Find("Panel EnterConfirm");
        panelGameMode = GameObject.Find("Panel GameMode");
        
        lblMoney = GameObject.Find("Label Money").GetComponent<UILabel>();
        lblGem = GameObject.Find("Label Gem").GetComponent<UILabel>();

        sprLock2 = GameObject.Find("Dungeon Lock 2").GetComponent<UISprite>();
        sprLock3 = GameObject.Find("Dungeon Lock 3").GetComponent<UISprite>();
        sprLock4 = GameObject.Find("Dungeon Lock 4").GetComponent<UISprite>();
        sprLock5 = GameObject.Find("Dungeon Lock 5").GetComponent<UISprite>();

        // Must run after the lookups above, since it writes to the labels and lock sprites.
        InitStats();
    }

    void InitStats()
    {
         
        // Called with no argument to add 0, which just shows the stored balance.
        AddGem();
        AddMoney();

        // Thresholds match levelLimit in StageMapButtons; level 25 unlocks the sprites for
        // dungeons 2 and 3 only.
        if (Singleton<PlayerPrefsManager>.Instance.Lv >= 10)
        {
            sprLock2.enabled = false;
        }
        if (Singleton<PlayerPrefsManager>.Instance.Lv >= 20)
        {
            sprLock3.enabled = false;
        }
        if (Singleton<PlayerPrefsManager>.Instance.Lv >= 30)
        {
            sprLock4.enabled = false;
        }

        if (Singleton<PlayerPrefsManager>.Instance.Lv >= 40)
        {
            sprLock5.enabled = false;
        }
    }


    /// <summary>
    /// Ends with IsPanelOn false, as the last two calls pass false.
    /// </summary>
    public void HideAllPanels()
    {
        TogglePanelToast(false);
        TogglePanelEnterConfirm(false);
        TogglePanelGameMode(false);
    }

    /// <summary>
    /// IsPanelOn reflects whichever of this and TogglePanelEnterConfirm was called last, not
    /// whether either panel is still open.
    /// </summary>
    public void TogglePanelGameMode(bool flag)
    {
        NGUITools.SetActive(panelGameMode, flag);
        IsPanelOn = flag;
    }

    public void TogglePanelEnterConfirm(bool flag)
    {
        NGUITools.SetActive(panelEnterConfirm, flag);
        IsPanelOn = flag;
    }


    public void TogglePanelToast(bool flag)
    {
        NGUITools.SetActive(panelToast, flag);
        if (flag)
        {
            // A toast shown again restarts the timer, so it stays its full 1.5 seconds.
            StopCoroutine("HideInSeconds");
            // Started by name so that StopCoroutine with the same string can stop it; the string
            // form only stops coroutines started this way.
            StartCoroutine("HideInSeconds");
        }

    }

    IEnumerator HideInSeconds()
    {
        yield return new WaitForSeconds(1.5f);
        TogglePanelToast(false);
    }


    public void AddMoney(int i = 0)
    {
        Singleton<PlayerPrefsManager>.Instance.Money = Singleton<PlayerPrefsManager>.Instance.Money + i;
        lblMoney.text = Singleton<PlayerPrefsManager>.Instance.Money.ToString("N0");
    }

    public void AddGem(int i = 0)
    {
        Singleton<PlayerPrefsManager>.Instance.Gem = Singleton<PlayerPrefsManager>.Instance.Gem + i;
        // "N0" adds digit grouping with no decimals, so 12345 shows as "12,345" in cultures that
        // use commas.
        lblGem.text = Singleton<PlayerPrefsManager>.Instance.Gem.ToString("N0");
    }

}
