// The boss at step 500: the fight, what its death gives and the way to Scene Reward.
using Xunit;

public class BossTests
{
    /// <summary>Lets the Money Collector take every coin (or gem) lying about; returns how many.</summary>
    static int CollectAll(Play p, string item)
    {
        int n = 0;
        while (!p.Do("collide Money Collector " + item).Contains("no active object")) n++;
        return n;
    }

    [Fact]
    public void TheKillAfterStep500BringsTheBossWhoseDeathPaysATreasureAndOpensSceneReward()
    {
        // A blow of 7651 kills a mob; two and skill A's 47 leave 1 of the first boss's 15,350.
        Play p = Play.Dungeon("Continue", "int MapLocation 499", "int Offense 7651", "int Trophy 2");
        // The first kill reaches step 500, the next brings the boss; then no mob comes.
        p.Do("collide Player Mob(Clone)", "wait 5", "collide Player Mob(Clone)", "wait 10");
        Assert.Contains("no active object", p.Do("collide Player Mob(Clone)"));
        int mobCoins = CollectAll(p, "Coin(Clone)");
        string text = p.Do("collide Player Boss1(Clone)", "click Sprite Skill A", "trigger SkillA(Clone) Boss1(Clone)",
            "collide Player Boss1(Clone)", "show");
        Assert.Contains("label Label CheckPoint = 500 / 500\n", text);
        Assert.Contains("label AttackDMG(Clone) = 7651\n", text);
        Assert.Contains("label AttackDMG(Clone) = 47\n", text);
        Assert.Contains("label GetDMG(Clone) = - 189\n", text); // the boss's 191 less Defense 2
        Assert.DoesNotContain("panel Panel Complete", text);

        text = p.Do("click Sprite Skill B", "trigger SkillB(Clone) Boss1(Clone)", "show");
        Assert.Contains("panel Panel Complete", text);
        Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_8 = 100", text);
        Assert.Contains("label Label QuestNo = 1 / 9\n", text);
        Assert.Contains("label Label XP = 58.6%\n", text);
        int coins = CollectAll(p, "Coin(Clone)"), gems = CollectAll(p, "Gem(Clone)");
        Assert.InRange(coins, 50, 99);
        Assert.InRange(gems, 11, 21);
        text = p.Show();
        Assert.Contains("label Label Money = " + (100 + mobCoins + coins) + "\n", text);
        Assert.Contains("label Label Gem = " + gems + "\n", text);

        text = p.Do("click Sprite Complete", "wait 1", "show");
        Assert.Contains("scene Scene Reward", text);
        Assert.Contains("label Label TouchToOpen", text);
        text = p.Do("key Space", "wait 1.5", "show");
        Assert.Contains("panel Panel CurrentTreasure", text);
        Assert.Equal("treasure_bird_icon", Play.Sprite("Sprite CurrentTreasure"));
        text += p.Do("wait 2", "show");
        Assert.Contains("label Label TreasureBird Lv = Lv.1\n", text);
        Assert.DoesNotContain("exception:", text);
        p.Do("quit");
        Assert.Equal(("3", "1", "0", "1", "000000010"),
            (p.Saved("Trophy"), p.Saved("TreasureBird"), p.Saved("MapLocation"), p.Saved("IsRewarded"), p.Saved("QuestBool")));
    }
}
