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
            var userID = DashboardManager.Instance.dashboardInfo.userID;   // registered: the server's userID, saved
            Assert.False(string.IsNullOrEmpty(userID));
            Assert.Equal(userID, UnityEngine.JsonUtility.FromJson<DashboardInfo>(UnityEngine.PlayerPrefs.GetString("Dashboard_Info")).userID);
            Assert.True(ClassReferencesUIModel.instance.homeScreenScript.isActiveAndEnabled);
            Assert.Equal("1", DashboardProfile.Instance.levelText.text);
            Assert.Contains("coinsText: 0", ScreenLines());   // the saved profile's coins: none
            Assert.Equal(0, exceptions);
        }
    }
}
