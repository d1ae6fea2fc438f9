using Com.Quavovel.Bowling.Api;
using Player;
using UnityEngine;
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

        // 2 pins a frame against the bot's 18: the match is lost and its fee (100) paid.
        [Fact]
        public void ThePlayerWhoLosesToTheBotPaysTheFee()
        {
            StartGame();
            PlayTheFirstArenaAgainstTheBot(1, 1);

            var screen = ScreenLines();
            Assert.Contains("resultText: YOU LOST", screen);
            Assert.Contains("myScoreText: 6", screen);
            Assert.Equal(2400, Stats.SoftCurrency);
            Assert.Equal("2400", ServerStat(host, "softCurrency"));
            Assert.Equal(0, exceptions);
        }

        // 40 coins for Toronto's fee of 100: the arena's card refuses, and no match is sought.
        [Fact]
        public void AnArenaIsRefusedWhenTheCoinsAreShort()
        {
            SavedProfile(p => { p.UserStats.FTUE = 0; p.UserStats.SoftCurrency = 40; });
            StartGame();
            Engine.Run(5);
            Host.Tap("HomeScreen.Play1On1Button");
            Engine.Run(1);
            Host.Press("Arena 00");
            Engine.Run(2);

            Assert.Contains(ScreenLines(), l => l.EndsWith("YOU NEED 60 MORE COINS TO PLAY!"));
            Assert.False(Com.Quavovel.Bowling.Gameplay.ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival);
            Assert.Equal(40, Stats.SoftCurrency);
            Assert.Equal(0, exceptions);
        }
    }
}
