using System;
using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.GameStateRecorder;
using Newtonsoft.Json.Linq;
using Player;
using SocketIO;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>An online match against a human rival, played from the home screen; the rival's side is what the player
    /// server pushes.</summary>
    public class OnlineMatchTests : GameTest
    {
        // The rival's shot as its game tells it: ten packets, a zone (a pin's states) each, built as the game builds them.
        void RivalShot(int frame, int turn, int knocked)
        {
            for (int zone = 0; zone < 10; zone++)
            {
                var state = new GameStateRecorderController.ShotRecordedState { ballName = "Rookie", shotForce = 1f, zone = zone };
                state.objectState.Add(new GameStateRecorderController.ObjectState { objectId = zone.ToString(), objectStates = new GameStateRecorderModel.ObjectTransform() });
                var shot = new GameStateRecorderController.TurnAttributes { frame = frame, turn = turn, fallenPins = knocked, isRecorded = "Y", shotType = GameModel.ShotType.NoStrike, shotRecordedState = state };
                host.Server.Send("Listen", ServerDataController.instance.CreateShotDataPacket(shot));
            }
        }

        // From the home screen, with the hourly bonus's 2,500 coins, into Toronto (3 frames, fee 100, prize 200) against
        // the human rival R2, this player first.
        string JoinTorontoAgainstARival(bool fromTheStart = true)
        {
            Engine.Run(fromTheStart ? 5 : 3);
            Host.Tap(fromTheStart ? "HomeScreen.OnBonusCollectionButton" : "UIController.ButtonGoHome");   // 2,500 coins; or home from a result
            Host.Tap("HomeScreen.Play1On1Button");
            Engine.Run(1);
            Host.Press("Arena 00");                                // Toronto: 3 frames, fee 100, prize 200
            Engine.Run(2);
            string me = DashboardManager.Instance.dashboardInfo.userID;
            host.Command("post dashboard {\"Action\":\"SYNC_DATA\",\"userID\":\"R2\",\"SyncType\":\"UserStats\",\"data\":\"{\\\"nickName\\\":\\\"Rival\\\"}\"}");   // R2's game synced his stats
            string circle = "{\"DN\":\"" + Environment.GetEnvironmentVariable("BOWLING_SERVER_URL") + "\",\"CID\":\"C1\",\"M_ID\":\"M1\",\"Human\":[{\"UserID\":\"" + me +
                "\"},{\"UserID\":\"R2\",\"UN\":\"Rival\",\"PL\":1,\"GenderID\":1,\"BallName\":\"Rookie\",\"BallType\":\"Basic\"}],\"Bots\":[]}";
            host.Command("socket HUBCircleClosed " + circle);      // the hub found a human: go to the player server
            Engine.Run(2);
            host.Command("socket CircleClosed " + circle);         // both joined: this player first
            Engine.Run(5);
            return me;
        }

        [Fact]
        public void ThePlayerBeatsAHumanRivalOnlineAndTheRivalHearsEveryShotAndChat()
        {
            StartGame();
            string me = JoinTorontoAgainstARival();
            Assert.Contains("opponentName: RIVAL", ScreenLines());   // his profile, fetched as he joined
            for (int f = 0; f < 3; f++)
                for (int t = 0; t < 2; t++)                         // the rival asks for each of this player's shots
                    host.Server.Send("Listen", ServerDataController.instance.CreateCallForShotDataPacket(new GameStateRecorderController.TurnAttributes { frame = f, turn = t }));

            // The player knocks 3 + 4 pins a frame; the rival 4 + 2, 3 + 1, 6 + 2.
            var rival = new[] { (4, 2), (3, 1), (6, 2) };
            for (int f = 0; f < 3; f++)
            {
                Throw(true, 1, 3);
                Throw(true, 4, 4);
                if (f == 0)
                {
                    ChatManager.instance.OnSendMessageButton(0, "Hi!");
                    host.Server.Send("Listen", ServerDataController.instance.CreateChatDataPacketForGamePlayScreen("Nice shot!"));
                    Engine.Run(1);
                    Assert.Contains("oppChatText: Nice shot!", ScreenLines());
                }
                RivalShot(f, 0, rival[f].Item1);
                Throw(false, 1, rival[f].Item1);
                RivalShot(f, 1, rival[f].Item2);
                Throw(false, 1 + rival[f].Item1, rival[f].Item2);
            }
            host.Server.Send("Listen", ServerDataController.instance.CreateChatDataPacketForGamePlayScreen("GameCompletedOnOpponentSide"));
            Engine.Run(10);

            var screen = ScreenLines();
            Assert.Contains("resultText: YOU WON", screen);
            Assert.Contains("myScoreText: 21", screen);
            Assert.Contains("opponentScoreText: 18", screen);
            Assert.Contains("credsEarnedText: +100", screen);     // 200 prize - 100 fee
            var profile = host.Server.User(me)["profile"];
            Assert.Equal("2600", (string)profile["UserStats"]["softCurrency"]);
            Assert.Equal("21", (string)profile["UserStats"]["xp"]);
            Assert.Equal("1", (string)profile["UserGameData"]["wins"]);

            // What went out: Find to the hub, Join to the player server, then the told packets.
            var emits = host.Server.SocketReceived;
            Assert.Equal(new[] { "Find", "Join" }, emits.Where(e => e.name != "Tell").Select(e => e.name).Take(2));
            Assert.Equal("C1", emits.First(e => e.name == "Join").data.GetField("CID").str);
            var told = emits.Where(e => e.name == "Tell").Select(e => JObject.Parse(e.data.str)).ToList();
            var shots = told.Where(p => (string)p["dataPacketType"] == "playerShotData").Select(p => p["shotRecordedDatabaseTurn"]).ToList();
            Assert.Equal(60, shots.Count);                            // six shots, ten zones each
            Assert.Equal(new[] { 3, 4, 3, 4, 3, 4 }, shots.Where(s => (int)s["shotRecordedState"]["zone"] == 0).Select(s => (int)s["fallenPins"]));
            Assert.Contains(told, p => (string)p["dataPacketType"] == "callForShot" && (int)p["shotRecordedDatabaseTurn"]["frame"] == 2);
            Assert.Equal(new[] { "Hi!", "GameCompletedOnOpponentSide" },
                told.Where(p => (string)p["dataPacketType"] == "chatDataForGamePlay").Select(p => (string)p["chatMessage"]));
            Assert.Equal(0, exceptions);
        }

        // After the match, on the result screen: the player's chat button goes to the rival, the rival's message shows.
        // Then the rival lets his turns time out in a second match.
        [Fact]
        public void OnTheResultScreenTheChatGoesBothWaysThenInANewMatchTheRivalTimesOut()
        {
            StartGame();
            JoinTorontoAgainstARival();
            for (int f = 0; f < 3; f++)
            {
                Throw(true, 1, 3);
                Throw(true, 4, 4);
                RivalShot(f, 0, 2);
                Throw(false, 1, 2);
                RivalShot(f, 1, 2);
                Throw(false, 3, 2);
            }
            host.Server.Send("Listen", ServerDataController.instance.CreateChatDataPacketForGamePlayScreen("GameCompletedOnOpponentSide"));
            Engine.Run(10);
            Assert.Contains("resultText: YOU WON", ScreenLines());

            Host.Press("ChatButtonAtResultScreen1");
            host.Server.Send("Listen", ServerDataController.instance.CreateChatDataPacketForResultScreen("Rematch?"));
            Engine.Run(1);
            var screen = ScreenLines();
            Assert.Contains("playerChatText: Well played!", screen);
            Assert.Contains("oppChatText: Rematch?", screen);
            var told = host.Server.SocketReceived.Where(e => e.name == "Tell").Select(e => JObject.Parse(e.data.str)).Last();
            Assert.Equal(("chatDataForGameResult", "Well played!"), ((string)told["dataPacketType"], (string)told["chatMessage"]));

            // Home, and a second match: the rival doesn't throw. Each of his turns times out after the turn's 30 s (in a
            // player's first two matches) and 3 s of grace, a miss; at his second time-out he counts as gone: this player
            // wins, once (the first match's end doesn't end this one again).
            JoinTorontoAgainstARival(false);
            Throw(true, 1, 3);
            Throw(true, 4, 4);
            StartTurn();
            Engine.Run(40);
            Assert.Contains("Board 2 Frame 1 Turn 1: -", ScreenLines());
            StartTurn();
            Engine.Run(35);
            Assert.Contains("toastMessage: Your Opponent has Left the Game", ScreenLines());
            Engine.Run(5);
            screen = ScreenLines();
            Assert.DoesNotContain("toastMessage: Your Opponent has Left the Game", screen);    // hidden after 2 s
            Assert.Contains("Board 2 Frame 1 Turn 2: -", screen);
            Assert.Contains("resultText: YOU WON", screen);
            Assert.Equal("2700", ServerStat(host, "softCurrency"));    // + 100 a match
            Assert.Equal(("Y", "100"), (ServerDatabase.instance.gameStatsAtEnd.player2Quit, ServerDatabase.instance.gameStatsAtEnd.credsEarned1));
            Assert.Equal(0, exceptions);
        }

        // The rival leaves mid-match (the player server's PlayerLeft): a toast, then the result: this player won the prize.
        [Fact]
        public void WhenTheRivalLeavesMidMatchThePlayerWinsThePrize()
        {
            StartGame();
            JoinTorontoAgainstARival();
            Throw(true, 1, 3);
            host.Command("socket PlayerLeft {}");
            Engine.Frame();
            Assert.Contains("toastMessage: Your Opponent has Left the Game", ScreenLines());
            Engine.Run(5);
            var screen = ScreenLines();
            Assert.Contains("resultText: YOU WON", screen);
            Assert.Contains("credsEarnedText: +100", screen);
            Assert.Equal("2600", ServerStat(host, "softCurrency"));
            var end = ServerDatabase.instance.gameStatsAtEnd;
            Assert.Equal(("N", "Y", "100"), (end.player1Quit, end.player2Quit, end.credsEarned1));
            Assert.Equal(0, exceptions);
        }
    }
}
