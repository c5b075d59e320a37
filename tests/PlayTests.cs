using Xunit;

public class PlayTests
{
    [Fact]
    public void J5_TapOnAShownEggScoresIt()
    {
        Game.Start();
        GameController game = Game.StartRun();
        Assert.True(game.GameStart);
        Game.HitEgg();
        Assert.False(game.IsGameOver);
        Assert.True(PlayerAccountDB.CurrentTotalScore > 0);
        Assert.Equal(PlayerAccountDB.CurrentTotalScore.ToString(), Game.Text("ScoreText"));
    }
}
