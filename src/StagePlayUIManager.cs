/*
 * Runs the in-stage HUD and the timed mechanics behind it. Awake looks up every panel, label and
 * sprite by name, starts two repeating timers and then runs InitStats, which redraws the counters,
 * picks the dungeon's background materials and map progress, and parses the expiry times of the
 * three timed boosts. On each 0.1 s tick CheckSkillTime refills the skill and quest cooldown
 * icons, pays quest rewards through ProcessQuestMoney and regenerates the shield value, and each
 * second CheckEverySecond counts down the boosts and switches them off when they run out. Public
 * calls such as SkillCast, QuestCast, DoSkillPlus and MapMoveForward change values held by the
 * PlayerPrefsManager singleton and redraw the matching labels, sharing the lock flags, cooldown
 * steps and regen rate with the timers. Toasts are hidden by Update after a fixed number of
 * frames, and ad rewards arrive through static UnityAdz events hooked in OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StagePlayUIManager : Singleton<StagePlayUIManager>
{
    /// <summary>
    /// Set only by TogglePanelGameOver and TogglePanelSetting; the pause, skill-plus, complete and
    /// toast panels leave it as it is.
    /// </summary>
    public bool IsPanelOn = false;

    /// <summary>
    /// Effect prefabs spawned through GameObjectUtil.Instantiate by skill casts, quest payouts,
    /// potion use and player death.
    /// </summary>
    public GameObject goSkillA, goSkillB, goSkillC, goSkillBomb, goBigCoin, goInvertSpark, goPotionEffect
    , goDieExplosion;

    /// <summary>
    /// Indexed by whichDungeon in MapMoveForward when checkpoint 500 is reached, so it needs an
    /// entry for each dungeon from 0 to 4.
    /// </summary>
    public GameObject[] goBoss;

    #region Private Fields

    /// <summary>
    /// Filled in Awake by GameObject.Find, which only returns active objects, so each of these must
    /// be active in the scene when Awake runs.
    /// </summary>
    private GameObject panelPause, panelSetting, panelGameOver,panelToast, panelSkillPlus, panelComplete;
    private UILabel lblMoney, lblGem, lblQuest, lblShopResult
        , lblSkillALv, lblSkillBLv, lblSkillCLv
        , lblToast, lblDoubleCoinTime, lblQuickProgressTime, lblStrongShieldTime
        , lblPotion, lblBomb, lblDungeon
        , lblQuestALv, lblQuestBLv, lblQuestCLv
        , lblQuestAReward, lblQuestBReward, lblQuestCReward
        , lblCheckPoint
        ;
    /// <summary>
    /// Cooldown icons whose fillAmount goes from 0 (just used) back up to 1 (ready) as
    /// CheckSkillTime adds a step on each tick.
    /// </summary>
    private UISprite skillA, skillB, skillC, questA, questB, questC;
    /// <summary>
    /// Boost badges, hidden in InitStats when a boost is off and in CheckEverySecond when it
    /// expires.
    /// </summary>
    private GameObject sprDoubleCoin, sprQuickProgress, sprStrongShield;
    private UISprite sprX1, sprX2, sprX4;
    private UILabel lblX1, lblX2, lblX4;


    /// <summary>
    /// Local copies of the three boost flags telling CheckEverySecond which boosts still need
    /// counting down; each is cleared together with its stored flag on expiry.
    /// </summary>
    private bool isDoubleCoin = false, isQuickProgress = false, isStrongShield = false;

    /// <summary>
    /// Three materials per dungeon for the bottom, mid and top quads; InitStats reads indices up to
    /// 14, so at least 15 entries are needed.
    /// </summary>
    public Material[] shaderBg;
    private MeshRenderer meshBg1, meshBg2, meshBg3;
    private UIToggle togSoundOn, togSoundOff, togBGMOn, togBGMOff;

    /// <summary>
    /// Set true at the end of InitStats and false in PlayerDie; SkillCast ignores every request
    /// while it is false.
    /// </summary>
    public bool inSceneGamePlaying = false;

    /// <summary>
    /// Amount added to Sd on each 0.1 s tick of CheckSkillTime; computed in Start and divided back
    /// in CheckEverySecond when Strong Shield runs out.
    /// </summary>
    private float recoverInFloat = 0.0f;
    private int multiplierStrongShield = 1;

    /// <summary>
    /// The first completion an auto-running quest reaches in this scene pays nothing; each flag is
    /// cleared at that completion so later ones pay.
    /// </summary>
    private bool isQuestAAutoFirst = true;
    private bool isQuestBAutoFirst = true;
    private bool isQuestCAutoFirst = true;

    /// <summary>
    /// Static, so it keeps its value across scene loads. Values 0 to 5 index the name arrays and
    /// pick the map-location field; 5 gets no checkpoint label, no 500 cap and no boss.
    /// </summary>
    public static int whichDungeon = 0;
    /// <summary>
    /// Read once and cleared in InitStats: true keeps this dungeon's stored map location, false
    /// resets it to 0.
    /// </summary>
    public static bool continueMap = false;

    /// <summary>
    /// The three name arrays share one order and are indexed by whichDungeon; InitStats picks one
    /// by system language.
    /// </summary>
    private string[] dungeonNameKor = { "개척자의 숲", "얼어붙은 숲", "금지된 던전", "악마의 던전", "죽음의 협곡", "무한의 던전" };
    private string[] dungeonNameEng = { "Pioneer's Forest", "Frozen Forest", "Forbidden Dungeon", "Evil Dungeon", "Death Valley", "Infinite Dungeon" };
    private string[] dungeonNameJpn = { "パイオニアの森", "凍りついた森", "禁止されたダンジョン", "悪魔のダンジョン", "死の峡谷", "無限のダンジョン" };
    #endregion

    #region Public Methods
    // Use this for initialization
    private void Awake()
    {
        // Pools are initialised before any spawning method can run in this scene.
        GameObjectUtil.InitPools();
        /* FINDER      */
        panelPause = GameObject.Find("Panel Pause");
        panelSetting = GameObject.Find("Panel Setting");
        panelSkillPlus = GameObject.Find("Panel SkillPlus");
        panelGameOver = GameObject.Find("Panel GameOver");
        panelToast = GameObject.Find("Panel Toast");
        panelComplete = GameObject.Find("Panel Complete");


        // Each on/off pair is set to opposite values by TogglePanelSetting from the stored sound
        // and BGM flags.
        togSoundOn = GameObject.Find("GO SoundOn").GetComponent<UIToggle>();
        togSoundOff = GameObject.Find("GO SoundOff").GetComponent<UIToggle>();
        togBGMOn = GameObject.Find("GO BGMOn").GetComponent<UIToggle>();
        togBGMOff = GameObject.Find("GO BGMOff").GetComponent<UIToggle>();

        // The three background quads receive the dungeon's materials in InitStats.
        meshBg1 = GameObject.Find("Bottom Quad").GetComponent<MeshRenderer>();
        meshBg2 = GameObject.Find("Mid Quad").GetComponent<MeshRenderer>();
        meshBg3 = GameObject.Find("Top Quad").GetComponent<MeshRenderer>();

        lblMoney = GameObject.Find("Label Money").GetComponent<UILabel>();
        lblGem = GameObject.Find("Label Gem").GetComponent<UILabel>();
        lblQuest = GameObject.Find("Label QuestNo").GetComponent<UILabel>();

        lblToast = GameObject.Find("Label Toast").GetComponent<UILabel>();

        lblPotion = GameObject.Find("Label Potion").GetComponent<UILabel>();
        lblBomb = GameObject.Find("Label Bomb").GetComponent<UILabel>();
        lblDungeon = GameObject.Find("Label Dungeon").GetComponent<UILabel>();

        lblSkillALv = GameObject.Find("Label Skill A Lv").GetComponent<UILabel>();
        lblSkillBLv = GameObject.Find("Label Skill B Lv").GetComponent<UILabel>();
        lblSkillCLv = GameObject.Find("Label Skill C Lv").GetComponent<UILabel>();
        
        lblQuestALv = GameObject.Find("Label Note A Lv").GetComponent<UILabel>();
        lblQuestBLv = GameObject.Find("Label Note B Lv").GetComponent<UILabel>();
        lblQuestCLv = GameObject.Find("Label Note C Lv").GetComponent<UILabel>();
        lblQuestAReward = GameObject.Find("Label Note A Reward").GetComponent<UILabel>();
        lblQuestBReward = GameObject.Find("Label Note B Reward").GetComponent<UILabel>();
        lblQuestCReward = GameObject.Find("Label Note C Reward").GetComponent<UILabel>();

        lblDoubleCoinTime = GameObject.Find("Label DoubleCoinTime").GetComponent<UILabel>();
        lblQuickProgressTime = GameObject.Find("Label QuickProgressTime").GetComponent<UILabel>();
        lblStrongShieldTime = GameObject.Find("Label StrongShieldTime").GetComponent<UILabel>();

        lblCheckPoint = GameObject.Find("Label CheckPoint").GetComponent<UILabel>();

        // Both timers wait 0.01 s, so they first fire after Awake has returned, and by then
        // InitStats has parsed the boost expiry dates that CheckEverySecond subtracts from. The
        // string must match the method name exactly.
        InvokeRepeating("CheckSkillTime", 0.01f, 0.1f);
        InvokeRepeating("CheckEverySecond", 0.01f, 1.0f);


        skillA = GameObject.Find("Icon Skill A").GetComponent<UISprite>();
        skillB = GameObject.Find("Icon Skill B").GetComponent<UISprite>();
        skillC = GameObject.Find("Icon Skill C").GetComponent<UISprite>();
        questA = GameObject.Find("Icon Quest A").GetComponent<UISprite>();
        questB = GameObject.Find("Icon Quest B").GetComponent<UISprite>();
        questC = GameObject.Find("Icon Quest C").GetComponent<UISprite>();

        sprDoubleCoin = GameObject.Find("Sprite DoubleCoin");
        sprQuickProgress = GameObject.Find("Sprite QuickProgress");
        sprStrongShield = GameObject.Find("Sprite StrongShield");

        /* SPEED */
        sprX1 = GameObject.Find("Sprite Speed x1").GetComponent<UISprite>();
        sprX2 = GameObject.Find("Sprite Speed x2").GetComponent<UISprite>();
        sprX4 = GameObject.Find("Sprite Speed x3").GetComponent<UISprite>();
        lblX1 = GameObject.Find("Label Speed x1").GetComponent<UILabel>();
        lblX2 = GameObject.Find("Label Speed x2").GetComponent<UILabel>();
        lblX4 = GameObject.Find("Label Speed x3").GetComponent<UILabel>();

        /* START */
        InitStats();
    }

    /// <summary>
    /// Reapplies the static speed index, so the chosen game speed and its highlighted button carry
    /// over when the stage scene is loaded again.
    /// </summary>
    private void Start()
    {
        // Regen per tick is 3 / SdMax / 10. With SdMax 100 that is 0.003 per 0.1 s tick, about
        // 0.03 per second, so an empty shield refills in about 33 s. If SdMax is 0 the float
        // division gives infinity and CheckSkillTime sets Sd to 1 on every tick.
        recoverInFloat = 3.0f / (float)Singleton<PlayerPrefsManager>.Instance.SdMax / 10.0f;
        int sdMax = Singleton<PlayerPrefsManager>.Instance.SdMax;

        // Strong Shield makes regen five times faster. CheckEverySecond divides the rate back when
        // the boost expires.
        multiplierStrongShield = Singleton<PlayerPrefsManager>.Instance.StrongShieldIsOn ? 5 : 1;

        recoverInFloat *= multiplierStrongShield;

        /* SPEED */
        CheckSpeed(speedColorIndex);
    }

    /// <summary>
    /// The three skill levels are expected to add up to Lv + 2, and any gap is stored as
    /// SkillPlusStack while the panel opens. Example: Lv 5 with skills 3, 2 and 1 gives a total of
    /// 6 against 7, so the stack is 1 and one DoSkillPlus call closes the panel.
    /// </summary>
    public void CheckUnusedSkillPlus()
    {
        int lv = Singleton<PlayerPrefsManager>.Instance.Lv;
        int skillLvTotal = Singleton<PlayerPrefsManager>.Instance.SkillALevel + 
                        Singleton<PlayerPrefsManager>.Instance.SkillBLevel +
                        Singleton<PlayerPrefsManager>.Instance.SkillCLevel;
        if(lv + 2 != skillLvTotal)
        {
            int deficit = lv + 2 - skillLvTotal;

            Singleton<StagePlayUIManager>.Instance.TogglePanelSkillPlus(true);
            Singleton<PlayerPrefsManager>.Instance.SkillPlusStack = deficit;
        }        
    }

    /* SPEED */
    static int speedColorIndex = 0;
    /// <summary>
    /// Stores the index in the static field so that Start can apply it again after the scene
    /// reloads.
    /// </summary>
    public void CheckSpeed(int idx)
    {
        speedColorIndex = idx;
        ChangeColorTintSpeed(speedColorIndex);        
    }
    /// <summary>
    /// Index 0 sets timeScale 1, index 1 sets 1.4 and index 2 sets 2. The chosen sprite and label
    /// get the highlight color (255, 213, 0) and the other two turn white, and any other index
    /// changes nothing. Scaled time also speeds up WaitForSeconds in the skill coroutines and the
    /// deltaTime that CameraShake adds up.
    /// </summary>
    void ChangeColorTintSpeed(int idx)
    {
        switch(idx)
        {
            case 0:
                sprX1.color = new Color(1f, 213.0f / 255.0f, 0f);
                sprX2.color = new Color(1f, 1f, 1f);
                sprX4.color = new Color(1f, 1f, 1f);
                lblX1.color = new Color(1f, 213.0f / 255.0f, 0f);
                lblX2.color = new Color(1f, 1f, 1f);
                lblX4.color = new Color(1f, 1f, 1f);
                Time.timeScale = 1.0f;
                break;
            case 1:
                sprX1.color = new Color(1f, 1f, 1f);
                sprX2.color = new Color(1f, 213.0f / 255.0f, 0f);
                sprX4.color = new Color(1f, 1f, 1f);
                lblX1.color = new Color(1f, 1f, 1f);
                lblX2.color = new Color(1f, 213.0f / 255.0f, 0f);
                lblX4.color = new Color(1f, 1f, 1f);
                Time.timeScale = 1.4f;
                break;
            case 2:
                sprX1.color = new Color(1f, 1f, 1f);
                sprX2.color = new Color(1f, 1f, 1f);
                sprX4.color = new Color(1f, 213.0f / 255.0f, 0f);
                lblX1.color = new Color(1f, 1f, 1f);
                lblX2.color = new Color(1f, 1f, 1f);
                lblX4.color = new Color(1f, 213.0f / 255.0f, 0f);
                Time.timeScale = 2.0f;
                break;
        }
    }
    /// <summary>
    /// Adding 0 to each counter only redraws its label from the stored value.
    /// </summary>
    private void InitStats()
    {
        AddGem(0);
        AddMoney(0);
        AddQuest(0);
        AddSkillPlus("A", 0);
        AddSkillPlus("B", 0);
        AddSkillPlus("C", 0);

        // Dungeon d uses materials d*3 to d*3+2; dungeon 2 gives 6, 7 and 8. Dungeon 4 computes
        // 12, 13 and 14, the same three the else branch uses for dungeon 5.
        if(whichDungeon != 5)
        {
            meshBg1.material = shaderBg[whichDungeon * 3];
            meshBg2.material = shaderBg[whichDungeon * 3 + 1];
            meshBg3.material = shaderBg[whichDungeon * 3 + 2];
        }
        else
        {
            meshBg1.material = shaderBg[12];
            meshBg2.material = shaderBg[13];
            meshBg3.material = shaderBg[14];
        }

        // The flag is cleared so the next load starts fresh unless it is set again. The label
        // shows the stored location plus one: with MapLocation3 at 41 it reads "42 / 500".
        if(continueMap)
        {
            continueMap = false;
            // MapLocation지속되도록 리셋 습격 X

            int current = 0;
            switch(whichDungeon)
            {
                case 0: current = Singleton<PlayerPrefsManager>.Instance.MapLocation;
                    break;
                case 1: current = Singleton<PlayerPrefsManager>.Instance.MapLocation2;
                    break;
                case 2: current = Singleton<PlayerPrefsManager>.Instance.MapLocation3;
                    break;
                case 3: current = Singleton<PlayerPrefsManager>.Instance.MapLocation4;
                    break;
                case 4: current = Singleton<PlayerPrefsManager>.Instance.MapLocation5;
                    break;
                case 5: current = Singleton<PlayerPrefsManager>.Instance.MapLocation6;
                    break;
            }            
            lblCheckPoint.text = string.Format("{0} / 500", current + 1);
        }
        else
        {
            // A new run resets only this dungeon's stored location, so MapMoveForward counts up
            // from 0.
            switch(whichDungeon)
            {
                case 0: Singleton<PlayerPrefsManager>.Instance.MapLocation = 0;
                    break;
                case 1: Singleton<PlayerPrefsManager>.Instance.MapLocation2 = 0;
                    break;
                case 2: Singleton<PlayerPrefsManager>.Instance.MapLocation3 = 0;
                    break;
                case 3: Singleton<PlayerPrefsManager>.Instance.MapLocation4 = 0;
                    break;
                case 4: Singleton<PlayerPrefsManager>.Instance.MapLocation5 = 0;
                    break;
                case 5: Singleton<PlayerPrefsManager>.Instance.MapLocation6 = 0;
                    break;
            }
        }
        // Dungeon 5 has no checkpoint count, so its label is blanked even on the continue path.
        if(whichDungeon == 5)
        {
            lblCheckPoint.text = string.Empty;
        }

        // Auto quests start locked, so CheckSkillTime begins filling them without any QuestCast.
        if(Singleton<PlayerPrefsManager>.Instance.QuestAAuto)
        {
            questALock = true;
        }
        if(Singleton<PlayerPrefsManager>.Instance.QuestBAuto)
        {
            questBLock = true;
        }
        if(Singleton<PlayerPrefsManager>.Instance.QuestCAuto)
        {
            questCLock = true;
        }

        // Turning on the local flag makes CheckEverySecond count down the boost; a boost that is
        // off only has its badge hidden.
        if(!Singleton<PlayerPrefsManager>.Instance.DoubleCoinIsOn)
        {
            sprDoubleCoin.SetActive(false);
        }
        else
        {
            isDoubleCoin = true;
        }
        if(!Singleton<PlayerPrefsManager>.Instance.QuickProgressIsOn)
        {
            sprQuickProgress.SetActive(false);
        }
        else
        {
            isQuickProgress = true;
        }
        if(!Singleton<PlayerPrefsManager>.Instance.StrongShieldIsOn)
        {
            sprStrongShield.SetActive(false);
        }
        else
        {
            isStrongShield = true;
        }

        // Korean and Japanese systems get their own names, and every other language gets the
        // English ones.
        if(Application.systemLanguage == SystemLanguage.Korean)
        {
            lblDungeon.text = dungeonNameKor[whichDungeon];
        }
        else if(Application.systemLanguage == SystemLanguage.Japanese)
        {
            lblDungeon.text = dungeonNameJpn[whichDungeon];
        }
        else
        {
            lblDungeon.text = dungeonNameEng[whichDungeon];
        }


        // The reward preview uses the same formula as the payout in CheckSkillTime: a base of 15,
        // 23 or 37 times 1.15 to the power of (level − 1), truncated. Quest A at level 3 shows
        // "+19", since 15 × 1.3225 = 19.84.
        lblQuestALv.text = string.Format("Lv.{0}", Singleton<PlayerPrefsManager>.Instance.QuestALevel);
        lblQuestBLv.text = string.Format("Lv.{0}", Singleton<PlayerPrefsManager>.Instance.QuestBLevel);
        lblQuestCLv.text = string.Format("Lv.{0}", Singleton<PlayerPrefsManager>.Instance.QuestCLevel);
        lblQuestAReward.text = "+" + GetStatByLevel(15, Singleton<PlayerPrefsManager>.Instance.QuestALevel - 1).ToString("N0");
        lblQuestBReward.text = "+" + GetStatByLevel(23, Singleton<PlayerPrefsManager>.Instance.QuestBLevel - 1).ToString("N0");
        lblQuestCReward.text = "+" + GetStatByLevel(37, Singleton<PlayerPrefsManager>.Instance.QuestCLevel - 1).ToString("N0");

        AddBomb(0);
        AddPotion(0);

        // Quick Progress doubles the skill refill step from 0.01 to 0.02 per tick, so a full skill
        // cooldown takes about 5 s instead of 10. The quest step is not changed, and
        // CheckEverySecond sets stepSkill back to 0.01 when the boost expires.
        multiplierCooltime = Singleton<PlayerPrefsManager>.Instance.QuickProgressIsOn ? 2 : 1;
        stepSkill *= multiplierCooltime;

        // From here on SkillCast accepts input.
        inSceneGamePlaying = true;

        // Must run before the first CheckEverySecond tick, which subtracts the parsed dates.
        CheckTimeItem();
    }
    /// <summary>
    /// Fill added per 0.1 s tick: stepSkill to the skill icons, and stepQuest times 4, 2 or 1 to
    /// quests A, B and C.
    /// </summary>
    private float stepSkill=0.01f;
    private float stepQuest=0.001f;
    private int multiplierCooltime = 1;

    /// <summary>
    /// Truncates toward zero. With initialStat 37 and currentLv 2: 37 × 1.3225 = 48.93, so the
    /// result is 48. A currentLv of 0 returns initialStat unchanged.
    /// </summary>
    private int GetStatByLevel(int initialStat, int currentLv, float multiplier = 1.15f)
    {
        return (int)(initialStat * Mathf.Pow(multiplier, currentLv));
    }

    /// <summary>
    /// Hiding the GameOver and Setting panels also sets IsPanelOn to false.
    /// </summary>
    public void HideAllPanels()
    {
        TogglePanelPause(false);
        TogglePanelSetting(false);
        TogglePanelSkillPlus(false);
        TogglePanelGameOver(false);
        TogglePanelToast(false, string.Empty, string.Empty);
        TogglePanelComplete(false);
    }

    /// <summary>
    /// Frame counter that Update uses to hide the toast after a set number of frames.
    /// </summary>
    private bool toastCheck = false;
    private int toastCount = 0;
    /// <summary>
    /// 뭐 하나 업뎃해 줄때마다 계속 실행해꼬 있음 그래서 bool로 처리하고 Update로 컨트롤
    /// </summary>
    private void Update()
    {
        // Counts frames, not seconds. The post-increment compare first succeeds when toastCount is
        // 61, so the toast hides on the 62nd frame, about one second at 60 fps. Showing a new
        // toast does not reset the count, so it only gets what is left of the running one.
        if(toastCheck)
        {
            if(toastCount++ > 60)
            {
                toastCheck = false;
                toastCount = 0;
                TogglePanelToast(false, string.Empty, string.Empty);
            }
        }
    }

    /// <summary>
    /// Only the show path starts the frame counter. The toast leaves IsPanelOn as it was. Korean
    /// text is used only when the system language is Korean; every other language gets messageEng.
    /// </summary>
    public void TogglePanelToast(bool flag, string messageKor = "", string messageEng = "")
    {
        NGUITools.SetActive(panelToast, flag);

        if(flag)
        {
            toastCheck = true;
            if(Application.systemLanguage == SystemLanguage.Korean)
            {
                lblToast.text = messageKor;
            }
            else
            {
                lblToast.text = messageEng;
            }
        }        
    }

    /// <summary>
    /// Waits in scaled time, since WaitForSeconds follows Time.timeScale; at 2x speed the default 1
    /// s delay passes in half a real second.
    /// </summary>
    IEnumerator HideInSeconds(float delay = 1.0f)
    {
        yield return new WaitForSeconds(delay);
        TogglePanelToast(false, string.Empty, string.Empty);
    }

    public void TogglePanelComplete(bool flag)
    {
        NGUITools.SetActive(panelComplete, flag);
    }

    /// <summary>
    /// The game-over panel also sets IsPanelOn, so showing it and hiding it both update the flag.
    /// </summary>
    public void TogglePanelGameOver(bool flag)
    {
        NGUITools.SetActive(panelGameOver, flag);
        IsPanelOn = flag;
    }

       

    /// <summary>
    /// Opened by CheckUnusedSkillPlus and closed by DoSkillPlus when the last stacked point is
    /// spent.
    /// </summary>
    public void TogglePanelSkillPlus(bool flag)
    {
        NGUITools.SetActive(panelSkillPlus, flag);    
    }

    public void TogglePanelPause(bool flag)
    {
        NGUITools.SetActive(panelPause, flag);
    }

    /// <summary>
    /// Each time the panel opens, the toggles are loaded again from the stored flags, so they show
    /// the current sound and BGM state.
    /// </summary>
    public void TogglePanelSetting(bool flag)
    {
        NGUITools.SetActive(panelSetting, flag);

        IsPanelOn = flag;

        if(flag)
        {
            if(Singleton<PlayerPrefsManager>.Instance.IsSoundOn)
            {
                togSoundOn.value = true;
                togSoundOff.value = false;
            }
            else
            {
                togSoundOn.value = false;
                togSoundOff.value = true;
            }

            if(Singleton<PlayerPrefsManager>.Instance.IsBGMOn)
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

    /// <summary>
    /// The stack is read before it is decremented: with a stack of 2, the first call leaves the
    /// panel open at 1, and the second call closes it and leaves 0.
    /// </summary>
    public void DoSkillPlus(string whichSkill)
    {
        int stack = Singleton<PlayerPrefsManager>.Instance.SkillPlusStack;
        if(stack == 1) TogglePanelSkillPlus(false);

        Singleton<PlayerPrefsManager>.Instance.SkillPlusStack--;

        switch (whichSkill)
        {
            case "A":
                AddSkillPlus("A", 1);
                break;
            case "B":
                AddSkillPlus("B", 1);
                break;
            case "C":
                AddSkillPlus("C", 1);
                break;
        }
    }

    /// <summary>
    /// An unknown skill name changes nothing. An increment of 0 is how InitStats redraws the level
    /// labels.
    /// </summary>
    public void AddSkillPlus(string whichSkill, int increment = 1)
    {
        switch (whichSkill)
        {
            case "A":
                Singleton<PlayerPrefsManager>.Instance.SkillALevel += increment;
                lblSkillALv.text = "Lv." + Singleton<PlayerPrefsManager>.Instance.SkillALevel.ToString();
                break;
            case "B":
                Singleton<PlayerPrefsManager>.Instance.SkillBLevel += increment;
                lblSkillBLv.text = "Lv." + Singleton<PlayerPrefsManager>.Instance.SkillBLevel.ToString();
                break;
            case "C":
                Singleton<PlayerPrefsManager>.Instance.SkillCLevel += increment;
                lblSkillCLv.text = "Lv." + Singleton<PlayerPrefsManager>.Instance.SkillCLevel.ToString();
                break;
        }
    }

    /// <summary>
    /// Called with 0 to redraw only. "N0" adds the current culture's digit grouping, so 12345 shows
    /// as "12,345" in English cultures.
    /// </summary>
    public void AddMoney(int i = 0)
    {
        Singleton<PlayerPrefsManager>.Instance.Money += i;
        lblMoney.text = Singleton<PlayerPrefsManager>.Instance.Money.ToString("N0");
    }

    public void AddGem(int i = 0)
    {
        Singleton<PlayerPrefsManager>.Instance.Gem += i;
        lblGem.text = Singleton<PlayerPrefsManager>.Instance.Gem.ToString("N0");
    }

    /// <summary>
    /// The quest count is shown out of 9.
    /// </summary>
    public void AddQuest(int i = 0)
    {
        Singleton<PlayerPrefsManager>.Instance.Quest += i;
        lblQuest.text = string.Format("{0} / 9", Singleton<PlayerPrefsManager>.Instance.Quest.ToString());
    }

    /// <summary>
    /// The achievement fires only when the count lands exactly on 30, whatever change brought it
    /// there.
    /// </summary>
    public void AddBomb(int i = 0)
    {
        Singleton<PlayerPrefsManager>.Instance.Bomb += i;
        lblBomb.text = Singleton<PlayerPrefsManager>.Instance.Bomb.ToString();

        if(Singleton<PlayerPrefsManager>.Instance.Bomb == 30)
        {
            GPGS.RevealAchievement(GPGS.QUESTNAME.FIRE10, 100);
        }        
    }

    /// <summary>
    /// Same pattern as AddBomb: the potion achievement fires only when the count is exactly 30.
    /// </summary>
    public void AddPotion(int i = 0)
    {
        Singleton<PlayerPrefsManager>.Instance.Potion += i;
        lblPotion.text = Singleton<PlayerPrefsManager>.Instance.Potion.ToString();

        if(Singleton<PlayerPrefsManager>.Instance.Potion == 30)
        {
            GPGS.RevealAchievement(GPGS.QUESTNAME.POTION10, 100);
        }
    }

    /// <summary>
    /// Stops the game through the stored flag, plays the death animation trigger and explosion, and
    /// blocks further skill input.
    /// </summary>
    public void PlayerDie()
    {
        Singleton<PlayerPrefsManager>.Instance.IsGamePlaying = false;

        GameObject.Find("Player").GetComponent<Animator>().SetTrigger("DoDie");
        GameObjectUtil.Instantiate(goDieExplosion, new Vector3(-1.0f, -0.3f, 0.0f));

        // After this, SkillCast ignores all input, including bomb and potion.
        Singleton<StagePlayUIManager>.Instance.inSceneGamePlaying = false;


        Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.GAMEOVER, false);
    }

    /// <summary>
    /// Moves one step for each call. Dungeons 0 to 4 stop at 500, where they spawn the boss, and
    /// dungeon 5 counts up without limit.
    /// </summary>
    public void MapMoveForward()
    {
        int current = 0;
        switch(whichDungeon)
        {
            case 0: current = Singleton<PlayerPrefsManager>.Instance.MapLocation;
                break;
            case 1: current = Singleton<PlayerPrefsManager>.Instance.MapLocation2;
                break;
            case 2: current = Singleton<PlayerPrefsManager>.Instance.MapLocation3;
                break;
            case 3: current = Singleton<PlayerPrefsManager>.Instance.MapLocation4;
                break;
            case 4: current = Singleton<PlayerPrefsManager>.Instance.MapLocation5;
                break;
            case 5: current = Singleton<PlayerPrefsManager>.Instance.MapLocation6;
                break;
        }

        if(whichDungeon != 5)
        {
            // Clamps the value read for the label to 500.
            if(current > 500)
            {
                current = 500;
            }
            // The label shows the value read before this call's increment: a stored 120 shows "120
            // / 500" and becomes 121.
            lblCheckPoint.text = string.Format("{0} / 500", current);

            if(current < 500)
            {
                int speedMultiplier = 1;
                switch(whichDungeon)
                {
                    case 0: Singleton<PlayerPrefsManager>.Instance.MapLocation += speedMultiplier;
                        break;
                    case 1: Singleton<PlayerPrefsManager>.Instance.MapLocation2 += speedMultiplier;
                        break;
                    case 2: Singleton<PlayerPrefsManager>.Instance.MapLocation3 += speedMultiplier;
                        break;
                    case 3: Singleton<PlayerPrefsManager>.Instance.MapLocation4 += speedMultiplier;
                        break;
                    case 4: Singleton<PlayerPrefsManager>.Instance.MapLocation5 += speedMultiplier;
                        break;
                }
            }
            else
            {
                // isBossAlive lets the boss spawn only once, while every call at 500 still sets
                // IsGamePlaying to false.
                if(!isBossAlive)
                {
                    isBossAlive = true;
                    // The boss spawns at (2.2, 0), moved to x 3.5 in dungeon 2 and to y 0.3 in
                    // dungeon 4.
                    Vector3 goBossPos = new Vector3(2.2f, 0.0f, 0.0f);
                    if (whichDungeon == 2)
                    {
                        goBossPos.x += 1.3f;
                    }
                    else if (whichDungeon == 4)
                    {
                        goBossPos.y += 0.3f;
                    }
                    GameObjectUtil.Instantiate(goBoss[whichDungeon], goBossPos);
                }
                Singleton<PlayerPrefsManager>.Instance.IsGamePlaying = false;
            }
        }
        else
        {
            // Dungeon 5 only counts steps, with no cap, no label and no boss.
            Singleton<PlayerPrefsManager>.Instance.MapLocation6++;
        }

        
    }

    private bool isBossAlive = false;

    /// <summary>
    /// Starts a quest cooldown only when that quest is not already filling. Auto quests are locked
    /// from InitStats onward, so calls for them change nothing.
    /// </summary>
    public void QuestCast(string whichQuest)
    {
        switch (whichQuest)
        {
            case "A":
                if (questALock == false)
                {
                    questA.fillAmount = 0;
                    questALock = true;
                }
                break;
            case "B":
                if (questBLock == false)
                {
                    questB.fillAmount = 0;
                    questBLock = true;
                }
                break;
            case "C":
                if (questCLock == false)
                {
                    questC.fillAmount = 0;
                    questCLock = true;
                }
                break;
        }
    }

    /// <summary>
    /// True while an icon is refilling. CheckSkillTime clears each one when its icon is full,
    /// though auto mode can keep a quest locked, and ResetSkillTime clears all three skill locks at
    /// once.
    /// </summary>
    private bool questALock = false;
    private bool questBLock = false;
    private bool questCLock = false;
    private bool skillALock = false;
    private bool skillBLock = false;
    private bool skillCLock = false;

    /// <summary>
    /// Shared scratch position. SkillCast and each coroutine reset it from skillPos, skillBPos or a
    /// fixed point before moving it, and coroutines running at the same time write to the same
    /// field between yields.
    /// </summary>
    private Vector3 pos, skillBPos = new Vector3(-1.5f, 1.0f, 0.0f), skillPos=new Vector3(-0.8f, -0.1f, 0.0f);

    /// <summary>
    /// Shake length in scaled seconds and the largest offset along each axis.
    /// </summary>
    private float duration = 0.5f;
    private float magnitude = 0.049999997f;

    /// <summary>
    /// Skills A, B and C are gated by their lock flags, while the bomb and potion are gated by
    /// stored counts, so those two have no cooldown.
    /// </summary>
    public void SkillCast(string whichSkill)
    {
        if (!inSceneGamePlaying) { return; }

        switch (whichSkill)
        {
            case "A":
                // Skill A spawns one effect at (-0.8, 0.0), which is skillPos lifted by 0.1. Play
                // is used for the cast sound and PlayEffect for the hit.
                if (skillALock == false)
                {
                    Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.SKILL_A_CAST);

                    GameObject.Find("Player").GetComponent<Animator>().SetTrigger("DoSkill2");
                    skillA.fillAmount = 0;
                    skillALock = true;
                    pos = skillPos;
                    pos.y += 0.1f;
                    GameObjectUtil.Instantiate(goSkillA, pos);

                    Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.SKILL_A, false);
                }
                break;
            case "B":
                if (skillBLock == false)
                {
                    Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.SKILL_B_CAST);

                    GameObject.Find("Player").GetComponent<Animator>().SetTrigger("DoSkill");
                    skillB.fillAmount = 0;
                    skillBLock = true;
                    StartCoroutine(gradualSkillB());
                }
                break;
            case "C":
                if (skillCLock == false)
                {
                    Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.SKILL_C_CAST);

                    GameObject.Find("Player").GetComponent<Animator>().SetTrigger("DoSkill3");
                    skillC.fillAmount = 0;
                    skillCLock = true;
                    StartCoroutine(gradualSkillC());
                }
                break;
            case "BigBomb":
                // The bomb count is lowered and its label redrawn before the bomb coroutine and
                // the camera shake start.
                if (Singleton<PlayerPrefsManager>.Instance.Bomb > 0)
                {
                    AddBomb(-1);

                    Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.SKILL_BOMB_CAST);

                    GameObject.Find("Player").GetComponent<Animator>().SetTrigger("DoSkillBomb");
                    StartCoroutine(gradualSkillBomb()); DoCameraShake();
                }
                break;

            case "Potion":
                // Refused at exactly full Hp. Below 0.7 Hp gains 0.3, and otherwise it is set to
                // 1, so it never goes above 1: 0.5 becomes 0.8 and 0.85 becomes 1.0.
                if (Singleton<PlayerPrefsManager>.Instance.Potion > 0
                    && Singleton<PlayerPrefsManager>.Instance.Hp != 1.0f)
                {
                    AddPotion(-1);

                    GameObjectUtil.Instantiate(goPotionEffect, new Vector3(-1.06f, -0.19f, 0f));
                    Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.POTION_USE, false);

                    if (Singleton<PlayerPrefsManager>.Instance.Hp < 0.7f)
                    {
                        Singleton<PlayerPrefsManager>.Instance.Hp += 0.3f;
                    }
                    else
                    {
                        Singleton<PlayerPrefsManager>.Instance.Hp = 1.0f;
                    }


                }
                break;
        }
    }
    
    /// <summary>
    /// Three hits 0.2 s apart, starting from (-1.5, 0.5) and stepping +0.65 in x and −0.05 in y:
    /// (-0.85, 0.45), (-0.2, 0.4), (0.45, 0.35).
    /// </summary>
    IEnumerator gradualSkillB()
    {
        pos = skillBPos;
        pos.y -= 0.5f;
        for (int i = 0; i < 3; i++)
        {
            pos.x += 0.65f;
            pos.y -= 0.05f;
            GameObjectUtil.Instantiate(goSkillB, pos);

            Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.SKILL_B, false);

            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Five hits 0.2 s apart at y 0.0, with x at -0.45, -0.1, 0.25, 0.6 and 0.95.
    /// </summary>
    IEnumerator gradualSkillC()
    {
        pos = skillPos;
        pos.y += 0.1f;
        for (int i = 0; i < 5; i++)
        {
            pos.x += 0.35f;
            GameObjectUtil.Instantiate(goSkillC, pos);

            Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.SKILL_C, false);

            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Three bombs 0.2 s apart at y 0.25: first at x 0.45, then −0.7 to -0.25, then +1.4 to 1.15.
    /// </summary>
    IEnumerator gradualSkillBomb()
    {
        pos = new Vector3(0.45f, 0.25f, 0f);
        GameObjectUtil.Instantiate(goSkillBomb, pos);
        Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.BIGBOMB, false);

        yield return new WaitForSeconds(0.2f);

        pos.x -= 0.7f;
        GameObjectUtil.Instantiate(goSkillBomb, pos);
        Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.BIGBOMB, false);

        yield return new WaitForSeconds(0.2f);

        pos.x += 1.4f;
        GameObjectUtil.Instantiate(goSkillBomb, pos);
        Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.BIGBOMB, false);
    }
    
    /// <summary>
    /// Makes all three skills ready at once; quest cooldowns are left as they are.
    /// </summary>
    public void ResetSkillTime()
    {
        skillA.fillAmount = 1;
        skillB.fillAmount = 1;
        skillC.fillAmount = 1;

        skillALock = false;
        skillBLock = false;
        skillCLock = false;
    }

    /// <summary>
    /// Runs every 0.1 s. A skill icon only takes a step while a whole step still fits below 1, and
    /// otherwise unlocks. At 0.01 per tick a skill is ready after about 100 ticks, or 10 s.
    /// </summary>
    private void CheckSkillTime()
    {
        if (skillALock)
        {
            if (skillA.fillAmount <= 1.0f - stepSkill)
            {
                skillA.fillAmount += stepSkill;
            }
            else
            {
                skillALock = false;
            }
        }
        if (skillBLock)
        {
            if (skillB.fillAmount <= 1.0f - stepSkill)
            {
                skillB.fillAmount += stepSkill;
            }
            else
            {
                skillBLock = false;
            }
        }
        if (skillCLock)
        {
            if (skillC.fillAmount <= 1.0f - stepSkill)
            {
                skillC.fillAmount += stepSkill;
            }
            else
            {
                skillCLock = false;
            }
        }

        // Quest A fills by 0.004 per tick, about 250 ticks or 25 s. Quest B fills by 0.002, about
        // 50 s, and quest C by 0.001, about 100 s.
        if (questALock)
        {
            if (questA.fillAmount <= 1.0f - stepQuest)
            {
                questA.fillAmount += stepQuest * 4f;
            }
            else
            {
                // An auto quest restarts from 0 and stays locked while IsRewarded is false.
                // Otherwise the lock is released, so an auto quest stops after this completion
                // once IsRewarded is true.
                if (
                     Singleton<PlayerPrefsManager>.Instance.QuestAAuto && 
                     Singleton<PlayerPrefsManager>.Instance.IsRewarded == false
                )
                {
                    questA.fillAmount = 0f;
                }
                else
                {
                    questALock = false;
                }

                // Skips the payout only for the first completion of an auto quest. Manual quests
                // and later auto completions always pay.
                if (
                     Singleton<PlayerPrefsManager>.Instance.QuestAAuto && 
                     isQuestAAutoFirst == true
                )
                {
                    isQuestAAutoFirst = false;
                }
                else
                {
                    Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.QUEST_COMPLETE, false);
                    // Pays with the same formula as the preview label, after spawning 15 coins and
                    // one spark in the quest's column: x -0.7, -0.3 and 0.1 for A, B and C.
                    int amount = GetStatByLevel(15, Singleton<PlayerPrefsManager>.Instance.QuestALevel - 1);
                    // goBigCoin, goInvertSpark
                    for (int i = 0; i < 15; i++)
                    {
                        GameObjectUtil.Instantiate(goBigCoin, new Vector3(-0.7f, -0.7f, 0f));
                    }
                    GameObjectUtil.Instantiate(goInvertSpark, new Vector3(-0.7f, -0.7f, 0f));
                    ProcessQuestMoney(amount);
                }
            }
        }
        if (questBLock)
        {
            if (questB.fillAmount <= 1.0f - stepQuest)
            {
                questB.fillAmount += stepQuest * 2f;
            }
            else
            {
                if (
                     Singleton<PlayerPrefsManager>.Instance.QuestBAuto &&
                     Singleton<PlayerPrefsManager>.Instance.IsRewarded == false
                )
                {
                    questB.fillAmount = 0f;
                }
                else
                {
                    questBLock = false;
                }

                if (
                     Singleton<PlayerPrefsManager>.Instance.QuestBAuto &&
                     isQuestBAutoFirst == true
                )
                {
                    isQuestBAutoFirst = false;
                }
                else
                {
                    Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.QUEST_COMPLETE, false);
                    int amount = GetStatByLevel(23, Singleton<PlayerPrefsManager>.Instance.QuestBLevel - 1);
                    // goBigCoin, goInvertSpark
                    for (int i = 0; i < 15; i++)
                    {
                        GameObjectUtil.Instantiate(goBigCoin, new Vector3(-0.3f, -0.7f, 0f));
                    }
                    GameObjectUtil.Instantiate(goInvertSpark, new Vector3(-0.3f, -0.7f, 0f));
                    ProcessQuestMoney(amount);
                }
            }
        }
        if (questCLock)
        {
            if (questC.fillAmount <= 1.0f - stepQuest)
            {
                questC.fillAmount += stepQuest;
            }
            else
            {
                if (
                     Singleton<PlayerPrefsManager>.Instance.QuestCAuto &&
                     Singleton<PlayerPrefsManager>.Instance.IsRewarded == false
                )
                {
                    questC.fillAmount = 0f;
                }
                else
                {
                    questCLock = false;
                }

                if (
                     Singleton<PlayerPrefsManager>.Instance.QuestCAuto &&
                     isQuestCAutoFirst == true
                )
                {
                    isQuestCAutoFirst = false;
                }
                else
                {
                    Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.QUEST_COMPLETE, false);
                    int amount = GetStatByLevel(37, Singleton<PlayerPrefsManager>.Instance.QuestCLevel - 1);
                    for (int i = 0; i < 15; i++)
                    {
                        GameObjectUtil.Instantiate(goBigCoin, new Vector3(0.1f, -0.7f, 0f));
                    }
                    GameObjectUtil.Instantiate(goInvertSpark, new Vector3(0.1f, -0.7f, 0f));
                    ProcessQuestMoney(amount);
                }
            }
        }

        // Adds one regen step while a whole step fits below 1, and otherwise sets Sd to exactly 1.
        // With a rate of 0.003, an Sd of 0.998 becomes 1.0.
        if (Singleton<PlayerPrefsManager>.Instance.Sd < 1.0f - recoverInFloat)
        {
            Singleton<PlayerPrefsManager>.Instance.Sd += recoverInFloat;
        }
        else
        {
            Singleton<PlayerPrefsManager>.Instance.Sd = 1.0f;
        }
    }

   

    /// <summary>
    /// Calls showGoldPlus 15 times, then picks one multiplier. Double Coin pays 2×. Otherwise each
    /// TreasureGoldHead adds 10%: with 3 and an amount of 37, 1.3 × 37 = 48.1, truncated to 48. The
    /// two never combine.
    /// </summary>
    private void ProcessQuestMoney(int amount)
    {
        for (int i = 0; i < 15; i++)
        {
            Singleton<AHL>.Instance.showGoldPlus();
        }

        if (Singleton<PlayerPrefsManager>.Instance.DoubleCoinIsOn)
        {
            AddMoney(2 * amount);
        }
        else if (Singleton<PlayerPrefsManager>.Instance.TreasureGoldHead > 0)
        {
            int gem = Singleton<PlayerPrefsManager>.Instance.TreasureGoldHead;
            float totalMultiple = 0.1f * gem + 1;
            int result = (int)(totalMultiple * amount);
            AddMoney(result);
        }
        else
        {
            AddMoney(amount);
        }
    }

    private string doubleCoinTime, quickProgressTime, strongShieldTime;
    private System.DateTime dtDoubleCoin, dtQuickProgress, dtStrongShield, dtNow;
    private System.TimeSpan diffDoubleCoin, diffQuickProgress, diffStrongShield;

    /// <summary>
    /// All three stored strings are parsed every time, even for boosts that are off, so each must
    /// match "yyyy-M-d H:m:s". A null provider means the current culture, and ParseExact throws
    /// FormatException on a string that does not match.
    /// </summary>
    private void CheckTimeItem()
    {
        doubleCoinTime = Singleton<PlayerPrefsManager>.Instance.DoubleCoinTime;
        dtDoubleCoin = System.DateTime.ParseExact(doubleCoinTime, "yyyy-M-d H:m:s", null);

        quickProgressTime = Singleton<PlayerPrefsManager>.Instance.QuickProgressTime;
        dtQuickProgress = System.DateTime.ParseExact(quickProgressTime, "yyyy-M-d H:m:s", null);

        strongShieldTime = Singleton<PlayerPrefsManager>.Instance.StrongShieldTime;
        dtStrongShield = System.DateTime.ParseExact(strongShieldTime, "yyyy-M-d H:m:s", null);
    }

    /// <summary>
    /// Remaining time is the stored expiry minus DateTime.Now, so expiries are compared as local
    /// time.
    /// </summary>
    private void CheckEverySecond()
    {
        dtNow = System.DateTime.Now;
        diffDoubleCoin = dtDoubleCoin - dtNow;
        diffQuickProgress = dtQuickProgress - dtNow;
        diffStrongShield = dtStrongShield - dtNow;

        // Still 5 in the second the boost expires, so the expiry below can divide the rate back.
        multiplierStrongShield = Singleton<PlayerPrefsManager>.Instance.StrongShieldIsOn ? 5 : 1;

        if (isDoubleCoin)
        {
            // A boost ends when less than one second is left. The label is "minutes:seconds"
            // without padding, so 4 min 5 s shows "4:5", and TimeSpan.Minutes drops whole hours,
            // so 1 h 2 min 3 s shows "2:3".
            if (diffDoubleCoin.TotalSeconds < 1)
            {
                Singleton<PlayerPrefsManager>.Instance.DoubleCoinIsOn = false;
                isDoubleCoin = false;
                sprDoubleCoin.SetActive(false);
            }
            else
            {
                diffDoubleCoin = dtDoubleCoin - dtNow;
                lblDoubleCoinTime.text = diffDoubleCoin.Minutes + ":" + diffDoubleCoin.Seconds;
            }
        }
        if (isQuickProgress)
        {
            if (diffQuickProgress.TotalSeconds < 1)
            {
                Singleton<PlayerPrefsManager>.Instance.QuickProgressIsOn = false;
                isQuickProgress = false;
                sprQuickProgress.SetActive(false);
                // Skill icons that are still refilling carry on at the normal rate from the next
                // tick.
                stepSkill = 0.01f;
            }
            // Redrawn on every tick, including the tick on which the boost expires.
            diffQuickProgress = dtQuickProgress - dtNow;
            lblQuickProgressTime.text = diffQuickProgress.Minutes + ":" + diffQuickProgress.Seconds;
        }
        if (isStrongShield)
        {
            if (diffStrongShield.TotalSeconds < 1)
            {
                Singleton<PlayerPrefsManager>.Instance.StrongShieldIsOn = false;
                isStrongShield = false;
                sprStrongShield.SetActive(false);
                // Returns the shield regen rate to normal once Strong Shield expires.
                recoverInFloat /= multiplierStrongShield;
            }
            diffStrongShield = dtStrongShield - dtNow;
            lblStrongShieldTime.text = diffStrongShield.Minutes + ":" + diffStrongShield.Seconds;

        }
    }

    /// <summary>
    /// Public entry point for the shake; the bomb cast calls it.
    /// </summary>
    public void DoCameraShake()
    {
        StartCoroutine(CameraShake());
    }

    /// <summary>
    /// The damper stays at 1 for the first 75% of the shake and then falls linearly to 0: at 87.5%
    /// it is 0.5. Offsets are taken around x 0 and y 0 with the original z kept, and deltaTime is
    /// scaled, so at 2x speed the 0.5 s shake lasts 0.25 s of real time.
    /// </summary>
    private IEnumerator CameraShake()        
    {
        float elapsed = 0f;

        // The start position is saved so the camera can be put back exactly once the loop ends.
        Vector3 originalCamPos = Camera.main.transform.position;

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;

            float percentComplete = elapsed / duration;
            float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

            // map value to [-1, 1]
            float x = Random.value * 2.0f - 1.0f;
            float y = Random.value * 2.0f - 1.0f;
            x *= magnitude * damper;
            y *= magnitude * damper;

            Camera.main.transform.position = new Vector3(x, y, originalCamPos.z);

            yield return null;
        }

        Camera.main.transform.position = originalCamPos;
    }


    #endregion Public Methods

    #region UNITY AD

    /// <summary>
    /// Each handler is added only when the matching UnityAdz check reports no listener.
    /// </summary>
    void OnEnable()
    {
        if (!Singleton<UnityAdz>.Instance.HasEventListenerEarnGold())
        {
            UnityAdz.OnEarnedReward += EarnedRewardHandler;
        }
        if (!Singleton<UnityAdz>.Instance.HasEventListenerVideoNotAvailable())
        {
            UnityAdz.OnVideoNotAvailable += VideoNotAvailableHandler;
        }
    }

    /// <summary>
    /// Removes each handler only when the matching UnityAdz check reports a listener.
    /// </summary>
    void OnDisable()
    {
        if (Singleton<UnityAdz>.Instance.HasEventListenerEarnGold())
        {
            UnityAdz.OnEarnedReward -= EarnedRewardHandler;
        }
        if (Singleton<UnityAdz>.Instance.HasEventListenerVideoNotAvailable())
        {
            UnityAdz.OnVideoNotAvailable -= VideoNotAvailableHandler;
        }
    }
    
    /// <summary>
    /// Adds the gems directly and redraws the label the way AddGem does. The chime plays for any
    /// reward, and the toast appears only when earn is above zero.
    /// </summary>
    private void EarnedRewardHandler(int earn)
    {
        Debug.Log("RewardHandler");

        Singleton<PlayerPrefsManager>.Instance.Gem += earn;
        lblGem.text = Singleton<PlayerPrefsManager>.Instance.Gem.ToString("N0");

        Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.CHIMES, false);

        if (earn > 0)
        {
            TogglePanelToast(true, "보석 5개가 지급되었습니다", "You've just earned 5 Gems");
        }
    }

    /// <summary>
    /// Plays a warning sound and shows a toast telling the player that no ad video can be shown
    /// right now.
    /// </summary>
    private void VideoNotAvailableHandler()
    {
        Debug.Log("MainButtons - VideoNotAvailableHandler() ");

        Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.UH_OH, false);
        
        TogglePanelToast(
            true, 
            "광고 부족. 잠시후 시도하세요.", 
            "No ads now. Plz try later"
            );
    }
    #endregion
}
