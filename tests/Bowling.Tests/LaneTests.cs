using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>What the ball meets on the lane besides the pins: the gutters and the bonus pins.</summary>
    public class LaneTests : GameTest
    {
        // Toronto against the bot: the player's first ball falls into the gutter (then 4 pins); in frame 2, where Toronto's
        // bonus pins stand (BonusPlacementData: frame 2, 5 points a pin), his ball passes one. 4 + 7 + 5 + 7 = 23 to 18.
        [Fact]
        public void AGutterBallScoresADashAndABonusPinsPointsReachTheScore()
        {
            StartGame();
            StartArenaAgainstTheBot(0);
            Throw(true, 1, 0, "Gutter_Left");
            Assert.Contains("Board 1 Frame 1 Turn 1: -", ScreenLines());
            Throw(true, 1, 4);
            Throw(false, 1, 4);
            Throw(false, 5, 2);
            Throw(true, 1, 3, "Bonus Positive(Clone)");
            Throw(true, 4, 4);
            Assert.Contains("Board 1 Total: 16", ScreenLines());
            Throw(false, 1, 3);
            Throw(false, 4, 1);
            Throw(true, 1, 3);
            Throw(true, 4, 4);
            Throw(false, 1, 6);
            Throw(false, 7, 2);
            Engine.Run(10);
            var screen = ScreenLines();
            Assert.Contains("myScoreText: 23", screen);
            Assert.Contains("opponentScoreText: 18", screen);
            var end = ServerDatabase.instance.gameStatsAtEnd;
            Assert.Equal(("1", "1"), (end.player1GutterOuts, end.player1BonusPins));
            Assert.Equal(0, exceptions);
        }
    }
}
