using System;
using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Shop;
using Player;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The home screen's jobs, from the start scene, as the player does them.</summary>
    public class HomeJobsTests : GameTest
    {
        [Fact]
        public void CollectingTheFullCredBonusAddsTheLevelsBonus()
        {
            StartGame();
            int before = Stats.SoftCurrency;
            int bonus = ClassReferencesData.instance.gameResultProgression.progressionData.level[LevelManager.FindPlayerLevel(Stats.XP)].dailyCredBonus;

            Host.Press("freeCoinButtonOnHomeScreen");   // the home screen's free-coins button: the bonus pop-up
            Assert.Equal(bonus.ToString(), CredBonusManager.Instance.winAmountText.text);
            Host.Press("collectCoinButton");   // the pop-up's collect button
            Engine.Run(5);   // the bar counts up; the game syncs

            Assert.Equal((before + bonus).ToString(), DashboardProfile.Instance.coinsText.text);
            Assert.Equal((before + bonus).ToString(), ServerStat(host, "softCurrency"));
            Assert.Equal("COLLECT IN", CredBonusManager.Instance.collectInText.text);
            Assert.Equal(0, exceptions);
        }

        // A player with 300,000 coins collects the bonus: once the bar has counted up it shows the exact total.
        [Fact]
        public void TheCoinBarCountsUpToTheExactTotal()
        {
            SavedProfile(p => { p.UserStats.FTUE = 0; p.UserStats.SoftCurrency = 300000; });
            StartGame();
            Host.Press("freeCoinButtonOnHomeScreen");
            Host.Press("collectCoinButton");
            Engine.Run(20);   // the bar counts up
            Assert.Equal(string.Format("{0:#,###0}", Stats.SoftCurrency), DashboardProfile.Instance.coinsText.text);
            Assert.Equal(0, exceptions);
        }

        [Fact]
        public void SigningInWithFacebookRegistersTheAccountAndShowsItsName()
        {
            Environment.SetEnvironmentVariable("BOWLING_FB_USER_ID", "4242");   // the sign-in stand-in's test profile
            Environment.SetEnvironmentVariable("BOWLING_FB_NAME", "Ada Lovelace");
            Environment.SetEnvironmentVariable("BOWLING_FB_FRIENDS", "77=Grace Hopper");
            try
            {
                StartGame();
                int diamonds = Stats.HardCurrency + ClassReferencesData.instance.quavovelData.firstLoginReward.diamond;
                Host.Tap("HomeScreen.ShowFacebookFirstTimeLoginPopUp");
                Host.Tap("FacebookPromoPopUp.OnFacebookLoginButton");
                Engine.Run(5);
                Assert.Equal("Ada Lovelace", DashboardProfile.Instance.playerName.text);
                Assert.Equal("4242", (string)host.Server.User(DashboardManager.Instance.dashboardInfo.userID)["emailID"]);
                Host.Tap("HomeScreen.OnPlayerProfileButton");   // the profile pop-up pays the first sign-in's reward, once
                Host.Tap("ProfileDetails.OnClosePopUpButton");
                Host.Tap("HomeScreen.OnPlayerProfileButton");
                Assert.Equal(diamonds.ToString(), DashboardProfile.Instance.dimondsText.text);
                Host.Tap("ProfileDetails.OnClosePopUpButton");
                Host.Tap("HomeScreen.OnLeaderBoardButton");
                Engine.Run(3);
                foreach (var tab in new[] { "World", "Friends" })
                {
                    Host.Press(tab);
                    Assert.Equal("Ada Lovelace", ClassReferencesUIModel.instance.leaderBoardUI.userPrefabProfile.playerName.text);   // his own row
                }

                RestartGame();   // the next start: still signed in, his friends loaded, the reward not paid again
                Engine.Run(5);
                Assert.Equal("77", FBManager.instance.friendList_UsingApp.Single().userId);
                Assert.Contains(host.Server.SocketReceived, e => e.name == "I_AM_ONLINE" && e.data.ToString().Contains("\"fbID\":\"4242\""));
                Assert.Contains("numberOfFriendsOnline: 0 Online", ScreenLines());   // the friend monitor socket answered
                Host.Tap("HomeScreen.OnPlayerProfileButton");
                Assert.Equal(diamonds.ToString(), DashboardProfile.Instance.dimondsText.text);
                Assert.Equal(0, exceptions);
            }
            finally
            {
                Environment.SetEnvironmentVariable("BOWLING_FB_USER_ID", null);
                Environment.SetEnvironmentVariable("BOWLING_FB_NAME", null);
                Environment.SetEnvironmentVariable("BOWLING_FB_FRIENDS", null);
            }
        }

        [Fact]
        public void ADiamondPackIsGrantedOnlyWhenTheStorePays()
        {
            StartGame();
            Host.Tap("HomeScreen.OnDimondButton");   // the bar's diamond "+": the shop's diamond cards
            var cards = ShopManager._instance.sZone.dcardContainer.GetComponentsInChildren<CardZone>();
            Assert.Equal(new[] { false, true, true, true }, cards.Select(c => c.offerTag2.gameObject.activeSelf));   // the offer tag on the cards that give more (+10% and up)
            var card = cards.First();
            var pack = ClassReferencesData.instance.shopData.shopData.First(c => c.Type == ShopItemType.DIAMONDS)
                .ShopCatData.First(d => d.Product_ID == card.product_ID);
            int before = Stats.HardCurrency;
            string buy = "Diamonds Scroll/Viewport/Content/" + card.transform.parent.name + "/Card/Buy Button";   // the first card's

            Host.Press(buy);   // the store declines
            Engine.Run(3);
            Assert.Equal(before.ToString(), DashboardProfile.Instance.dimondsText.text);
            Assert.Equal(before.ToString(), ServerStat(host, "hardCurrency") ?? "0");

            StandardPurchasingModule.ApproveNextPurchase();
            Host.Press(buy);   // paid: the game has the server check the order (SAVE_ORDER), then grants it
            Engine.Run(3);
            string after = (before + (int)pack.Value).ToString();
            Assert.Equal(after, DashboardProfile.Instance.dimondsText.text);
            Assert.Equal(after, ServerStat(host, "hardCurrency"));
            Assert.Equal(0, exceptions);
        }
    }
}
