// Scene Reward (the treasure chest and collection) and Scene Quest (progress and rewards).
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from a fresh or pre-saved Play, enters Scene Reward or Scene Quest from the
/// main menu, and reads labels and sprite states from the host's printed screen.
/// </summary>
public class RewardQuestTests
{
    [Fact]
    public void TreasureOpensCollectionAtOnceWithoutReward()
    {
        // With no saved IsRewarded, the chest is skipped. An unowned treasure shows "?" for its
        // level and a hidden sprite.
        Play play = new Play("ko_KR.UTF-8");
        string screen = play.Do("click Sprite Treasure", "wait 10", "show");
        Assert.Contains("scene Scene Reward", screen);
        Assert.Contains("panel Panel Treasure", screen);
        Assert.Contains("label Label VictoryTrophy = 승리의 유물 콜렉션", screen);
        Assert.Contains("label Label TreasureDog Lv = ?", screen);
        Assert.DoesNotContain("Label TouchToOpen", screen);
        Assert.DoesNotContain("exception:", screen);
        Assert.Equal("hidden", Play.Sprite("Sprite TreasureDog"));
        Assert.Contains("scene Scene Main", play.Do("click Sprite Next", "show"));
    }

    [Fact]
    public void RewardedChestShowsNewTreasureThenTypesHint()
    {
        Play play = Play.WithSave("en_US.UTF-8", "int IsRewarded 1", "int TreasureMetalBody 2", "int TreasureBird 1");
        // Set after the Play is built, since its constructor puts every static back to its first
        // value. Value 3 leads to the red vest icon.
        StageRewardLangManager.currentTreasure = 3; // as the boss's death in Scene Play sets it
        string screen = play.Do("click Sprite Treasure", "wait 2", "show");
        Assert.Contains("label Label TouchToOpen", screen);
        Assert.DoesNotContain("panel", screen);
        // Tapping the box fires the DoOpen trigger and shows the new treasure 1.5 s later.
        screen = play.Do("tap Treasure Box", "wait 1.5", "show");
        Assert.Contains("panel Panel CurrentTreasure", screen);
        Assert.Equal("treasure_redvest_icon", Play.Sprite("Sprite CurrentTreasure"));
        Assert.Equal("DoOpen", GameObject.Find("Treasure Box").GetComponent<Animator>().lastTrigger);
        // Two seconds on, the panel closes and the collection lists the saved levels. The doubled
        // backslash means the label holds a literal \n.
        screen = play.Do("wait 2", "show");
        Assert.DoesNotContain("Panel CurrentTreasure", screen);
        Assert.DoesNotContain("Label TouchToOpen", screen);
        Assert.Contains("label Label TreasureMetalBody Lv = Lv.2", screen);
        Assert.Contains("label Label TreasureMetalBody Detail = Defense\\n+20%", screen);
        Assert.Contains("label Label TreasureBird Detail = Max HP\\n+300", screen);
        Assert.Equal("treasure_redvest_icon", Play.Sprite("Sprite TreasureMetalBody"));
        string typing = GameObject.Find("Label Talk").GetComponent<UILabel>().text;
        play.Do("wait 5");
        string hint = GameObject.Find("Label Talk").GetComponent<UILabel>().text;
        // The hint types out: midway text is a non-empty prefix of the text 5 s later.
        Assert.True(typing.Length > 0 && typing.Length < hint.Length && hint.StartsWith(typing));
        Assert.Contains("scene Scene Main", play.Do("click Sprite Next", "key Escape", "click Sprite OK", "show"));
        // Leaving through the quit panel saves IsRewarded back as 0.
        Assert.Equal("0", play.Saved("IsRewarded"));
    }

    [Fact]
    public void BackKeyOpensMapAndClearsReward()
    {
        Play play = Play.WithSave("en_US.UTF-8", "int IsRewarded 1");
        // The back key in the chest scene goes to Scene Map.
        Assert.Contains("scene Scene Map", play.Do("click Sprite Treasure", "wait 1", "key Escape", "show"));
        // After that, the treasure button shows the collection panel instead of the chest.
        Assert.Contains("panel Panel Treasure", play.Do("click Sprite Back", "click Sprite Treasure", "wait 1", "show"));
        // The back key in Scene Quest also goes to Scene Map.
        Assert.Contains("scene Scene Map", play.Do("click Sprite Next", "click Sprite Quest", "wait 1", "key Escape", "show"));
    }

    [Fact]
    public void QuestShowsProgressFromMainMenu()
    {
        Play play = Play.WithSave("ja_JP.UTF-8", "int Potion 30");
        string screen = play.Do("click Sprite Quest", "wait 10", "show");
        Assert.Contains("scene Scene Quest", screen);
        // The language is Japanese, so titles and states come in Japanese, and "\\n" matches a
        // literal \n in the label.
        Assert.Contains("label Label Quest1 Title = 入門者の訓練 I\\nモンスター30匹退治", screen);
        Assert.Contains("label Label Quest1 Progress = 0/30", screen);
        Assert.Contains("label Label Quest4 Progress = 2/30", screen);
        Assert.Contains("label Label Reward9 = 進行中", screen);
        Assert.Contains("disabled Sprite Reward1", screen);
        Assert.Contains("label Label QuestNo = 1 / 9", screen);
        Assert.DoesNotContain("panel", screen);
        Assert.DoesNotContain("exception:", screen);
        // Clicking the reward of a finished quest marks it achieved.
        Assert.Contains("label Label Reward3 = 達成完了", play.Do("click Sprite Reward3", "show"));
        Assert.Contains("scene Scene Main", play.Do("click Sprite Back", "show"));
    }

    [Fact]
    public void QuestRewardIsPaidOnce()
    {
        // The QuestBool string holds one digit per quest. A 2 marks a paid reward, as for quest 6
        // here, which already shows as disabled and achieved.
        Play play = Play.WithSave("en_US.UTF-8", "int Mob10 45", "int Potion 30", "int Trophy 4", "string QuestBool 100002000");
        string screen = play.Do("click Sprite Quest", "wait 1", "show");
        Assert.Contains("label Label Quest1 Progress = 30/30", screen);
        Assert.Contains("label Label Quest8 Progress = 3/3", screen);
        Assert.Contains("label Label Quest9 Progress = 4/5", screen);
        Assert.Contains("label Label QuestNo = 1 / 9", screen);
        Assert.DoesNotContain("disabled Sprite Reward3\n", screen);
        Assert.Contains("disabled Sprite Reward6\nlabel Label Reward6 = Achieved", screen);
        screen = play.Do("click Sprite Reward3", "show");
        // Payment raises Money to 2,100, disables the button and shows a toast that is gone after
        // 1.1 s.
        Assert.Contains("label Label Money = 2,100", screen);
        Assert.Contains("panel Panel Toast", screen);
        Assert.Contains("disabled Sprite Reward3\nlabel Label Reward3 = Achieved", screen);
        Assert.DoesNotContain("Panel Toast", play.Do("wait 1.1", "show"));
        // A second click only reports the button as disabled.
        Assert.Contains("disabled: Sprite Reward3", play.Do("click Sprite Reward3"));
        screen = play.Do("click Sprite Back", "wait 1", "click Sprite Quest", "wait 1", "show");
        Assert.Contains("label Label Money = 2,100", screen);
        Assert.Contains("label Label Reward3 = Achieved", screen);
        play.Do("click Sprite Back", "key Escape", "click Sprite OK");
        // Only quest 3's digit changed, from 0 to 2.
        Assert.Equal("102002000", play.Saved("QuestBool"));
    }
}
