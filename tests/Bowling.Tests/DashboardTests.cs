using System;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using GameServer;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The game's server client and the coin bar, against the game server stand-in.</summary>
    public class DashboardTests : GameTest
    {
        readonly BowlingServer server = new BowlingServer();

        public DashboardTests()
        {
            Environment.SetEnvironmentVariable("BOWLING_SERVER_URL", server.Start());
        }

        public override void Dispose()
        {
            server.Stop();
            Environment.SetEnvironmentVariable("BOWLING_SERVER_URL", null);
            base.Dispose();
        }

        static DashboardManager StartManager()
        {
            var manager = new GameObject("Dashboard Manager").AddComponent<DashboardManager>();
            Engine.Run(0.1f);
            return manager;
        }

        [Fact]
        public void FirstStartRegistersThePlayerAndKeepsTheServersUserIdAndAc()
        {
            var info = StartManager().dashboardInfo;

            string userID = Assert.Single(server.UserIDs);
            Assert.Equal(userID, info.userID);
            Assert.Equal((string)server.User(userID)["AC"], info.AC);

            Engine.Reset();   // the game starts again, on what it saved
            Assert.Equal(userID, StartManager().dashboardInfo.userID);
            Assert.Single(server.UserIDs);
        }

        [Fact]
        public void CoinsAddedAndSpentChangeTheStashTheBarAndTheNextSync()
        {
            var manager = StartManager();
            new GameObject("Class References Data").AddComponent<ClassReferencesData>().enabled = false;   // only the data
            var bar = new GameObject("Dashboard Profile").AddComponent<DashboardProfile>();

            bar.AddCoins(500, 3f);
            Engine.Run(8f);   // the bar counts up
            Assert.Equal("500", bar.coinsText.text);
            bar.SubtractCoins(200, 3f);
            Assert.Equal("300", bar.coinsText.text);
            Assert.Equal(300, manager.dashboardInfo.UserProfileData.UserStats.SoftCurrency);

            manager.SyncWithServer();   // as the game does when it is paused
            Engine.Run(0.5f);
            Assert.Equal("300", (string)server.User(manager.dashboardInfo.userID)["profile"]["UserStats"]["softCurrency"]);
        }
    }
}
