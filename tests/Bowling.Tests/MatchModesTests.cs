using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The other ways to play from the home screen: a rematch with the bot from the result screen, and practice.</summary>
    public class MatchModesTests : GameTest
    {
        [Fact]
        public void AfterBeatingTheBotThePlayerAsksForANewMatchAndTheBotTakesIt()
        {
            StartGame();
            // A player with three matches behind him: the bot considers a rematch only after BotData's minimum.
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches = 3;
            ClassReferencesData.instance.botData.commonData.probabilityPercentageForRematch = 100;   // a bot that always takes it
            PlayTheFirstArenaAgainstTheBot();
            Assert.Contains("resultText: YOU WON", ScreenLines());

            Host.Tap("GameResult.OnNewMatchButton");
            Assert.Contains("rematchText: Waiting for opponent...", ScreenLines());
            Engine.Run(8);                     // the bot takes it within its 2-6 s
            Assert.False(ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf);
            Assert.True(AIAlgorithm.instance.isRematch);
            var screen = ScreenLines();
            Assert.DoesNotContain("resultText: YOU WON", screen);       // the closed result screen's texts are gone
            Assert.Contains("Board 1 Total: 0", screen);               // the board reset
            Assert.Contains("Board 2 Total: 0", screen);
            Assert.Contains("coinsText: 2,600", screen);               // the fee is settled at the match's end, not at its start
            Throw(true, 1, 3);
            Assert.Contains("Board 1 Frame 1 Turn 1: 3", ScreenLines());
            Throw(true, 4, 4);
            StartTurn();                       // the bot's turn: his shot from the AI database, his avatar shown
            Engine.Run(2);
            var avatar = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatar;
            Assert.True(avatar.activeSelf && avatar.name.EndsWith("Avatar 2"), avatar.name);
            Assert.Equal(0, exceptions);
        }

        [Fact]
        public void APracticeGameOfThreeFramesShowsItsScoreAndCostsNoCoins()
        {
            StartGame();
            Engine.Run(5);
            Host.Tap("HomeScreen.OnBonusCollectionButton");       // 2,500 coins
            PlayAPracticeGame();

            Assert.True(ClassReferencesUIModel.instance.canvasGamePlayScript.practiceResultScreen.activeSelf);
            var screen = ScreenLines();
            Assert.Contains("newHighScoreText: NEW HIGH SCORE", screen);
            Assert.Contains("newHighScore: 21", screen);
            Assert.Contains("coinsText: 2,500", screen);
            var profile = host.Server.User(DashboardManager.Instance.dashboardInfo.userID)["profile"];
            Assert.Equal("2500", (string)profile["UserStats"]["softCurrency"]);

            Host.Press("Play Again");          // a second game on fresh boards: 5 + 4 pins a frame
            Engine.Run(3);
            Assert.Contains("Board 1 Total: 0", ScreenLines());
            for (int f = 0; f < 3; f++)
            {
                Throw(true, 1, 5);
                Throw(true, 6, 4);
            }
            Engine.Run(10);
            Assert.Contains("newHighScore: 27", ScreenLines());
            Host.Press("Quit");                // home, no coins taken
            Engine.Run(3);
            Assert.True(ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.activeSelf);
            Assert.Contains("coinsText: 2,500", ScreenLines());
            Assert.Equal(0, exceptions);
        }
    }
}
