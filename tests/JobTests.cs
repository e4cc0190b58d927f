// One short test a job of JOBS.md, each played through the host's scene with the host's commands.
using System.IO;
using Xunit;

public class JobTests
{
    [Fact]
    public void StartAndLoad_NewPlayerThenSavedGameComesBack()
    {
        Play play = new Play().Enter();
        string menu = play.Show("MainMenu") + play.Show("StartBattle");
        Assert.Contains("Gold: 100", menu);
        Assert.Contains("Crystal: 10", menu);
        Assert.Contains("PLAY NOW\\n'Green Meadow'", menu);

        Play.Game.playerDataVO.gold = 345;
        play.Run("call GameController Save");
        Play again = new Play(data: play.Data).Enter();
        Assert.Contains("Gold: 345", again.Show("MainMenu"));
    }
}
