using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The ball shop's and the bag's jobs, from the start scene, as the player does them.</summary>
    public class ShopJobsTests : GameTest
    {
        // The hourly bonus (2,500 coins), the shop's ball tab, and the Striker (2,000 coins) bought from its card's buy
        // button and the pop-up's.
        internal static void BuyStriker()
        {
            Host.Tap("HomeScreen.OnBonusCollectionButton");
            Host.Tap("UIController.FullShopScreen");
            Engine.Run(1);
            Host.Tap("ShopScreen.OnBallClick");
            Host.Press("buyButtonGO");   // the first card's: the Striker
            Host.Press("Purchase Button");
            Engine.Run(5);   // the game syncs
        }

        [Fact]
        public void BuyingABallWithCoinsPutsItInTheBag()
        {
            StartGame();
            BuyStriker();
            Assert.Equal(500, Stats.SoftCurrency);
            Assert.Equal("500", DashboardProfile.Instance.coinsText.text);
            Assert.Contains(Stash.myBalls, b => b.ballName == "Striker" && b.ballType == "Basic");
            Assert.Contains(BuyBalls.instance.myBagContants.GetComponentsInChildren<PurchasedBallElementController>(), e => e.ballNameInList == "Striker");
            var profile = host.Server.User(DashboardManager.Instance.dashboardInfo.userID)["profile"];
            Assert.Equal("500", (string)profile["UserStats"]["softCurrency"]);
            Assert.Contains(profile["MyStash"]["myBalls"], b => (string)b["ballName"] == "Striker");
            Assert.Equal(0, exceptions);
        }

        [Fact]
        public void ChoosingABallFromTheBagMakesItTheBallInUse()
        {
            StartGame();
            BuyStriker();
            Host.Tap("BuyBalls.ActiveMyBall");   // the shop's "my bag" tab: the bought Striker in use, the Rookie, the Classic
            Host.Press("useButton", 2);          // the Classic's "use" button (the ball in use has none)

            var bag = BuyBalls.instance.myBagContants.GetComponentsInChildren<PurchasedBallElementController>();
            Assert.Equal("Classic", MyStats.instance.currentUsingBallName);
            Assert.Equal(new[] { "Classic" }, bag.Where(e => e.inUse).Select(e => e.ballNameInList));
            Assert.Equal("Classic", JsonUtility.FromJson<DashboardInfo>(PlayerPrefs.GetString("Dashboard_Info")).UserProfileData.MyStash.currentUsingballName);
            Assert.Equal(0, exceptions);
        }
    }
}
