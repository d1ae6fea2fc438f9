using System;
using System.Globalization;
using System.Linq;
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

        // A returning player's bag: the two balls every player has, then these, with the charges left.
        static void Bag(ProfileData p, int charge, params string[] balls)
        {
            foreach (var ball in new[] { "Rookie", "Classic" }) p.MyStash.myBalls.Add(new MyBall { ballType = "Basic", ballName = ball, chargeRemaining = 100, autoRecharge = "N" });
            foreach (var ball in balls) p.MyStash.myBalls.Add(new MyBall { ballType = "Basic", ballName = ball, chargeRemaining = charge, autoRecharge = "N" });
        }

        // The shop's "my bag" tab, and the element of a ball in it.
        static PurchasedBallElementController BagElement(string ball)
        {
            Host.Tap("UIController.FullShopScreen");
            Engine.Run(1);
            Host.Tap("BuyBalls.ActiveMyBall");
            return BuyBalls.instance.myBagContants.GetComponentsInChildren<PurchasedBallElementController>().Single(e => e.ballNameInList == ball);
        }

        [Fact]
        public void ABallOnAutoRechargeWhoseChargesRunOutInAMatchIsRechargedForItsPrice()
        {
            SavedProfile(p =>
            {
                p.UserStats.FTUE = 0;
                p.UserGameData.TotalMatches = 1;
                Bag(p, 1, "Striker");   // its last charge
                p.MyStash.currentUsingballName = "Striker";   // the ball in use
                p.MyStash.currentUsingballType = "Basic";
            });
            StartGame();
            BagElement("Striker");
            Host.Press("Auto Recharge");   // the only ball that has one: Striker's toggle
            Assert.Equal("Y", Stash.myBalls.Single(b => b.ballName == "Striker").autoRecharge);

            StartArenaAgainstTheBot(0);
            int coins = Stats.SoftCurrency;
            Throw(true, 1, 3);   // the match takes its charge: the ball is empty, and recharged for 100 coins
            Assert.Equal(50, Stash.myBalls.Single(b => b.ballName == "Striker").chargeRemaining);
            Assert.Equal(coins - 100, Stats.SoftCurrency);
            Assert.Equal(0, exceptions);
        }

        // The ball in use has no charge left: the arena's card shows the out-of-charge pop-up; its recharge button
        // recharges the ball for its price and goes on to find the rival.
        [Fact]
        public void AnEmptyBallIsRechargedFromTheOutOfChargePopUpBeforeAMatch()
        {
            SavedProfile(p =>
            {
                p.UserStats.FTUE = 0;
                Bag(p, 0, "Striker");
                p.MyStash.currentUsingballName = "Striker";
                p.MyStash.currentUsingballType = "Basic";
            });
            StartGame();
            Engine.Run(5);
            Host.Tap("HomeScreen.OnBonusCollectionButton");
            Host.Tap("HomeScreen.Play1On1Button");
            Engine.Run(1);
            Host.Press("Arena 00");
            Engine.Run(1);
            Assert.True(OutOfCharge.instance != null && OutOfCharge.instance.isActiveAndEnabled);

            Host.Press("buttonRecharge");
            Engine.Run(2);
            Assert.Equal(50, Stash.myBalls.Single(b => b.ballName == "Striker").chargeRemaining);
            Assert.Equal(2400, Stats.SoftCurrency);
            Assert.True(OutOfCharge.instance == null);
            Assert.True(ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival);
            Assert.Equal(0, exceptions);
        }

        [Fact]
        public void TheCleaningMachineTakesOneBallAtATimeAndIsFreeAgainWhenItsTimeIsUpAlsoAfterARestart()
        {
            SavedProfile(p =>
            {
                p.UserStats.FTUE = 0;
                p.UserGameData.TotalMatches = 1;
                p.UserStats.HardCurrency = 100;
                Bag(p, 0, "Striker", "Thunder");   // both empty
            });
            StartGame();
            BagElement("Striker");
            Host.Press("ButtonRecharge", 2);   // Striker's recharge button (Thunder's is first): 30 minutes in the machine
            Engine.Run(1);
            Assert.True(Stash.isCleaningMachineTimerOn);
            Assert.Equal(30, Stash.cleaningTimeInMinutes);
            string started = Stats.CleaningLastDoneTime;
            BagElement("Thunder");
            Host.Press("ButtonRecharge");   // Thunder's: the machine is busy, nothing happens
            Engine.Run(1);
            Assert.Equal("Striker", Stash.currentCleaningBallId);
            Assert.Equal(started, Stats.CleaningLastDoneTime);

            Environment.SetEnvironmentVariable("BOWLING_SERVER_DAYS_AHEAD", "1");   // the player is back the next day
            try { RestartGame(); } finally { Environment.SetEnvironmentVariable("BOWLING_SERVER_DAYS_AHEAD", null); }
            BagElement("Striker");   // the first bag open: the machine is free, the cleaned ball has its charge back
            Assert.False(Stash.isCleaningMachineTimerOn);
            Assert.Equal(50, Stash.myBalls.Single(b => b.ballName == "Striker").chargeRemaining);
            Assert.Equal(0, Stash.myBalls.Single(b => b.ballName == "Thunder").chargeRemaining);
            Assert.Equal(0, exceptions);
        }

        // A pro ball in the cleaning machine (Striker was cleaned earlier): when its time is up, the bag opens without
        // error and gives Striker no charge of Comet's.
        [Fact]
        public void APlayerCleaningAProBallDoesNotRechargeTheBallCleanedBefore()
        {
            SavedProfile(p =>
            {
                p.UserStats.FTUE = 0;
                p.UserGameData.TotalMatches = 1;
                p.UserStats.HardCurrency = 100;
                Bag(p, 0, "Striker");
                p.MyStash.myBalls.Add(new MyBall { ballType = "Pro", ballName = "Comet", chargeRemaining = 0, autoRecharge = "N" });
                p.MyStash.currentCleaningBallId = "Striker";
            });
            StartGame();
            BagElement("Comet");
            Host.Press("ButtonRecharge");   // Comet's (Striker's is second): 60 minutes in the machine
            Engine.Run(1);
            Assert.Equal(60, Stash.cleaningTimeInMinutes);

            Environment.SetEnvironmentVariable("BOWLING_SERVER_DAYS_AHEAD", "1");
            try { RestartGame(); } finally { Environment.SetEnvironmentVariable("BOWLING_SERVER_DAYS_AHEAD", null); }
            BagElement("Comet");
            Assert.False(Stash.isCleaningMachineTimerOn);
            Assert.Equal(0, Stash.myBalls.Single(b => b.ballName == "Striker").chargeRemaining);
            Assert.Equal(0, exceptions);
        }

        [Fact]
        public void ACanadianPlayerAtLevelThreeIsOfferedTheCountryPackAndBuysIt()
        {
            DeviceRegion("en-CA");
            SavedProfile(p => { p.UserStats.FTUE = 0; p.UserGameData.TotalMatches = 6; p.UserStats.XP = 250; p.MyStash.sessionCounterForPacks = 2; p.UserStats.SoftCurrency = 100; });
            StartGame();
            var pack = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPackPopUp.GetComponent<CountryPopUpManager>();
            Assert.True(pack.isActiveAndEnabled);
            Assert.Equal("1", DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[1].HasSeen);

            UnityEngine.Purchasing.StandardPurchasingModule.ApproveNextPurchase();
            Host.Press("buy_Button");   // paid: the server checks the order, the game grants the pack
            Engine.Run(10);
            Assert.Contains(Stash.myBalls, b => b.ballName == "Maple");
            Assert.Equal("1", DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[1].HasClaimed);
            Assert.Equal(0, exceptions);
        }
    }
}
