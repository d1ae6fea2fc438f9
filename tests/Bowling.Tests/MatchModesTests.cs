using System.Linq;
using Com.Quavovel.Bowling.Api;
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
        Host host;

        // A throw as in MatchTests: the turn's start, the player's throw button or the bot's recorded shot, the throw
        // animation's event, then what physics reports.
        void Throw(bool player, int firstPin, int pins)
        {
            Host.Tap("GameController.SetPlayerTypeInput");
            Host.Tap("InputManager.StartControls");
            if (player) Host.Tap("CanvasGamePlay.ThrowBall");
            Engine.Run(2);
            Host.Tap("Avatar.ThrowBall_1");
            for (int pin = firstPin; pin < firstPin + pins; pin++) host.Command("trigger exit PinStand_" + pin + " PinCollider_" + pin);
            host.Command("trigger enter Dead Player");
            Engine.Run(5);
        }

        static System.Collections.Generic.List<string> Screen() { return Host.Screen().Split('\n').Select(l => l.Trim()).ToList(); }

        int exceptions;

        void Start()
        {
            Debug.Logged += (text, type) => { if (type == LogType.Exception || text.Contains("Exception: ")) exceptions++; };
            host = Host.Start();
            Engine.Run(5);
            Host.Tap("HomeScreen.OnBonusCollectionButton");       // 2,500 coins
        }

        public override void Dispose()
        {
            host?.Dispose();
            base.Dispose();
        }

        [Fact]
        public void AfterBeatingTheBotThePlayerAsksForANewMatchAndTheBotTakesIt()
        {
            Start();
            // A player with three matches behind him: the bot considers a rematch only after BotData's minimum.
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches = 3;
            Host.Tap("HomeScreen.Play1On1Button");
            Engine.Run(1);
            Host.Tap("ArenaDataUpdate.OnSelectedAreana");          // Toronto: 3 frames, fee 100, prize 200
            Engine.Run(2);
            host.Command("socket HUBCircleClosed {\"M_ID\":\"M1\",\"Bots\":[{\"UN\":\"Bot\"}]}");
            Engine.Run(5);
            foreach (var (first, second) in new[] { (4, 2), (3, 1), (6, 2) })
            {
                Throw(true, 1, 3);
                Throw(true, 4, 4);
                Throw(false, 1, first);
                Throw(false, 1 + first, second);
            }
            Engine.Run(10);
            var screen = Screen();
            Assert.Contains("resultText: YOU WON", screen);
            Assert.Contains("coinsText: 2,600", screen);

            Host.Tap("GameResult.OnNewMatchButton");
            Assert.Contains("rematchText: Waiting for opponent...", Screen());
            Engine.Run(8);                     // the bot takes it (BotData's odds, the seeded draw) within its 2-6 s
            Assert.Contains("rematchText: Let's play again", Screen());
            Assert.False(ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf);
            Assert.True(AIAlgorithm.instance.isRematch);
            screen = Screen();
            Assert.Contains("Board 1 Total: 0", screen);               // the board reset
            Assert.Contains("Board 2 Total: 0", screen);
            Assert.Contains("coinsText: 2,600", screen);               // the fee is settled at the match's end, not at its start
            Throw(true, 1, 3);
            Assert.Contains("Board 1 Frame 1 Turn 1: 3", Screen());
            Assert.Equal(0, exceptions);
        }

        [Fact]
        public void APracticeGameOfThreeFramesShowsItsScoreAndCostsNoCoins()
        {
            Start();
            Host.Tap("HomeScreen.PracticeModeButton");
            Engine.Run(1);
            Assert.Contains("frame1NotSelectedText: 3", Screen());   // PracticeModeData's frames: 3, 5, 10
            Host.Tap("HomeScreen.StartPractice");
            Engine.Run(3);
            for (int f = 0; f < 3; f++)
            {
                Throw(true, 1, 3);
                Throw(true, 4, 4);
            }
            Engine.Run(10);

            Assert.True(ClassReferencesUIModel.instance.canvasGamePlayScript.practiceResultScreen.activeSelf);
            var screen = Screen();
            Assert.Contains("newHighScoreText: NEW HIGH SCORE", screen);
            Assert.Contains("newHighScore: 21", screen);
            Assert.Contains("coinsText: 2,500", screen);
            var profile = host.Server.User(DashboardManager.Instance.dashboardInfo.userID)["profile"];
            Assert.Equal("2500", (string)profile["UserStats"]["softCurrency"]);
            Assert.Equal(0, exceptions);
        }
    }
}
