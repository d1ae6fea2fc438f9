using Com.Quavovel.Bowling.Api;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>A match against the bot, played from the home screen as the player plays it.</summary>
    public class MatchTests : GameTest
    {
        [Fact]
        public void ThePlayerBeatsTheBotInThreeFramesAndGetsThePrize()
        {
            StartGame();
            PlayTheFirstArenaAgainstTheBot();

            var screen = ScreenLines();
            Assert.Contains("resultText: YOU WON", screen);
            Assert.Contains("myScoreText: 21", screen);
            Assert.Contains("opponentScoreText: 18", screen);
            Assert.Contains("credsEarnedText: +100", screen);     // 200 prize - 100 fee
            var profile = host.Server.User(DashboardManager.Instance.dashboardInfo.userID)["profile"];
            Assert.Equal("2600", (string)profile["UserStats"]["softCurrency"]);
            Assert.Equal("21", (string)profile["UserStats"]["xp"]);
            Assert.Equal("1", (string)profile["UserGameData"]["wins"]);
            Assert.Equal(0, exceptions);
        }
    }
}
