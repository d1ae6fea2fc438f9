using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>Match play (the modern rules): a frame is won by the better first ball (a tie plays the second); a match
    /// tied after its frames goes to the arena's super frame.</summary>
    public class MatchPlayTests : GameTest
    {
        // Toronto Match Play (3 frames, one super frame, fee 100) against the bot: the player wins frame 1 (9 to 3), loses
        // frame 2 (2 to 5), ties frame 3 (4 + 2 each), and wins the super frame 8 to 2.
        [Fact]
        public void ThePlayerWinsTorontoMatchPlayFrameByFrameAndInTheSuperFrame()
        {
            StartGame();
            StartArenaAgainstTheBot(6);
            foreach (var (first, mine, bots) in new[] { (1, 9, 3), (1, 2, 5), (1, 4, 4), (5, 2, 2) })
            {
                Throw(true, first, mine);
                Throw(false, first, bots);
            }
            var screen = ScreenLines();
            Assert.Contains("Board 1 Total: 1", screen);      // a frame each, one tied
            Assert.Contains("Board 2 Total: 1", screen);
            Assert.Contains("Board 1 Frame 3 Turn 2: 2", screen);

            Throw(true, 1, 8);
            Assert.Contains("Super Frame Board 1 Shot: 8", ScreenLines());
            Throw(false, 1, 2);
            Engine.Run(10);
            screen = ScreenLines();
            Assert.Contains("resultText: YOU WON", screen);
            Assert.Contains("myScoreText: 2", screen);
            Assert.Contains("opponentScoreText: 1", screen);
            Assert.Contains("credsEarnedText: +100", screen);
            Assert.Equal("2600", ServerStat(host, "softCurrency"));
            Assert.Equal(0, exceptions);
        }

        // A saved profile with no recent Toronto Match Play games yet (an empty list): the game fills the list with the
        // arena's default scores at its start, and the match against the bot starts and plays.
        [Fact]
        public void TorontoMatchPlayStartsForAProfileWithNoRecentMatchPlayGames()
        {
            SavedProfile(p => { p.UserStats.FTUE = 0; p.MyStash.recentGamesScore.Game_1_Arena_Modern = new Com.Quavovel.Bowling.Api.ModernGames[0]; });
            StartGame();
            StartArenaAgainstTheBot(6);
            Throw(true, 1, 9);
            Throw(false, 1, 3);
            Assert.Contains("Board 1 Total: 1", ScreenLines());     // the player won frame 1, 9 to 3
            Assert.Equal(0, exceptions);
        }
    }
}
