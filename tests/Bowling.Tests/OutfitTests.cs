using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gear;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The gear (outfits) screen's job, from the start scene, as the player does it.</summary>
    public class OutfitTests : GameTest
    {
        // The hourly bonus (2,500 coins), the gear screen's tops, the second top (2,000 coins) tried on from its icon and
        // bought from its buy button and the pop-up's, then the screen closed. The game posts the purchase (PURCHASE, which
        // the server stand-in doesn't keep) and syncs the stash at its next sync: when the player leaves the app.
        [Fact]
        public void BuyingATopWithCoinsPutsItOnTheAvatar()
        {
            StartGame();
            Host.Tap("HomeScreen.OnBonusCollectionButton");
            Host.Tap("HomeScreen.OnAvaterCusmotizeButton");
            Host.Tap("GearManager.OnClickJersey");
            var top = Object.FindObjectsOfType<IconZone>().Single(i => i.textureid + i.iconId == "mt_2");
            top.click.onClick.Invoke();
            top.OnBuyButtun();
            Engine.Frame();
            Host.Tap("PurchaseGearitemPopUP.OnBuyButton");
            Host.Tap("GearManager.onGearClose");
            host.Command("pause on");
            Engine.Run(2);

            Assert.Equal(500, DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency);
            Assert.Contains("mt_2", Stash.itemPurchased);
            Assert.Equal(2, Stash.selectedMaleTopID);
            Assert.Equal("mt_", Stash.selectedMaleTopConstant);
            Assert.Null(Object.FindObjectOfType<GearManager>());
            var profile = host.Server.User(DashboardManager.Instance.dashboardInfo.userID)["profile"];
            Assert.Equal("500", (string)profile["UserStats"]["softCurrency"]);
            Assert.Contains(profile["MyStash"]["itemPurchased"], i => (string)i == "mt_2");
            Assert.Equal(2, (int)profile["MyStash"]["selectedMaleTopID"]);
            Assert.Equal(0, exceptions);
        }
    }
}
