using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>A returning player: the program started again on the data its last run saved.</summary>
    public class ReturningPlayerTests : GameTest
    {
        [Fact]
        public void AReturningPlayerFindsHisCoinsBallAndPracticeHighScore()
        {
            StartGame();
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches = 3;   // the starter pack is offered
            Engine.Run(5);
            ShopJobsTests.BuyStriker();   // 2,500 - 2,000 coins; the ball bought is the ball in use
            Host.Tap("ShopScreen.OnPacksClick");   // the starter pack's count-down starts
            Assert.True(Stash.isPackTimerOn);
            PlayAPracticeGame();
            string userID = DashboardManager.Instance.dashboardInfo.userID;

            RestartGame();   // the server stand-in starts empty: it meets the player again by his saved userID
            Engine.Run(5);
            Assert.Equal(userID, DashboardManager.Instance.dashboardInfo.userID);
            Assert.Contains("coinsText: 500", ScreenLines());
            Host.Tap("HomeScreen.PracticeModeButton");
            Engine.Run(1);
            Assert.Contains("highScore: 21", ScreenLines());
            Assert.Equal("Striker", MyStats.instance.currentUsingBallName);
            Assert.Equal(0, exceptions);
        }
    }
}
