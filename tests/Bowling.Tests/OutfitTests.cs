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
        // The Nth item of the open tab chosen by its icon (tried on), bought from the icon's buy button and the pop-up's.
        static void Buy(int nth)
        {
            Host.Press("Icon", nth);
            Host.Press("Buy");
            Host.Tap("PurchaseGearitemPopUP.OnBuyButton");
        }

        // Twice the hourly bonus (5,000 coins); on the gear screen the second top and the second trousers (2,000 coins
        // each), then the screen closed and the app left. After a restart the home avatar wears both.
        [Fact]
        public void ATopAndTrousersBoughtWithCoinsAreWornAfterARestart()
        {
            StartGame();
            Host.Tap("HomeScreen.OnBonusCollectionButton");
            Host.Tap("HomeScreen.OnBonusCollectionButton");
            Host.Tap("HomeScreen.OnAvaterCusmotizeButton");
            Host.Tap("GearManager.OnClickJersey");
            Buy(2);
            Host.Tap("GearManager.OnClickShort");
            Buy(2);
            Host.Tap("GearManager.onGearClose");
            host.Command("pause on");   // the game syncs the stash when the player leaves the app
            Engine.Run(2);
            Assert.Equal("1000", ServerStat(host, "softCurrency"));
            Assert.Equal(new[] { "mt_2", "mb_2" }, host.Server.User(DashboardManager.Instance.dashboardInfo.userID)["profile"]["MyStash"]["itemPurchased"].Select(i => (string)i).Where(i => i.EndsWith("_2")));

            RestartGame();
            var avatar = Object.FindObjectOfType<AvatarTextureController>();
            Assert.Equal(("mt_t2", "mb_t2"), (avatar.jerseyMaterial.sharedMaterial.mainTexture.name, avatar.pantsMaterail.sharedMaterial.mainTexture.name));
            Assert.Equal(0, exceptions);
        }
    }
}
