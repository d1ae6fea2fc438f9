using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The player's XP level, from LevelManager on the progression data shipped with the game.</summary>
    public class LevelTests : GameTest
    {
        // ClassReferencesData loads GameResultProgressionData; only its data is wanted here, not its Start.
        static DashboardInfo Player(int xp)
        {
            new GameObject("Class References Data").AddComponent<ClassReferencesData>().enabled = false;
            var info = DashboardManager.Instance.dashboardInfo;
            info.UserProfileData.UserStats.XP = xp;
            return info;
        }

        [Fact]
        public void ReachingALevelsXpGivesThatLevel()
        {
            Player(175);
            Assert.Equal(1, LevelManager.FindPlayerLevel(99));
            Assert.Equal(2, LevelManager.FindPlayerLevel(100));
            Assert.Equal(0.5f, LevelManager.GetXPRatio());   // 75 of the 150 XP from level 2 to 3
        }

        [Fact]
        public void XpPastTheLastLevelStopsThereAndIsCapped()
        {
            var info = Player(20000);
            Assert.Equal(20, LevelManager.FindPlayerLevel(info.UserProfileData.UserStats.XP));
            Assert.Equal(10450, info.UserProfileData.UserStats.XP);
        }
    }
}
