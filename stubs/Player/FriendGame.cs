// Stand-in for a Facebook friend's own game on another device (not the game's or Unity's code): what his game does on
// the game server (stand-in) when he acts. Online, it holds his friend monitor socket open (I_AM_ONLINE with his
// Facebook id), keeps the challenges that reach him and answers the last one; it sends him a challenge; and it posts a
// gift to the server as the game's gift button does. Driven by the host's `friend` command.
using System;
using System.Net.Http;
using System.Text;
using Com.Quavovel.Bowling.Data;
using SocketIO;
using UnityEngine;

namespace Player
{
    public sealed class FriendGame
    {
        readonly string fbID;
        SocketIOComponent monitor;
        JSONObject lastChallenge;

        public FriendGame(string fbID) { this.fbID = fbID; }

        /// <summary>`friend ID online|offline|challenge TO [ARENA]|accept|reject|gift TO`.</summary>
        public void Command(string[] a)
        {
            switch (a[1])
            {
                case "online": Online(); break;
                case "offline": monitor?.CloseConnection(); UnityEngine.Object.Destroy(monitor?.gameObject); monitor = null; break;
                case "challenge": Monitor().Emit("Friend_Challenge", Json(new { preference = new { P1 = fbID, P2 = a[2], Arena = a.Length > 3 ? a[3] : "1" } })); break;
                case "accept": Monitor().Emit("Friend_Challenge_Accepted", lastChallenge); break;
                case "reject": Monitor().Emit("Friend_Challenge_Rejected", lastChallenge); break;
                case "gift": Gift(a[2]); break;
                default: Console.WriteLine("! friend: unknown action " + a[1]); break;
            }
        }

        void Online()
        {
            if (monitor != null) return;
            monitor = new GameObject("Friend " + fbID + " Monitor Socket").AddComponent<SocketIOComponent>();
            UnityEngine.Object.DontDestroyOnLoad(monitor.gameObject);
            monitor.On("PWF_Challenge", e => lastChallenge = e.data);
            monitor.ConnectWithUrl("ws://online-monitor.example/socket.io/", "device", "monitor");
            monitor.Emit("I_AM_ONLINE", Json(new { fbID }));
        }

        SocketIOComponent Monitor() { return monitor ?? throw new InvalidOperationException("friend " + fbID + " is offline"); }

        static JSONObject Json(object o) { return new JSONObject(Newtonsoft.Json.JsonConvert.SerializeObject(o)); }

        // His game's gift button: the game's gift of the amount its data gives, posted to the server's gift address.
        void Gift(string to)
        {
            var common = ClassReferencesData.instance.facebookData.common;
            string body = Newtonsoft.Json.JsonConvert.SerializeObject(new
            {
                receiverIDs = new[] { to }, senderID = fbID, senderNickName = "Friend " + fbID,
                quantity = common.coinGiftOnSendRequest.ToString(), type = common.currencyOptedForGift.ToString()
            });
            using (var http = new HttpClient())
                http.PostAsync(Environment.GetEnvironmentVariable("BOWLING_SERVER_URL") + "/savegiftuser", new StringContent(body, Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
        }
    }
}
