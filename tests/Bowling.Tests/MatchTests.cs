using System.Linq;
using Com.Quavovel.Bowling.Gameplay;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>A match against the bot, played from the home screen as the player plays it.</summary>
    public class MatchTests : GameTest
    {
        [Fact]
        public void TheBotMatchStartsAndThePlayersFirstShotShowsOnTheBoard()
        {
            int exceptions = 0;
            Debug.Logged += (text, type) => { if (type == LogType.Exception || text.Contains("Exception: ")) exceptions++; };
            using (var host = Host.Start())
            {
                Engine.Run(5);
                Host.Tap("HomeScreen.OnBonusCollectionButton");
                Host.Tap("HomeScreen.Play1On1Button");
                Engine.Run(1);
                Host.Tap("ArenaDataUpdate.OnSelectedAreana");
                Engine.Run(2);
                host.Command("socket HUBCircleClosed {\"M_ID\":\"M1\",\"Bots\":[{\"UN\":\"Bot\"}]}");
                Engine.Run(5);
                Assert.Equal(GameModel.GameType.MultiPlayer_Bot, ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType());

                Host.Tap("CanvasGamePlay.ThrowBall");
                Engine.Run(0.5f);
                Host.Tap("Avatar.ThrowBall_1");
                for (int pin = 1; pin <= 3; pin++) host.Command("trigger exit PinStand_" + pin + " PinCollider_" + pin);
                host.Command("trigger enter Dead Player");
                Engine.Run(5);

                var screen = Host.Screen().Split('\n').Select(l => l.Trim()).ToList();
                Assert.Contains("Board 1 Total: 3", screen);
                Assert.Contains("Score Board 3 Frame 1 Turn 1: 3", screen);
            }
            Assert.Equal(0, exceptions);
        }
    }
}
