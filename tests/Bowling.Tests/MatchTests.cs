using System.Linq;
using Com.Quavovel.Bowling.Api;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>A match against the bot, played from the home screen as the player plays it.</summary>
    public class MatchTests : GameTest
    {
        Host host;

        // A throw: the turn's start (the pin setter's animation events), the player's throw button or the bot's recorded
        // shot, the throw animation's event that lets the ball go, then what physics reports: pins leave their stands,
        // the ball reaches the pit.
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

        [Fact]
        public void ThePlayerBeatsTheBotInThreeFramesAndGetsThePrize()
        {
            int exceptions = 0;
            Debug.Logged += (text, type) => { if (type == LogType.Exception || text.Contains("Exception: ")) exceptions++; };
            using (host = Host.Start())
            {
                Engine.Run(5);
                Host.Tap("HomeScreen.OnBonusCollectionButton");       // 2,500 coins
                Host.Tap("HomeScreen.Play1On1Button");
                Engine.Run(1);
                Host.Tap("ArenaDataUpdate.OnSelectedAreana");          // Toronto: 3 frames, fee 100, prize 200
                Engine.Run(2);
                host.Command("socket HUBCircleClosed {\"M_ID\":\"M1\",\"Bots\":[{\"UN\":\"Bot\"}]}");
                Engine.Run(5);

                // The player knocks 3 + 4 pins a frame; the bot plays the frames its AI engine picked: 4 + 2, 3 + 1, 6 + 2.
                foreach (var (first, second) in new[] { (4, 2), (3, 1), (6, 2) })
                {
                    Throw(true, 1, 3);
                    Throw(true, 4, 4);
                    Throw(false, 1, first);
                    Throw(false, 1 + first, second);
                }
                Engine.Run(10);

                var screen = Host.Screen().Split('\n').Select(l => l.Trim()).ToList();
                Assert.Contains("resultText: YOU WON", screen);
                Assert.Contains("myScoreText: 21", screen);
                Assert.Contains("opponentScoreText: 18", screen);
                Assert.Contains("coinsText: 2,600", screen);         // 2,500 - 100 fee + 200 prize
                var profile = host.Server.User(DashboardManager.Instance.dashboardInfo.userID)["profile"];
                Assert.Equal("2600", (string)profile["UserStats"]["softCurrency"]);
                Assert.Equal("21", (string)profile["UserStats"]["xp"]);
                Assert.Equal("1", (string)profile["UserGameData"]["wins"]);
            }
            Assert.Equal(0, exceptions);
        }
    }
}
