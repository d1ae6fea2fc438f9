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

        [Fact]
        public void ThePlayerBeatsAHumanRivalOnlineAndTheRivalHearsEveryShotAndChat()
        {
            StartGame();
            Engine.Run(5);
            Host.Tap("HomeScreen.OnBonusCollectionButton");       // 2,500 coins
            Host.Tap("HomeScreen.Play1On1Button");
            Engine.Run(1);
            Host.Press("Arena 00");                                // Toronto: 3 frames, fee 100, prize 200
            Engine.Run(2);
            string me = DashboardManager.Instance.dashboardInfo.userID;
            string circle = "{\"DN\":\"" + Environment.GetEnvironmentVariable("BOWLING_SERVER_URL") + "\",\"CID\":\"C1\",\"M_ID\":\"M1\",\"Human\":[{\"UserID\":\"" + me +
                "\"},{\"UserID\":\"R2\",\"UN\":\"Rival\",\"PL\":1,\"GenderID\":1,\"BallName\":\"Rookie\",\"BallType\":\"Basic\"}],\"Bots\":[]}";
            host.Command("socket HUBCircleClosed " + circle);      // the hub found a human: go to the player server
            Engine.Run(2);
            host.Command("socket CircleClosed " + circle);         // both joined: this player first
            Engine.Run(5);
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
    }
}
