using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>What the result screen brings after a match: the level-up, the ball the new level unlocks, the starter offer.</summary>
    public class ResultTests : GameTest
    {
        // 240 XP (level 2) and the first arena's 21 points: level 3 (250 XP), which unlocks the pro ball Maple.
        [Fact]
        public void AMatchThatReachesLevelThreeShowsTheLevelUpThenUnlocksMaple()
        {
            StartGame();
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP = 240;
            PlayTheFirstArenaAgainstTheBot();
            var screen = ScreenLines();
            Assert.Contains("resultText: YOU WON", screen);
            Assert.Contains("levelnumber: 3", screen);
            Assert.Contains("dimondtext: 3", screen);

            int diamonds = Stats.HardCurrency;
            Host.Tap("LevelpopUpManager.onClaimClick");              // the claim button: the level's diamonds
            Engine.Run(5);
            Assert.Equal(diamonds + 3, Stats.HardCurrency);
            screen = ScreenLines();
            Assert.DoesNotContain("levelnumber: 3", screen);            // the level-up pop-up is gone
            Assert.Contains("ballName: MAPLE", screen);
            Assert.Contains("levelRequired: 3", screen);
            Host.Tap("BallUnlockResult.OnContinueButton");
            Assert.Equal(1, Stash.notificationCountOfProBalls);
            Assert.Equal(0, exceptions);
        }

        // A new player's first matches bring the starter offer: its buy button pays, the pack is granted, the offer closes.
        [Fact]
        public void TheStarterOfferAfterAMatchIsBoughtAndCloses()
        {
            StartGame();
            PlayTheFirstArenaAgainstTheBot();
            Assert.Contains("coin_Text: 5000", ScreenLines());     // the offer: 5,000 coins, 50 diamonds, Comet
            int coins = Stats.SoftCurrency;
            UnityEngine.Purchasing.StandardPurchasingModule.ApproveNextPurchase();
            Host.Press("buy_Button");
            Engine.Run(10);
            Assert.Equal(coins + 5000, Stats.SoftCurrency);
            Assert.Contains(Stash.myBalls, b => b.ballName == "Comet");
            Assert.DoesNotContain("coin_Text: 5000", ScreenLines());
            Assert.Equal(0, exceptions);
        }

        // The starter offer's ball is the pro ball Comet: the offer shows its picture.
        [Fact]
        public void TheStarterOfferAfterAMatchShowsItsProBall()
        {
            StartGame();
            PlayTheFirstArenaAgainstTheBot();
            var offer = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPackPopUp.GetComponent<StarterPopUpManager>();
            Assert.Same(ClassReferencesData.instance.ballDataReferences.ballDatabase[1].ballInfoList[0].ballSprite, offer.ballImage.sprite);
            Assert.Equal(0, exceptions);
        }
    }
}
