using System;
using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;
using Player;
using SocketIO;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>Play with Facebook friends: the signed-in player's friend is online (his game's monitor socket is connected
    /// to the server) and the player challenges him from the friends screen.</summary>
    public class FriendTests : GameTest
    {
        [Fact]
        public void ASignedInPlayerChallengesAnOnlineFriendAndTheirMatchStarts()
        {
            Environment.SetEnvironmentVariable("BOWLING_FB_USER_ID", "4242");       // the sign-in stand-in's test profile
            Environment.SetEnvironmentVariable("BOWLING_FB_NAME", "Ada Lovelace");
            Environment.SetEnvironmentVariable("BOWLING_FB_FRIENDS", "5151=Grace Hopper");
            try
            {
                StartGame();
                // The friend's game: online on the monitor socket; it accepts the challenge that reaches it.
                var friend = new GameObject("Friend's Monitor Socket").AddComponent<SocketIOComponent>();
                UnityEngine.Object.DontDestroyOnLoad(friend.gameObject);
                friend.ConnectWithUrl("ws://online-monitor.example/socket.io/", "device", "monitor");
                friend.Emit("I_AM_ONLINE", new JSONObject("{\"fbID\":\"5151\"}"));
                friend.On("PWF_Challenge", e => friend.Emit("Friend_Challenge_Accepted", e.data));

                Engine.Run(5);
                Host.Tap("HomeScreen.OnBonusCollectionButton");                    // 2,500 coins
                Host.Tap("HomeScreen.ShowFacebookFirstTimeLoginPopUp");
                Host.Tap("FacebookPromoPopUp.OnFacebookLoginButton");
                Engine.Run(5);
                Host.Tap("HomeScreen.PlayWithFriend");                              // the friends screen
                Engine.Run(31);                                                     // the online list is asked again
                Assert.Contains("Name: Grace", ScreenLines());
                Assert.NotNull(UnityEngine.Object.FindObjectOfType<PWFOnlinePlayerPanelElement>());

                Host.Tap("PWFOnlinePlayerPanelElement.ChallegeOnlineFriend");      // the arena to play him in
                Engine.Run(1);
                Host.Press("Arena 00");                                             // the challenge goes; he accepts
                Engine.Run(2);
                Assert.Contains("Message: Grace accepted your challenge!", ScreenLines());
                Host.Tap("FBToastCanvas.AcceptCurrentConfirmation");                // to the friend's player server
                Engine.Run(2);
                string me = DashboardManager.Instance.dashboardInfo.userID;
                string circle = "{\"DN\":\"" + Environment.GetEnvironmentVariable("BOWLING_SERVER_URL") + "\",\"CID\":\"CCH1\",\"M_ID\":\"MCH1\",\"Human\":[{\"UserID\":\"" + me +
                    "\"},{\"UserID\":\"R2\",\"UN\":\"Grace\",\"PL\":1,\"GenderID\":1,\"BallName\":\"Rookie\",\"BallType\":\"Basic\"}],\"Bots\":[]}";
                host.Command("socket CircleClosed " + circle);                      // both joined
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
            finally
            {
                foreach (var name in new[] { "BOWLING_FB_USER_ID", "BOWLING_FB_NAME", "BOWLING_FB_FRIENDS" }) Environment.SetEnvironmentVariable(name, null);
            }
        }
    }
}
