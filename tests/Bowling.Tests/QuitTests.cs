using Com.Quavovel.Bowling.Api;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>Leaving a match before its end.</summary>
    public class QuitTests : GameTest
    {
        // QUIT, then YES, in Toronto (fee 100) after one throw: the match counts as lost, the fee is paid and saved.
        [Fact]
        public void ThePlayerWhoQuitsAMatchPaysTheFee()
        {
            StartGame();
            StartArenaAgainstTheBot(0);
            Throw(true, 1, 3);
            Host.Tap("GamePlayUI.OnQuit");
            Host.Tap("QuitPopUp.OnQuitYesButton");
            Engine.Run(5);
            Assert.Contains("coinsText: 2,400", ScreenLines());
            Assert.Equal(("-100", "Y"), (ServerDatabase.instance.gameStatsAtEnd.credsEarned1, ServerDatabase.instance.gameStatsAtEnd.player1QuitByMenu));
            Assert.Equal("2400", ServerStat(host, "softCurrency"));
            Assert.Equal(0, exceptions);
        }
    }
}
