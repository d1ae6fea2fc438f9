using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The leaderboard screen's boards with another player the server holds, a row's player, and last week's
    /// reward that the server decided for the player.</summary>
    public class LeaderboardTests : GameTest
    {
        [Fact]
        public void EachBoardShowsTheServersRanksAndARowShowsItsPlayer()
        {
            StartGame();
            // Grace's game, on another device: registered (100002), her stats and her place on the boards (900 won this week).
            host.Command("post dashboard {\"Action\":\"REGISTER\",\"emailID\":\"device-2\",\"nickName\":\"Grace\"}");
            host.Command("post dashboard {\"Action\":\"SYNC_DATA\",\"userID\":\"100002\",\"SyncType\":\"UserStats\",\"data\":\"{\\\"nickName\\\":\\\"Grace\\\",\\\"softCurrency\\\":\\\"7300\\\"}\"}");
            host.Command("post leaderboard {\"Action\":\"SYNC_DATA\",\"userID\":\"100002\",\"emailID\":\"device-2\",\"nickName\":\"Grace\",\"tournamentCurrency\":900,\"xp\":\"4\",\"countryCode\":\"US\"}");
            Host.Tap("HomeScreen.OnLeaderBoardButton");
            Engine.Run(3);
            var board = ClassReferencesUIModel.instance.leaderBoardUI;
            Host.Press("World");   // the tab: a row for each player the server ranks, and the player's own rank
            var rows = board.scorllContent.GetComponentsInChildren<LeaderboardDetails>().Select(r => r.playerRank.text + " " + r.playerName.text);
            Assert.Equal(new[] { "1 Grace", "2 " }, rows);
            Assert.Equal("2", board.userPrefabProfile.playerRank.text);

            Host.Press("LeaderboardElements(Clone)");   // her row, the first
            Engine.Run(2);
            var details = Object.FindObjectOfType<ProfileDetails>();
            Assert.Equal(("Grace", "7,300"), (details.playerName.text, details.conis.text));
            Assert.Equal(0, exceptions);
        }

        // The server decided last week's reward (2nd of 2 in the league: 5,000 coins); the game asks for it when the
        // player (past the tutorial) comes back to the home screen, pays it and has the server drop it.
        [Fact]
        public void ALeagueRewardIsCollectedWhenThePlayerComesBack()
        {
            StartGame();
            host.Command("reward {\"rewardType\":\"league\",\"rank\":2,\"totalPlayers\":2}");
            host.Command("pause on");
            host.Command("pause off");
            Engine.Run(10);   // the bar counts up
            Assert.Equal("5,000", DashboardProfile.Instance.coinsText.text);
            Assert.Empty(host.Server.User(DashboardManager.Instance.dashboardInfo.userID)["rewards"]);
            Assert.Equal(0, exceptions);
        }
    }
}
