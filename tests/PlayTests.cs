// Scene Play: the fight, skills and items, quests and controls, played through the host.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Hit makes the player touch the mob once, which is the unit of combat in these tests; Collect
    /// makes the money collector take one coin.
    /// </summary>
    const string Hit = "collide Player Mob(Clone)", Collect = "collide Money Collector Coin(Clone)";

    /// <summary>
    /// Repeats one command n times. For example, Times(8, Hit) gives eight contacts, and the
    /// callers Append show before passing them to Do.
    /// </summary>
    static string[] Times(int n, string command) { return Enumerable.Repeat(command, n).ToArray(); }

    [Theory]
    [InlineData("en_US.UTF-8", "Pioneer's Forest", "", "")]
    [InlineData("ko_KR.UTF-8", "개척자의 숲", "잡초뽑기", "설정")]
    [InlineData("ja_JP.UTF-8", "パイオニアの森", "雑草抜き", "設定")]
    public void FreshStartReachesTheDungeonByClicksInEachLanguage(string lang, string dungeon, string noteA, string settings)
    {
        Play p = new Play(lang);
        // Each of the four story lines is typed for 7 s and skipped with Space. Then come PlayNow,
        // the first dungeon and a new start, and the final show prints the screen that the asserts
        // search.
        string text = p.Do("click Sprite Play", "wait 7", "key Space", "wait 7", "key Space", "wait 7", "key Space", "wait 7",
            "key Space", "click Sprite PlayNow", "wait 1", "click Sprite Dungeon 1", "click Sprite GameModeNewStart", "wait 10", "show");
        Assert.Contains("scene Scene Play", text);
        Assert.Contains("label Label Dungeon = " + dungeon + "\n", text);
        Assert.Contains("label Label Note A = " + noteA + "\n", text);
        // A new start begins with full HP of 435 and with no panel open.
        Assert.Contains("label Label HP = 435/435\n", text);
        Assert.Contains("music BGM_PLAY", text);
        Assert.DoesNotContain("panel ", text);
        // The settings label is read from the pause menu, reached by Escape and the Setting
        // button. It is appended to the earlier text, so the exception check covers both screens.
        text += p.Do("key Escape", "click Sprite Setting", "show");
        Assert.Contains("label Label SettingsIcon = " + settings + "\n", text);
        Assert.DoesNotContain("exception:", text);
    }

    [Fact]
    public void ContactsHurtTheMobThenShieldThenHpAndAKillPaysXpCoinsAndAStep()
    {
        Play p = Play.Dungeon();
        // Eight contacts kill the first mob. Each one deals 47 to the mob and costs the player 19.
        string text = p.Do(Times(8, Hit).Append("show").ToArray());
        Assert.Contains("label AttackDMG(Clone) = 47\n", text);
        Assert.Contains("label GetDMG(Clone) = - 19\n", text);
        // 145 shield points hold seven blows of 19; the eighth takes 7 off HP and empties it.
        Assert.Contains("label Label SD = 0/145\n", text);
        Assert.Contains("label Label HP = 428/435\n", text);
        // The kill's XP shows as 14.3% of the level-1 bar.
        Assert.Contains("label Label XP = 14.3%\n", text);
        Assert.Contains("label Label CheckPoint = 0 / 500\n", text);
        // Collecting the dropped coin takes money from the starting 100 to 101. Three seconds of
        // regeneration take the shield from 0 to 9.
        text = p.Do(Collect, "wait 3", "show");
        Assert.Contains("label Label Money = 101\n", text);
        Assert.Contains("label Label SD = 9/145\n", text);
        p.Do("quit");
        // These values are read after quit: the single kill is counted under Mob10 and moves
        // MapLocation on by one step.
        Assert.Equal("1", p.Saved("Mob10"));
        Assert.Equal("1", p.Saved("MapLocation"));
    }

    [Fact]
    public void FullCritAndDodgeRatesCritEveryHitAndDodgeEveryBlow()
    {
        // Level 34 in both rates gives a certain crit, 51 instead of 47, and a certain dodge. So
        // the blow shows Miss and the shield stays at 145.
        Play p = Play.Dungeon("NewStart", "int CriticalRateLv 34", "int DodgeRateLv 34");
        string text = p.Do(Hit, "show");
        Assert.Contains("label AttackDMG(Clone) = 51\n", text);
        Assert.Contains("label GetDMG(Clone) = Miss\n", text);
        Assert.Contains("label Label SD = 145/145\n", text);
    }

    [Fact]
    public void SavedShieldAndTreasureRaiseTheMaximaOnce()
    {
        // ShieldLv 1 adds 3 to the 145 shield and TreasureBird adds 300 to 435 HP. The totals of
        // 148 and 735 show that each bonus was applied a single time.
        string text = Play.Dungeon("NewStart", "int ShieldLv 1", "int TreasureBird 1").Show();
        Assert.Contains("label Label SD = 148/148\n", text);
        Assert.Contains("label Label HP = 735/735\n", text);
    }

    [Fact]
    public void FullXpLevelsUpAndASkillPointRaisesThatSkillsDamage()
    {
        // Starting at 90% XP, the kill's 14.3% passes 100%. So the level rises to 2, Offense goes
        // up and the skill-point panel opens.
        Play p = Play.Dungeon("NewStart", "float Xp 0.9");
        string text = p.Do(Times(8, Hit).Append("show").ToArray());
        Assert.Contains("label Label User Lv = Lv.2\n", text);
        Assert.Contains("label Label Offense = 53 (+0)\n", text);
        Assert.Contains("panel Panel SkillPlus", text);
        text = p.Do("click Sprite PlusB", "show");
        Assert.Contains("label Label Skill B Lv = Lv.2\n", text);
        Assert.DoesNotContain("panel Panel SkillPlus", text);
        // Skill B hits for Magic (25 at Lv.2) plus 5 per Skill B level.
        Assert.Contains("label AttackDMG(Clone) = 35\n", p.Do("wait 6", "click Sprite Skill B", "trigger SkillB(Clone) Mob(Clone)", "show"));
    }

    [Fact]
    public void SkillsAndTheBigBombHitMobsAndSkillsCoolDownForTenSeconds()
    {
        Play p = Play.Dungeon();
        // Using the skill spawns SkillA(Clone), and trigger makes it touch the mob for 47 damage.
        Assert.Contains("label AttackDMG(Clone) = 47\n", p.Do("click Sprite Skill A", "trigger SkillA(Clone) Mob(Clone)", "show"));
        // Two seconds later the skill is still cooling down, so no SkillA(Clone) exists and the
        // trigger answers no active object.
        Assert.Contains("no active object", p.Do("wait 2", "click Sprite Skill A", "trigger SkillA(Clone) Mob(Clone)"));
        // By 10.5 s after the first use the cooldown is over, and the skill spawns again.
        Assert.DoesNotContain("no active object", p.Do("wait 8.5", "click Sprite Skill A", "trigger SkillA(Clone) Mob(Clone)"));
        string text = p.Do("wait 2", "click Sprite BigBomb", "trigger BigBomb(Clone) Mob(Clone)", "show");
        // The bomb count falls from the starting 2 to 1, and the big bomb deals 163.
        Assert.Contains("label Label Bomb = 1\n", text);
        Assert.Contains("label AttackDMG(Clone) = 163\n", text);
    }

    [Fact]
    public void PotsAndTheChestDropWhatReachesTheCountersAndAPotionHeals()
    {
        Play p = Play.Dungeon();
        // After 10 s a pot is present; breaking it against the player drops one coin, taking money
        // from 100 to 101.
        Assert.Contains("label Label Money = 101\n", p.Do("wait 10", "collide Pot(Clone) Player", Collect, "show"));
        // Taps the chest once a second for up to 70 s. The answer no active object means no chest
        // has appeared yet.
        for (int i = 0; i < 70 && p.Do("wait 1", "tap Chest(Clone)").Contains("no active object"); i++) { }
        // A chest may drop a potion, a bomb or neither, so the expected counts below depend on
        // which drop objects exist now.
        bool potion = GameObject.Find("Potion(Clone)") != null, bomb = GameObject.Find("Bomb(Clone)") != null;
        // Ten collects take ten coins, moving money from 101 to 111, and pick up any potion or
        // bomb on top of the 3 potions and 2 bombs held at the start.
        string text = p.Do(Times(10, Collect).Append("wait 2").Append("show").ToArray());
        Assert.Contains("label Label Money = 111\n", text);
        Assert.Contains("label Label Potion = " + (potion ? 4 : 3) + "\n", text);
        Assert.Contains("label Label Bomb = " + (bomb ? 3 : 2) + "\n", text);
        // Eight contacts leave the player hurt, so the next potion click uses one and heals to
        // 435.
        p.Do(Times(8, Hit));
        text = p.Do("click Sprite Potion", "show");
        Assert.Contains("label Label HP = 435/435\n", text);
        Assert.Contains("label Label Potion = " + (potion ? 3 : 2) + "\n", text);
        // At full HP a further click leaves the potion count unchanged.
        Assert.Contains("label Label Potion = " + (potion ? 3 : 2) + "\n", p.Do("click Sprite Potion", "show"));
    }

    [Fact]
    public void QuestsFillOverTheirTimesThenPayTheirRewards()
    {
        Play p = Play.Dungeon();
        p.Do("click Sprite Special A", "click Sprite Special B", "click Sprite Special C");
        // 24 s after the three quests start, none has paid anything.
        Assert.Contains("label Label Money = 100\n", p.Do("wait 24", "show"));
        // At 26 s, clicking Special B raises money by 15.
        Assert.Contains("label Label Money = 115\n", p.Do("wait 2", "click Sprite Special B", "show"));
        // By 51 s another 23 has arrived, and by 101 s another 37.
        Assert.Contains("label Label Money = 138\n", p.Do("wait 25", "show"));
        Assert.Contains("label Label Money = 175\n", p.Do("wait 50", "show"));
    }

    [Fact]
    public void DoubleCoinDoublesQuestPayAutoQuestsRepeatAndBoostsCountDownOrEnd()
    {
        // DoubleCoinTime is saved as an end moment ten minutes ahead, so a few seconds later the
        // countdown reads 9:5x.
        string end = DateTime.Now.AddMinutes(10).ToString("yyyy-MM-dd HH:mm:ss");
        Play p = Play.Dungeon("NewStart", "int QuestAAuto 1", "int DoubleCoinIsOn 1", "string DoubleCoinTime " + end, "int StrongShieldIsOn 1");
        string text = p.Do("show");
        Assert.Contains("label Label DoubleCoinTime = 9:5", text);
        // StrongShieldIsOn is set but no StrongShieldTime is saved. So no countdown is shown, and
        // the flag is saved back as 0 on quit.
        Assert.DoesNotContain("Label StrongShieldTime", text);
        // Quest A is automatic and pays 30 under double coin every 25 s, then starts again: 100,
        // 130, 160.
        Assert.Contains("label Label Money = 130\n", p.Do("wait 25", "show"));
        Assert.Contains("label Label Money = 160\n", p.Do("wait 25", "show"));
        // Strong Shield ended at once: the shield regenerates at the normal rate.
        Assert.Contains("label Label SD = 128/145\n", p.Do(Hit, "wait 1", "show"));
        p.Do("quit");
        Assert.Equal("0", p.Saved("StrongShieldIsOn"));
    }

    [Fact]
    public void SpeedsPauseSettingsBackKeyAndHome()
    {
        Play p = Play.Dungeon();
        Assert.Contains("panel Panel Pause", p.Do("key Escape", "show"));
        // Pause stops time completely; the tests read Time.timeScale directly.
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("panel Panel Pause", p.Do("click Sprite Resume", "click Sprite Speed x2", "show"));
        // Speed x2 runs the game at 1.4 times normal time.
        Assert.Equal(1.4f, Time.timeScale);
        Assert.Contains("label Label Toast = Need to be unlocked in a shop\n", p.Do("click Sprite Speed x3", "show"));
        // x3 is locked until bought in the shop, so the click only shows a toast and the speed
        // stays at 1.4.
        Assert.Equal(1.4f, Time.timeScale);
        Assert.Contains("panel Panel Pause", p.Do("wait 1.1", "key Escape", "show"));
        string text = p.Do("click Sprite Setting", "click GO BGMOff", "show");
        Assert.Contains("toggle GO BGMOn = off", text);
        Assert.Contains("music off", text);
        p.Do("click Sprite Setting Close", "click Sprite Pause Close");
        // Closing settings and then pause restores the chosen 1.4, not 1.
        Assert.Equal(1.4f, Time.timeScale);
        p.Do("click Sprite Speed x1");
        Assert.Contains("scene Scene Map", p.Do("click Sprite Pause", "click Sprite Home", "wait 1", "show"));
        // Going home from pause at x1 lands on the map with time back at 1.
        Assert.Equal(1f, Time.timeScale);
        p.Do("quit");
        // Turning BGM off in settings is saved as IsBGMOn 0.
        Assert.Equal("0", p.Saved("IsBGMOn"));
    }

    [Fact]
    public void GameOverStopsTimeThenAnAdGivesGemsAGemContinuesAndShopLeadsBackToTheMap()
    {
        // Continuing at step 490, each blow does 21 + 490 / 7 - 2 = 89: the seventh kills.
        Play p = Play.Dungeon("Continue", "int MapLocation 490");
        string text = p.Do(Times(7, Hit).Append("show").ToArray());
        Assert.Contains("panel Panel GameOver", text);
        Assert.Contains("label Label HP = 0/435\n", text);
        // Game over stops time, with HP at 0.
        Assert.Equal(0f, Time.timeScale);
        // With 0 gems, continuing is refused with a toast.
        Assert.Contains("label Label Toast = Not Enough Gems\n", p.Do("click Sprite ContinueWithGems", "show"));
        // Escape during game over does not open the pause panel.
        Assert.DoesNotContain("panel Panel Pause", p.Do("wait 1.1", "key Escape", "show"));
        text = p.Do("click Sprite WatchAd", "show");
        Assert.Contains("ad: video shown", text);
        // One rewarded video gives 5 gems; a second one within 5 minutes is refused.
        Assert.Contains("label Label Gem = 5\n", text);
        Assert.Contains("label Label Toast = Watching Ad can be done every 5 mins\n", p.Do("click Sprite WatchAd", "show"));
        text = p.Do("click Sprite ContinueWithGems", "show");
        Assert.DoesNotContain("panel Panel GameOver", text);
        Assert.Contains("label Label HP = 435/435\n", text);
        // Continuing costs one gem, taking 5 to 4, refills HP and restarts time.
        Assert.Contains("label Label Gem = 4\n", text);
        Assert.Equal(1f, Time.timeScale);
        // The same seven blows end the run again.
        Assert.Contains("panel Panel GameOver", p.Do(Times(7, Hit).Append("show").ToArray()));
        Assert.Contains("scene Scene Shop", p.Do("click Sprite Shop", "wait 1", "show"));
        Assert.Contains("scene Scene Map", p.Do("click Sprite Back", "wait 1", "show"));
    }

    [Fact]
    public void ReplayIsASecondVisitWhoseKillsStillDropPooledCoins()
    {
        Play p = Play.Dungeon("Continue", "int MapLocation 490");
        // A pot is broken before the seven fatal blows, and its coin is never collected.
        string text = p.Do(new[] { "wait 10", "collide Pot(Clone) Player" }.Concat(Times(7, Hit)).ToArray());
        text += p.Do("click Sprite Replay", "wait 1", "show");
        Assert.Contains("scene Scene Play", text);
        Assert.DoesNotContain("panel Panel GameOver", text);
        text += p.Do(Times(8, Hit).Append(Collect).Append("show").ToArray());
        // After the replay, money reads 101: the starting 100 plus the one coin dropped by the
        // kill on the second visit.
        Assert.Contains("label Label Money = 101\n", text);
        Assert.DoesNotContain("exception:", text);
    }
}
