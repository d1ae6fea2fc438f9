using System.Globalization;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The bag's charges (auto-recharge, the cleaning machine) and the country pack, from the start.</summary>
    public class BallAndPackTests : GameTest
    {
        // The device's region (MSystemInfo reads the system's: LANG/LC_ALL for the host), for this test only.
        static void DeviceRegion(string culture)
        {
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            CultureInfo.CurrentCulture.ClearCachedData();
        }

        public override void Dispose()
        {
            base.Dispose();
            DeviceRegion(CultureInfo.InvariantCulture.Name);
        }

        [Fact]
        public void ACanadianPlayerAtLevelThreeIsOfferedTheCountryPackAndTheStoreDeclinesIt()
        {
            DeviceRegion("en-CA");
            SavedProfile(p => { p.UserStats.FTUE = 0; p.UserGameData.TotalMatches = 6; p.UserStats.XP = 250; p.MyStash.sessionCounterForPacks = 2; p.UserStats.SoftCurrency = 100; });
            StartGame();
            var pack = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPackPopUp.GetComponent<CountryPopUpManager>();
            Assert.True(pack.isActiveAndEnabled);
            Assert.Equal("1", DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[1].HasSeen);

            pack.OnPromoPopUpPurchasesClick();   // its buy button: the store declines
            Engine.Run(3);
            Assert.Equal("100", DashboardProfile.Instance.coinsText.text);
            Assert.DoesNotContain(Stash.myBalls, b => b.ballName == "Maple");
            Assert.Equal("0", DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[1].HasClaimed);
            Assert.Equal(0, exceptions);
        }
    }
}
