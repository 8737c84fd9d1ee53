/*
 * Checks the main menu from fresh starts: version label, music, settings kept across starts, the
 * back key, sharing, the menu buttons, and the answer to the version request. The version request
 * goes through http_proxy to a VersionServer listener on a free loopback port. That server returns
 * one file's text to any GET. A second start sharing the first's Home reads what the first saved
 * on "quit".
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void StartShowsVersionAndPlaysMainMusic()
    {
        Play play = new Play();
        string screen = play.Show();
        Assert.Contains("scene Scene Main", screen);
        Assert.Contains("label Label Version = ver.1.0", screen);
        Assert.Contains("music BGM_MAIN", screen);
        Assert.DoesNotContain("panel Panel Setting", screen);
        Assert.DoesNotContain("panel Panel Quit", screen);
        Assert.DoesNotContain("panel Panel Update", screen);
        Assert.DoesNotContain("exception:", screen + play.Do("wait 1"));
    }

    /// <summary>A fresh start whose version request is answered with reply.</summary>
    static Play WithReply(string reply, string lang)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, reply);
        // Port 0 lets the system pick a free port, read back from LocalEndpoint.
        TcpListener server = VersionServer.Start(0, file);
        Play play = new Play(lang, proxy: "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
        // The listener is stopped as soon as the Play is built, and the reply is checked after a
        // 0.1 s wait.
        server.Stop();
        return play;
    }

    /// <summary>
    /// Colon-separated fields: new version, Korean and English update notices, a flag filled in by
    /// {0}, then the announcement in Korean, English and Japanese.
    /// </summary>
    const string Reply = "1.1:새 버전:New version:{0}:새로운 던전이 열렸습니다!:A new dungeon has opened!:新しいダンジョンが開きました！";

    [Fact]
    public void NewerVersionOpensUpdatePanelAndAnnouncementInPlayersLanguage()
    {
        // With the flag false the skip label is shown, and a Korean player gets the Korean notice
        // and announcement.
        string korean = WithReply(string.Format(Reply, "false"), "ko_KR.UTF-8").Do("wait 0.1", "show");
        Assert.Contains("panel Panel Update", korean);
        Assert.Contains("label Label UpdateNotice = 새 버전", korean);
        Assert.Contains("label Label UpdateSkip", korean);
        Assert.Contains("label Label Announcement = 새로운 던전이 열렸습니다!", korean);

        // With the flag true there is no skip label. A Japanese player gets the English notice but
        // the Japanese announcement.
        string japanese = WithReply(string.Format(Reply, "true"), "ja_JP.UTF-8").Do("wait 0.1", "show");
        Assert.Contains("label Label UpdateNotice = New version", japanese);
        Assert.DoesNotContain("label Label UpdateSkip", japanese);
        Assert.Contains("label Label Announcement = 新しいダンジョンが開きました！", japanese);

        // Versions compare part by part: 1.0.1 is newer than the app's 1.0.
        Assert.Contains("panel Panel Update", WithReply(string.Format(Reply, "false").Replace("1.1:", "1.0.1:"), "en_US.UTF-8").Do("wait 0.1", "show"));
    }

    [Fact]
    public void ShortOrMissingReplyIsLoggedAndChangesNothing()
    {
        // Three fields instead of seven count as an unexpected response.
        Play play = WithReply("1.1:short:reply", "en_US.UTF-8");
        string screen = play.Do("wait 0.1", "show");
        Assert.Contains("log: WWW Error: unexpected response", screen);
        Assert.DoesNotContain("panel Panel Update", screen);
        // Carriage returns are stripped so the empty announcement line matches whatever line
        // ending the host prints.
        Assert.Contains("label Label Announcement = \n", screen.Replace("\r", ""));

        // Without a proxy the request fails, which is only logged; the menu still opens settings.
        Play offline = new Play();
        Assert.Contains("log: WWW Error:", offline.Do("wait 0.1"));
        Assert.Contains("panel Panel Setting", offline.Do("click Sprite Settings", "show"));
    }

    [Fact]
    public void SettingsAreSavedAndBgmOffMutesAtOnce()
    {
        Play play = new Play();
        play.Do("click Sprite Settings", "click GO SoundOff", "click GO BGMOff");
        string clicked = play.Show();
        Assert.Contains("toggle GO BGMOn = off", clicked);
        Assert.Contains("toggle GO BGMOff = on", clicked);
        Assert.Contains("music off", clicked);
        play.Do("click Sprite Setting Close", "quit");

        // Same Home, so this start reads the toggles saved by the first start's quit.
        Play again = new Play(home: play.Home);
        string screen = again.Do("click Sprite Settings", "show");
        Assert.Contains("toggle GO SoundOn = off", screen);
        Assert.Contains("toggle GO SoundOff = on", screen);
        Assert.Contains("toggle GO BGMOff = on", screen);
        Assert.Contains("music off", screen);
        again.Do("click GO BGMOn");
        Assert.Contains("music BGM_MAIN", again.Show());
    }

    [Fact]
    public void BackKeyClosesSettingsThenAsksToQuit()
    {
        Play play = new Play();
        play.Do("click Sprite Settings", "key Escape");
        Assert.DoesNotContain("panel Panel Setting", play.Show());
        play.Do("key Escape");
        Assert.Contains("panel Panel Quit", play.Show());
        play.Do("click Sprite Cancel");
        Assert.DoesNotContain("panel Panel Quit", play.Show());
        play.Do("key Escape", "click Sprite OK");
        // OK on the quit panel stops the host and saves IsFirstRun as 1.
        Assert.False(play.Host.Running);
        Assert.Equal("1", play.Saved("IsFirstRun"));
    }

    [Fact]
    public void ShareCapturesScreenAndCountsTheFirstShareOnly()
    {
        Play play = new Play();
        string first = play.Do("click Sprite Share", "wait 0.1");
        Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_5 = 100", first);
        // The capture is written under HOME.
        Assert.True(File.Exists(Path.Combine(play.Home, ".config/unity3d/Program/Program_001.png")));
        Assert.DoesNotContain("achievement", play.Do("click Sprite Share", "wait 0.1"));
        play.Do("quit");
        Assert.Equal("1", play.Saved("Quest"));
        // Only the fifth quest flag becomes 1, and the second share raises no achievement.
        Assert.Equal("000010000", play.Saved("QuestBool"));
    }

    [Fact]
    public void MenuButtonsOpenTheirPagesAndScenes()
    {
        Play play = new Play();
        string urls = play.Do("click Sprite Rate", "click Sprite Community", "click Sprite MLD2", "click Sprite Rank");
        Assert.Contains("url: market://details?id=com.milavia.mld", urls);
        Assert.Contains("url: https://game.nanoo.so/mld", urls);
        Assert.Contains("url: market://details?id=com.milavia.dogpan", urls);
        Assert.Contains("leaderboard", urls);
        play.Do("click Sprite LoginQuit");
        Assert.False(play.Host.Running);
        // Each button gets its own fresh Play, since every click leaves the main menu. A fresh
        // player's Play and Tutorial both lead to Scene Story.
        foreach (var (button, scene) in new[] { ("Sprite Play", "Scene Story"), ("Sprite Tutorial", "Scene Story"),
            ("Sprite Shop", "Scene Shop"), ("Sprite Quest", "Scene Quest"), ("Sprite Treasure", "Scene Reward") })
        {
            Play menu = new Play();
            Assert.Contains("scene " + scene, menu.Do("click " + button, "show"));
        }
    }

    [Fact]
    public void PlayGoesToTheMapOnceSaved()
    {
        Play play = new Play();
        play.Do("quit");
        // After a first run has saved and quit, Play leads to Scene Map instead of Scene Story.
        Play again = new Play(home: play.Home);
        Assert.Contains("scene Scene Map", again.Do("click Sprite Play", "show"));
    }
}
