// Story, tutorial and the dungeon map, reached by clicks as a player would.
using UnityEngine;
using Xunit;

public class StoryMapTests
{
    /// <summary>
    /// The \\n here is a backslash followed by an n, as the label text holds them; the trailing
    /// "\n" in the asserts is the real end of a screen line.
    /// </summary>
    const string Line1 = "World's ancient treasures got disappeared\\nall at once. Afterwards, things like...";

    /// <summary>Types the four story lines (7 s each) and presses once more for the choice panel.</summary>
    static string ToChoice(Play p)
    {
        // Only the screen from the final show is returned.
        return p.Do("click Sprite Play", "wait 7", "key Space", "wait 7", "key Space", "wait 7", "key Space", "wait 7", "key Space", "show");
    }

    /// <summary>A returning player ("type key value" saved), at the map.</summary>
    static Play Returning(params string[] saved)
    {
        // A saved returning player skips the story, so Play leads straight to the map.
        Play p = Play.Returning("en_US.UTF-8", saved);
        p.Do("click Sprite Play", "wait 1");
        return p;
    }

    /// <summary>
    /// True when the lock sprite over dungeon n is drawn; GameObject.Find returns null if no such
    /// object exists, and reading its component then throws.
    /// </summary>
    static bool LockShown(int n) { return GameObject.Find("Dungeon Lock " + n).GetComponent<UISprite>().enabled; }

    [Theory]
    [InlineData("en_US.UTF-8", "World needs a savior", "", "", "")]
    [InlineData("ko_KR.UTF-8", "이대로 있다가는", "바로시작", "확인완료", "개척자의 숲")]
    [InlineData("ja_JP.UTF-8", "このまま行くことに", "今すぐ開始", "確認完了", "パイオニアの森")]
    public void StoryTutorialAndMapAreReachedInEachLanguage(string lang, string line4, string playNow, string tutorialOK, string dungeon1)
    {
        Play p = new Play(lang);
        string text = ToChoice(p);
        Assert.Contains("label Label Talk = " + line4, text);
        Assert.Contains("label Label PlayNow = " + playNow + "\n", text);
        text += p.Do("wait 10", "click Sprite Tutorial", "wait 10", "show");
        Assert.Contains("scene Scene Tutorial", text);
        Assert.Contains("label Label TutorialOK = " + tutorialOK + "\n", text);
        text += p.Do("click Sprite TutorialOK", "wait 10", "show");
        Assert.Contains("scene Scene Map", text);
        Assert.Contains("label Label Dungeon 1 = " + dungeon1 + "\n", text);
        Assert.DoesNotContain("exception:", text);
    }

    [Fact]
    public void StoryTypesALineIgnoresKeysWhileTypingThenShowsTheChoice()
    {
        Play p = new Play();
        string typing = p.Do("click Sprite Play", "wait 1", "show");
        Assert.Contains("music BGM_STORY", typing);
        // After 1 s only the start of the first line has been typed.
        Assert.Contains("label Label Talk = World's ancient tr", typing);
        Assert.DoesNotContain(Line1, typing);
        // Space while typing does not advance; six more seconds complete the same line.
        Assert.Contains("label Label Talk = " + Line1 + "\n", p.Do("key Space", "wait 6", "show"));
        // Tapping the talk label advances to the next line.
        Assert.Contains("label Label Talk = Brinicle", p.Do("tap Label Talk", "wait 1", "show"));
        string last = p.Do("wait 6", "key Space", "wait 7", "key Space", "wait 7", "show");
        Assert.Contains("label Label Talk = World needs a savior, otherwise it'll end\\nWould you be the hero?", last);
        // The last line is fully shown, but the choice panel needs one more Space.
        Assert.DoesNotContain("panel Panel Choice", last);
        Assert.Contains("panel Panel Choice", p.Do("key Space", "show"));
        Assert.Contains("scene Scene Map", p.Do("click Sprite PlayNow", "wait 1", "show"));
    }

