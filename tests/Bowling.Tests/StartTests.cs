using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The game started as the player starts it: the host's scene table, from the splash to the home screen.</summary>
    public class StartTests : GameTest
    {
        [Fact]
        public void TheStartSceneReachesTheHomeScreenWithThePlayersStash()
        {
            StartGame();
            var userID = Assert.Single(host.Server.UserIDs);
            Assert.Equal(userID, DashboardManager.Instance.dashboardInfo.userID);
            Assert.True(ClassReferencesUIModel.instance.homeScreenScript.isActiveAndEnabled);
            var bar = DashboardProfile.Instance;
            Assert.Equal(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency.ToString(), bar.coinsText.text);
            Assert.Equal("1", bar.levelText.text);
            Assert.Contains("coinsText: " + bar.coinsText.text, ScreenLines());
            Assert.Equal(0, exceptions);
        }
    }
}
