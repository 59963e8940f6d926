using System.IO;
using System.Linq;
using Xunit;

public class PlayTests
{
    private static string[] Play(string commands)
    {
        StringWriter output = new StringWriter();
        global::Play.Run(new StringReader(commands), output);
        return output.ToString().Split('\n');
    }

    [Fact]
    public void TapsOnTheCapsuleHurtTheEnemyAndScore()
    {
        string[] lines = Play("wait 0.01\ntap 540 960\nwait 0.01\ntap 540 1159\ntap 740 1160");
        int score = int.Parse(lines[1].Split("score ")[1].Split(',')[0]);
        Assert.Contains($"score {score + 50}, enemy 9 (0, 0, 0, 0), player 1 (0, 0, 0, 0), sounds 1/0", lines[2]);
        Assert.Contains("enemy 9 (0, 1, 0, 0.1)", lines[3]);
        Assert.Contains($"score {score + 100}, enemy 8", lines[4]);
        Assert.Contains($"score {score + 100}, enemy 8 (0, 1, 0, 0.1), player 1 (0, 0, 0, 0), sounds 2/0", lines[5]);
    }

    [Fact]
    public void TenHitsKillTheEnemyAndQuitFourSecondsLater()
    {
        string[] lines = Play(string.Concat(Enumerable.Repeat("tap 540 960\n", 10)) + "wait 0.01\nwait 3.9\nwait 0.5");
        Assert.Contains("enemy 0 (0, 1, 0, 0.1), player 1 (0, 0, 0, 0), sounds 10/0, death False", lines[10]);
        Assert.Contains("death True", lines[11]);
        Assert.Equal("quit at 4.22 s", lines[14]);
    }

    [Fact]
    public void TheEnemyStrikesEveryTwoAndAHalfSeconds()
    {
        // wait 2.5 is 150 frames and 0.02 is one more, so the strike first shows at frame 151; 0.5
        // and 0.05 then add 30 and 3 frames.
        string[] lines = Play("wait 2.5\nwait 0.02\nwait 0.5\nwait 0.05");
        Assert.Contains("player 1 (0, 0, 0, 0), sounds 0/0, death False, attack False", lines[1]);
        Assert.Contains("player 0.9 (1, 0, 0, 0.1), sounds 0/1, death False, attack True", lines[2]);
        Assert.Contains("attack True", lines[3]);
        Assert.Contains("attack False, idle True", lines[4]);
    }

    [Fact]
    public void TheTenthStrikeKillsThePlayerAndQuitsFourSecondsLater()
    {
        // 25.15 s is 1509 frames, one short of the tenth strike at frame 1510; the quit at frame
        // 1753 falls 9 frames into the last wait.
        string[] lines = Play("wait 25.15\nwait 0.02\nwait 3.9\nwait 0.5");
        Assert.Contains("player 0.1 (0, 0, 0, 0), sounds 0/9", lines[1]);
        Assert.Contains("player -0 (1, 0, 0, 0.1), sounds 0/10", lines[2]);
        Assert.Equal("quit at 29.22 s", lines[5]);
    }

    [Fact]
    public void ScoreShowsTheGivenScoreAndPlayGoesOn()
    {
        string[] lines = Play("score 1234\ntap 540 960");
        Assert.Equal("0 s: score 1234, enemy 10 (0, 0, 0, 0), player 0 (0, 0, 0, 0), sounds 0/0, death False, attack False, idle False", lines[1]);
        Assert.Contains("score 1284, enemy 9", lines[2]);
    }
}
