using System;
using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The reward jobs (seven-day bonus, starter pack), from the start, for a returning player.</summary>
    public class RewardTests : GameTest
    {
        // The day's reward offered by the seven-day pop-up: its claim button pays it; the game saves the server's day.
        static void ClaimTheDaysReward(int day, string amount)
        {
            var manager = SevenDayRetentionManager._Instance;
            Assert.True(manager != null && manager.isActiveAndEnabled);
            Assert.Equal(amount, manager.myZone.sevenDayObjects[day - 1].GetComponent<SevenDayPrefab>().Amount.text);
            Host.Press("ClaimButton");   // the pop-up's claim button
            Engine.Run(5);   // the coins fly to the bar; the game syncs
            Assert.True(manager == null);   // the pop-up is gone
        }

        // A player who has played, in his first session: no reward yet. After he left the app once: day 1's reward (500
        // coins); the same day, after a restart, no second claim; the next day (the server's clock a day on) day 2's (750).
        [Fact]
        public void AReturningPlayerClaimsTheSevenDayRewardOncePerDay()
        {
            SavedProfile(p => { p.UserStats.FTUE = 0; p.UserGameData.TotalMatches = 1; });
            StartGame();
            Assert.True(SevenDayRetentionManager._Instance == null);
            host.Command("pause on");   // the session ends

            RestartGame();
            ClaimTheDaysReward(1, "500");
            Assert.Equal("500", ServerStat(host, "softCurrency"));
            var day1 = DateTime.Parse(Stats.lastDailyLockerClaim.Substring(0, 10));   // the server's day, as the game saved it

            RestartGame();
            Assert.True(SevenDayRetentionManager._Instance == null);   // refused: claimed today

            Environment.SetEnvironmentVariable("BOWLING_SERVER_DAYS_AHEAD", "1");
            try { RestartGame(); } finally { Environment.SetEnvironmentVariable("BOWLING_SERVER_DAYS_AHEAD", null); }
            ClaimTheDaysReward(2, "750");
            Assert.Equal("1,250", DashboardProfile.Instance.coinsText.text);
            Assert.Matches("^" + day1.AddDays(1).ToString("yyyy-MM-dd") + ".*_1$", Stats.lastDailyLockerClaim);   // day 2 (index 1), the server's next day
            Assert.Equal(0, exceptions);
        }

        [Fact]
        public void AQualifyingPlayerBuysTheStarterPack()
        {
            SavedProfile(p => { p.UserStats.FTUE = 0; p.UserGameData.TotalMatches = 3; p.UserStats.SoftCurrency = 100; p.UserStats.HardCurrency = 2; });
            StartGame();
            Host.Tap("UIController.FullShopScreen");   // the shop opens on its ball tab; its store readies itself (2 s)
            Engine.Run(3);
            Host.Tap("ShopScreen.OnPacksClick");
            var pack = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack.GetComponent<StarterPackManager>();
            Assert.True(pack.isActiveAndEnabled);
            Assert.Equal("5000", pack.coin_Text.text);

            UnityEngine.Purchasing.StandardPurchasingModule.ApproveNextPurchase();
            Host.Press("buy_Button");   // paid: the server checks the order, the game grants the pack and syncs
            Engine.Run(10);   // the bar counts up
            Assert.Equal("5,100", DashboardProfile.Instance.coinsText.text);
            Assert.Equal("52", DashboardProfile.Instance.dimondsText.text);
            var profile = host.Server.User(DashboardManager.Instance.dashboardInfo.userID)["profile"];
            Assert.Equal("5100", (string)profile["UserStats"]["softCurrency"]);
            Assert.Equal("52", (string)profile["UserStats"]["hardCurrency"]);
            Assert.Contains(profile["MyStash"]["myBalls"], b => (string)b["ballName"] == "Comet");
            Assert.Contains(profile["PromotionsInfo"], p => (string)p["PromotionID"] == "StarterPack" && (string)p["HasClaimed"] == "1");
            Assert.Equal(0, exceptions);
        }
    }
}
