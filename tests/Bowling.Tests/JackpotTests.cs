using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>A match in an arena with the jackpot on, against the bot, from the home screen.</summary>
    public class JackpotTests : GameTest
    {
        // From the home screen, with the hourly bonus's 2,500 coins, to the second arena's card (San Francisco: 5 frames,
        // fee 250 of which 10% is the jackpot share, win margin 30): its jackpot info, then a match against the bot.
        // The player strikes every frame (150), the bot knocks 3 + 2 a frame (25).
        void PlaySanFranciscoAgainstTheBot()
        {
            Engine.Run(5);
            Host.Tap("HomeScreen.OnBonusCollectionButton");
            Host.Tap("HomeScreen.Play1On1Button");
            Engine.Run(1);
            Host.Press("Arena 01/JackpotInfoButton");   // San Francisco's card's
            Assert.Contains("marginMasage: Win the match by a margin of <color=yellow><size=26> 30 </size></color> to win the JACKPOT.", ScreenLines());
            Host.Tap("JackpotInfoPopup.OnClose");
            Host.Press("Arena 01");   // San Francisco's card
            Engine.Run(2);
            host.Command("socket HUBCircleClosed {\"M_ID\":\"M1\",\"Bots\":[{\"UN\":\"Bot\"}]}");
            Engine.Run(5);
            for (int frame = 1; frame <= 5; frame++)
            {
                Throw(true, 1, 10);
                if (frame == 5) { Throw(true, 1, 10); Throw(true, 1, 10); }
                Throw(false, 1, 3);
                Throw(false, 4, 2);
            }
            Engine.Run(10);
        }

        // The game-play bar shows the player's lead against San Francisco's jackpot margin (30) as the scores change.
        [Fact]
        public void TheJackpotMarginBarFollowsThePlayersLead()
        {
            StartGame();
            StartArenaAgainstTheBot(1);
            Throw(true, 1, 5);
            Assert.Contains("marginText: 5/30", ScreenLines());
            Throw(true, 6, 4);
            Throw(false, 1, 3);
            Throw(false, 4, 2);
            Assert.Contains("marginText: 4/30", ScreenLines());      // 9 to 5
            Throw(true, 1, 10);
            Assert.Contains("marginText: 14/30", ScreenLines());
            Assert.Equal(14f / 30, JackpotMarginUpdate.instance.marginFillBar.fillAmount, 3);
            Assert.Equal(0, exceptions);
        }

        // The game decides no jackpot itself: at the match's end it reports each player's stake (the arena's share, 25) to
        // the server with the scores (ServerDatabase's MATCH_END); a carried or won jackpot reaches the player only in the
        // profile the server gives back. The creds are the fee less the share.
        [Fact]
        public void ThePlayerWinsSanFranciscoByTheMarginAndTheStakesGoToTheServer()
        {
            StartGame();
            PlaySanFranciscoAgainstTheBot();

            var screen = ScreenLines();
            Assert.Contains("resultText: YOU WON", screen);
            Assert.Contains("myScoreText: 150", screen);
            Assert.Contains("opponentScoreText: 25", screen);
            Assert.Contains("credsEarnedText: +225", screen);
            var end = ServerDatabase.instance.gameStatsAtEnd;
            Assert.Equal(("25", "25", "150", "25"), (end.player1WinJackpot, end.player2WinJackpot, end.player1Score, end.player2Score));
            Assert.Equal(DashboardManager.Instance.dashboardInfo.userID, end.winnerID);
            var profile = host.Server.User(DashboardManager.Instance.dashboardInfo.userID)["profile"];
            Assert.Equal("2725", (string)profile["UserStats"]["softCurrency"]);   // 2,500 + (250 fee - 25 jackpot share)
            Assert.Equal(0, exceptions);
        }
    }
}