    [Fact]
    public void TutorialBackKeyOpensMain()
    {
        Play p = new Play();
        ToChoice(p);
        Assert.Contains("scene Scene Main", p.Do("click Sprite Tutorial", "wait 1", "key Escape", "wait 1", "show"));
    }

    [Fact]
    public void MapShowsSavedStatsLocksAndTakesTheEntryFee()
    {
        Play p = Returning("int Lv 25", "int Gem 12", "int MapLocation2 41");
        string map = p.Show();
        Assert.Contains("label Label Money = 100\n", map);
        Assert.Contains("label Label Gem = 12\n", map);
        Assert.Contains("music BGM_MAP", map);
        // Level 25 unlocks dungeons 2 and 3 but not 4 and 5.
        Assert.False(LockShown(2) || LockShown(3));
        Assert.True(LockShown(4) && LockShown(5));

        Assert.Contains("panel Panel Toast", p.Do("click Sprite Dungeon 4", "show"));
        // The locked-dungeon toast is still shown at 1.4 s and gone by 1.6 s.
        Assert.Contains("panel Panel Toast", p.Do("wait 1.4", "show"));
        Assert.DoesNotContain("panel Panel Toast", p.Do("wait 0.2", "show"));

        Assert.Contains("panel Panel EnterConfirm", p.Do("click Sprite Dungeon 2", "show"));
        // Cancel closes the confirm panel and charges nothing.
        Assert.DoesNotContain("panel Panel EnterConfirm", p.Do("click Sprite EnterCancel", "show"));
        string paid = p.Do("click Sprite Dungeon 2", "click Sprite EnterOK", "show");
        // Entering dungeon 2 costs 5 of the 12 gems.
        Assert.Contains("label Label Gem = 7\n", paid);
        Assert.Contains("panel Panel GameMode", paid);
        Assert.DoesNotContain("panel Panel EnterConfirm", paid);

        string play = p.Do("click Sprite GameModeContinue", "show");
        Assert.Contains("scene Scene Play", play);
        // Continue resumes one step past the saved 41.
        Assert.Contains("label Label CheckPoint = 42 / 500\n", play);
    }

    [Fact]
    public void Dungeon1IsFreeForANewStartAndDungeon6GoesStraightToPlay()
    {
        Play p = Returning("int Lv 1", "int MapLocation 30");
        Assert.Contains("panel Panel GameMode", p.Do("click Sprite Dungeon 1", "show"));
        Assert.Contains("scene Scene Play", p.Do("click Sprite GameModeNewStart", "show"));
        // A new start in dungeon 1 resets MapLocation from 30 to 0, and whichDungeon counts from
        // 0.
        Assert.Equal(0, StagePlayUIManager.whichDungeon);
        Assert.Equal(0, PlayerPrefsManager.Instance.MapLocation);

        p = Returning("int Lv 1");
        Assert.Contains("scene Scene Play", p.Do("click Sprite Dungeon 6", "show"));
        // Dungeon 6 opens Play with no game-mode panel, as index 5.
        Assert.Equal(5, StagePlayUIManager.whichDungeon);
    }

    [Fact]
    public void BackAndBackKeyOpenMainAndEveryThirdMapLoadShowsAnAd()
    {
        Play p = Returning("int Lv 1");
        string text = p.Do("click Sprite Back", "wait 1", "show");
        Assert.Contains("scene Scene Main", text);
        // Escape with the game-mode panel open closes the panel and stays on the map.
        text = p.Do("click Sprite Play", "wait 1", "click Sprite Dungeon 1", "key Escape", "wait 1", "show");
        Assert.Contains("scene Scene Map", text);
        Assert.DoesNotContain("panel Panel GameMode", text);
        Assert.DoesNotContain("exception:", text);
        text = p.Do("key Escape", "wait 1", "show");
        Assert.Contains("scene Scene Main", text);
        // Leaving the map does not show an ad.
        Assert.DoesNotContain("ad: interstitial shown", text);
        // This Play is the third map load of the run, so the interstitial shows.
        Assert.Contains("ad: interstitial shown", p.Do("click Sprite Play", "wait 1"));
    }
}
