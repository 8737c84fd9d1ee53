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
        Assert.DoesNotContain("exception:", screen + play.Do("wait 1"));
    }
}
