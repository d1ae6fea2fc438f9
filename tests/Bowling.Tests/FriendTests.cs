using System;
using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>Play with Facebook friends: Ada signs in; her friend Grace plays the game (her game, the host's
    /// `friend 5151 …`, comes online, challenges, answers and sends gifts); Alan doesn't play it yet.</summary>
    public class FriendTests : GameTest
    {
        public FriendTests()
        {
            Environment.SetEnvironmentVariable("BOWLING_FB_USER_ID", "4242");       // the sign-in stand-in's test profile
            Environment.SetEnvironmentVariable("BOWLING_FB_NAME", "Ada Lovelace");
            Environment.SetEnvironmentVariable("BOWLING_FB_FRIENDS", "5151=Grace Hopper");
            Environment.SetEnvironmentVariable("BOWLING_FB_INVITABLE", "6161=Alan Turing");
        }

        public override void Dispose()
        {
            base.Dispose();
            foreach (var name in new[] { "BOWLING_FB_USER_ID", "BOWLING_FB_NAME", "BOWLING_FB_FRIENDS", "BOWLING_FB_INVITABLE" }) Environment.SetEnvironmentVariable(name, null);
        }

        // The hourly bonus (2,500 coins), the Facebook sign-in, and the friends screen.
        void SignInAndOpenTheFriendsScreen()
        {
            Engine.Run(5);
            Host.Tap("HomeScreen.OnBonusCollectionButton");
            Host.Tap("HomeScreen.ShowFacebookFirstTimeLoginPopUp");
            Host.Tap("FacebookPromoPopUp.OnFacebookLoginButton");
            Engine.Run(5);
            Host.Tap("HomeScreen.PlayWithFriend");
            Engine.Run(31);                                                         // the online list is asked again
        }

        [Fact]
        public void ASignedInPlayerSeesAFriendComeOnlineChallengesHimAndTheirMatchStarts()
        {
            StartGame();
            SignInAndOpenTheFriendsScreen();
            Assert.Contains("Name: Grace", ScreenLines());
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<PWFOfflinePlayerPanelElement>());
            Assert.Null(UnityEngine.Object.FindObjectOfType<PWFOnlinePlayerPanelElement>());

            host.Command("friend 5151 online");
            Engine.Run(31);
            Assert.Null(UnityEngine.Object.FindObjectOfType<PWFOfflinePlayerPanelElement>());
            Assert.Contains("numberOfFriendsOnline: 1 Online", ScreenLines());

            Host.Tap("PWFOnlinePlayerPanelElement.ChallegeOnlineFriend");          // the arena to play him in
            Engine.Run(1);
            Host.Press("Arena 00");                                                 // the challenge goes
            Engine.Run(1);
            host.Command("friend 5151 accept");
            Engine.Run(2);
            Assert.Contains("Message: Grace accepted your challenge!", ScreenLines());
            Host.Press("Accept");                                                   // the toast's play button: to the friend's player server
            Engine.Run(2);
            string me = DashboardManager.Instance.dashboardInfo.userID;
            string circle = "{\"DN\":\"" + Environment.GetEnvironmentVariable("BOWLING_SERVER_URL") + "\",\"CID\":\"CCH1\",\"M_ID\":\"MCH1\",\"Human\":[{\"UserID\":\"" + me +
                "\"},{\"UserID\":\"R2\",\"UN\":\"Grace\",\"PL\":1,\"GenderID\":1,\"BallName\":\"Rookie\",\"BallType\":\"Basic\"}],\"Bots\":[]}";
            host.Command("socket CircleClosed " + circle);                          // both joined
            Engine.Run(5);

            var emits = host.Server.SocketReceived;
            var challenge = emits.First(e => e.name == "Friend_Challenge").data.GetField("preference");
            Assert.Equal("4242", challenge.GetField("P1").str);
            Assert.Equal("5151", challenge.GetField("P2").str);
            Assert.Equal("CCH1", emits.Last(e => e.name == "Join").data.GetField("CID").str);
            Assert.True(FBManager.instance.playWithFriendHubServer);
            Assert.Equal(GameModel.GameState.GameRunning, GameManager.CreateFactory().GetGameState());     // the match against him has started
            Assert.Equal("MCH1_1", ServerDatabase.instance.gameStatsAtStart.matchID);                      // the challenge's match
            Assert.Equal(0, exceptions);
        }

        [Fact]
        public void AcceptingAFriendsChallengeTakesThePlayerToItsCircle()
        {
            StartGame();
            SignInAndOpenTheFriendsScreen();
            host.Command("friend 5151 online");
            host.Command("friend 5151 challenge 4242 1");
            Engine.Run(2);
            Assert.Contains("Message: Grace wants to play!", ScreenLines());

            Host.Press("Accept");                                                   // the request toast's accept button
            Engine.Run(2);
            Assert.False(PWFMainPanel.instance.gameObject.activeSelf);                // the friends screen made way
            Assert.Equal("CCH1", host.Server.SocketReceived.Last(e => e.name == "Join").data.GetField("CID").str);
            Assert.True(FBManager.instance.playWithFriendHubServer);
            Assert.Equal(0, exceptions);
        }

        [Fact]
        public void GiftsGoToAndComeFromFriends()
        {
            StartGame();
            Engine.Run(5);
            host.Command("friend 5151 gift 4242");                                    // waiting for Ada at her sign-in
            SignInAndOpenTheFriendsScreen();

            Host.Tap("PWFMainPanel.OnSendReqButtonClick");
            Host.Tap("PWFSendReqPanel.OnSendButton");                                   // a gift to each friend
            Engine.Run(2);
            Host.Tap("PWFMainPanel.OnInboxButtonClick");
            Assert.Contains("giftAmount: 50", ScreenLines());
            Host.Tap("PWFInboxPanel.CollectAndSendGift");
            Engine.Run(2);
            Assert.Equal("2,550", DashboardProfile.Instance.coinsText.text);
            var gift = host.Server.Gifts.Single();                                      // Grace's is collected, Ada's waits for her
            Assert.Equal("4242", (string)gift["senderID"]);
            Assert.Equal("5151", (string)gift["receiverID"]);
            Assert.Equal(0, exceptions);
        }
    }
}
