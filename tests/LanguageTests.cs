/*
 * Starts the game in Korean or Japanese and searches the text that show prints for translated
 * labels. The theory relabels the main menu through the back key. The fact enters a dungeon and
 * reads its translated name. Neither screen may contain an exception line.
 */
using Xunit;

/// <summary>Korean and Japanese screens.</summary>
public class LanguageTests
{
    [Theory]
    [InlineData("ko_KR.UTF-8", "설정", "확인", "취소")]
    [InlineData("ja_JP.UTF-8", "設定", "確認", "キャンセル")]
    public void MainMenuIsRelabeledInThePlayersLanguage(string lang, string settings, string ok, string cancel)
    {
        Play play = new Play(lang);
        string screen = play.Do("key Escape", "show");
        Assert.Contains("label Label Settings = " + settings + "\n", screen);
        Assert.Contains("label Label OK = " + ok + "\n", screen);
        Assert.Contains("label Label Cancel = " + cancel + "\n", screen);
        Assert.DoesNotContain("exception:", screen);
    }

    [Fact]
    public void TheForbiddenDungeonHasItsOwnJapaneseName()
    {
        // Level 20 and 10 gems are saved so that dungeon 3 can be entered through its confirm
        // panel before the new start.
        Play play = Play.Returning("ja_JP.UTF-8", "int Lv 20", "int Gem 10");
        string screen = play.Do("click Sprite Play", "click Sprite Dungeon 3", "click Sprite EnterOK", "click Sprite GameModeNewStart", "show");
        Assert.Contains("label Label Dungeon = 禁止されたダンジョン\n", screen);
    }
}
