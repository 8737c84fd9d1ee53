/*
 * Tests seed a save through Play, drive scenes with text commands, and check the printed output
 * and the stored values. A second Play given the same Home reads the first one's save, which lets
 * a test check a full save-and-load round trip.
 */
using Xunit;

/// <summary>Saving and loading, and the play services on the way between scenes.</summary>
public class SavingTests
{
    [Fact]
    public void MoneyGemsAndNoAdsAreSavedEncryptedAndTheIntMoneyWinsOnce()
    {
        Play first = Play.WithSave("en_US.UTF-8", "int Money 5000", "int Gem 30", "int NoAds 777");
        first.Do("quit");
        // Quitting writes the save, so each stored value must no longer be the plain number that
        // was seeded.
        Assert.NotEqual("5000", first.Saved("Money"));
        Assert.NotEqual("30", first.Saved("Gem"));
        Assert.NotEqual("777", first.Saved("NoAds"));

        // A fresh Play on the same Home loads what the first one wrote.
        Play again = new Play(home: first.Home);
        string map = again.Do("click Sprite Play", "show");
        // The en_US.UTF-8 locale gives the thousands separator, so 5000 shows as 5,000.
        Assert.Contains("label Label Money = 5,000", map);
        Assert.Contains("label Label Gem = 30", map);
        // With NoAds saved, two round trips between scenes must print no ad line at all.
        Assert.DoesNotContain("ad:", again.Do("click Sprite Back", "click Sprite Play", "click Sprite Back", "click Sprite Play"));

        // A new player has no old money: what is spent stays spent in the next scene.
        string spent = new Play().Do("click Sprite Shop", "click Sprite ArmsSword", "click Sprite ArmsSword", "click Sprite Back", "click Sprite Shop", "show");
        // The trailing newline makes this match a balance of exactly 0, not a longer number that
        // starts with 0.
        Assert.Contains("label Label Money = 0\n", spent);
    }

    [Fact]
    public void LevelIsPostedOnTheWayToMainAndMoneyOnTheWayToTheMap()
    {
        Play play = Play.WithSave("en_US.UTF-8", "int IsFirstRun 1", "int Lv 7");
        Assert.Contains("score YOUR_RICH_LEADERBOARD_ID = 100", play.Do("click Sprite Play"));
        string back = play.Do("click Sprite Back");
        // Going Back posts the saved level of 7 and posts the rich score again.
        Assert.Contains("score YOUR_LEADERBOARD_ID = 7", back);
        Assert.Contains("score YOUR_RICH_LEADERBOARD_ID = 100", back);
    }

    [Fact]
    public void TheFifthRewardedVideoRevealsItsAchievementAndCountsAQuest()
    {
        // Four videos are already counted, so the one watched here is the fifth.
        Play play = Play.WithSave("en_US.UTF-8", "int WatchAd5 4");
        string shown = play.Do("click Sprite Shop", "click Sprite WatchAd Icon", "show");
        Assert.Contains("ad: video shown", shown);
        Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_6 = 100", shown);
        Assert.Contains("label Label Gem = 5", shown);
        play.Do("quit");
        // The quest flags and count are read after quit, once the save has been written.
        Assert.Equal("000001000", play.Saved("QuestBool"));
        Assert.Equal("1", play.Saved("Quest"));
    }
}
