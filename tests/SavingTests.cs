using System.IO;
using Xunit;

/// <summary>Saving and loading, and the play services on the way between scenes.</summary>
public class SavingTests
{
    /// <summary>A player whose save file holds these plain prefs ("key value", ints).</summary>
    internal static Play WithSave(params string[] prefs)
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        Directory.CreateDirectory(Path.Combine(dir, ".config/unity3d/Program"));
        File.WriteAllLines(Path.Combine(dir, ".config/unity3d/Program/PlayerPrefs"),
            System.Array.ConvertAll(prefs, p => "int\t" + p.Replace(' ', '\t')));
        return new Play(home: dir);
    }

    [Fact]
    public void MoneyGemsAndNoAdsAreSavedEncryptedAndTheIntMoneyWinsOnce()
    {
        Play first = WithSave("Money 5000", "Gem 30", "NoAds 777");
        first.Do("quit");
        Assert.NotEqual("5000", first.Saved("Money"));
        Assert.NotEqual("30", first.Saved("Gem"));
        Assert.NotEqual("777", first.Saved("NoAds"));

        Play again = new Play(home: first.Home);
        string map = again.Do("click Sprite Play", "show");
        Assert.Contains("label Label Money = 5,000", map);
        Assert.Contains("label Label Gem = 30", map);
        Assert.DoesNotContain("ad:", again.Do("click Sprite Back", "click Sprite Play", "click Sprite Back", "click Sprite Play"));
    }

    [Fact]
    public void LevelIsPostedOnTheWayToMainAndMoneyOnTheWayToTheMap()
    {
        Play play = WithSave("IsFirstRun 1", "Lv 7");
        Assert.Contains("score YOUR_RICH_LEADERBOARD_ID = 100", play.Do("click Sprite Play"));
        string back = play.Do("click Sprite Back");
        Assert.Contains("score YOUR_LEADERBOARD_ID = 7", back);
        Assert.Contains("score YOUR_RICH_LEADERBOARD_ID = 100", back);
    }

    [Fact]
    public void TheFifthRewardedVideoRevealsItsAchievementAndCountsAQuest()
    {
        Play play = WithSave("WatchAd5 4");
        string shown = play.Do("click Sprite Shop", "click Sprite WatchAd Icon", "show");
        Assert.Contains("ad: video shown", shown);
        Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_6 = 100", shown);
        Assert.Contains("label Label Gem = 5", shown);
        play.Do("quit");
        Assert.Equal("000001000", play.Saved("QuestBool"));
        Assert.Equal("1", play.Saved("Quest"));
    }
}
