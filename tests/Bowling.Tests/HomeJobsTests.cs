using System;
using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Bowling.Tests
{
    /// <summary>The home screen's jobs, from the start scene, as the player does them.</summary>
    public class HomeJobsTests : GameTest
    {
        readonly ITestOutputHelper output;
        readonly System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();

        public HomeJobsTests(ITestOutputHelper output)
        {
            this.output = output;
            Debug.Logged += (text, type) => log.Add(type + ": " + text);
        }

        public override void Dispose()
        {
            foreach (var l in log) output.WriteLine(l);
            base.Dispose();
        }

        static string UserID { get { return DashboardManager.Instance.dashboardInfo.userID; } }

        [Fact]
        public void CollectingTheFullCredBonusAddsTheLevelsBonus()
        {
            using (var host = Host.Start())
            {
                var stats = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats;
                int before = stats.SoftCurrency;
                int bonus = ClassReferencesData.instance.gameResultProgression.progressionData.level[LevelManager.FindPlayerLevel(stats.XP)].dailyCredBonus;
                output.WriteLine("before " + before + " bonus " + bonus);
                Debug.Log("=== TAP");
                Host.Tap("CredBonusManager.OnCredBoostClick");
                Host.Tap("CredBonusManager.OnOKOrClaimClick");
                Engine.Run(6);
                output.WriteLine(Host.Screen());
                Assert.Equal((before + bonus).ToString(), DashboardProfile.Instance.coinsText.text);
                Assert.Equal((before + bonus).ToString(), (string)host.Server.User(UserID)["profile"]["UserStats"]["softCurrency"]);
            }
        }
    }
}
