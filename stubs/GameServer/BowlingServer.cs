// Stand-in for the game's server (not a rebuild of it): an HttpListener on 127.0.0.1 that answers each request the game
// posts to APIConst's URLs with a success status and the data the game posted for that player (kept in memory by userID),
// in the shape the game's response classes read (its boards ranked by what each player posted; its clock, the machine's
// run ahead by BOWLING_SERVER_DAYS_AHEAD days; the leaderboard rewards that the host or a test hands it); and, through
// the SocketIO stand-in's seam, its socket side, which acknowledges joins, keeps who is online on the friend monitor sockets and passes friend challenges between them, and
// delivers to the game only what a test or the host sends with Send.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using SocketIO;

namespace GameServer
{
    public class BowlingServer : ISocketServer
    {
        HttpListener listener;
        readonly object gate = new object();
        // userID -> { userID, AC, emailID, LastUpdated, profile: {UserProfileData parts}, board: {leaderboard entry}, fb: {...} }
        readonly Dictionary<string, JObject> users = new Dictionary<string, JObject>();
        readonly List<JObject> gifts = new List<JObject>();
        readonly List<SocketIOComponent> clients = new List<SocketIOComponent>();
        readonly List<SocketIOEvent> socketReceived = new List<SocketIOEvent>();
        readonly Dictionary<SocketIOComponent, string> online = new Dictionary<SocketIOComponent, string>();   // monitor socket -> its I_AM_ONLINE fbID
        int challenges;
        string address;
        readonly int daysAhead = int.TryParse(Environment.GetEnvironmentVariable("BOWLING_SERVER_DAYS_AHEAD"), out int days) ? days : 0;

        /// <summary>Every event the game emitted on its sockets, in order.</summary>
        public List<SocketIOEvent> SocketReceived { get { lock (gate) return socketReceived.ToList(); } }

        /// <summary>Starts listening on a free port and joins the socket seam; returns the base URL (for BOWLING_SERVER_URL).</summary>
        public string Start()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            SocketIOComponent.Server = this;
            var l = listener;
            new Thread(() => Serve(l)) { IsBackground = true, Name = "GameServer" }.Start();
            return address = "http://127.0.0.1:" + port;
        }

        public void Stop()
        {
            listener?.Close();
            listener = null;
            if (SocketIOComponent.Server == this) SocketIOComponent.Server = null;
        }

        /// <summary>What the server keeps for a player (a copy), or null.</summary>
        public JObject User(string userID)
        {
            lock (gate) return userID != null && users.TryGetValue(userID, out var u) ? (JObject)u.DeepClone() : null;
        }

        /// <summary>The gifts waiting to be collected (copies).</summary>
        public JObject[] Gifts { get { lock (gate) return gifts.Select(g => (JObject)g.DeepClone()).ToArray(); } }

        /// <summary>What another player's game posts to the server (a URL path and its JSON body); returns the answer.</summary>
        public string Post(string path, string json)
        {
            var req = JObject.Parse(json);
            lock (gate) return Answer(path, (string)req["Action"] ?? path, req).ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>A leaderboard reward the server decided ({rewardType, rank, totalPlayers}): kept for the player of its
        /// userID, or for each player it holds, until his game removes it.</summary>
        public void Reward(string json)
        {
            var reward = JObject.Parse(json);
            lock (gate)
                foreach (var user in users.Values.Where(u => reward["userID"] == null || (string)u["userID"] == (string)reward["userID"]))
                    ((JArray)(user["rewards"] ??= new JArray())).Add(reward.DeepClone());
        }

        /// <summary>Pushes an event (JSON text, or null) to every connected game socket.</summary>
        public void Send(string eventName, string json)
        {
            SocketIOComponent[] to;
            lock (gate) to = clients.ToArray();
            foreach (var c in to) c.Deliver(eventName, json == null ? null : new JSONObject(json));
        }

        void Serve(HttpListener l)
        {
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    JObject req;
                    try { req = JObject.Parse(body); }
                    catch (Exception) { req = new JObject { ["body"] = body }; }
                    string path = ctx.Request.Url.AbsolutePath.Trim('/');
                    string action = (string)req["Action"] ?? ctx.Request.Headers["Action"] ?? path;
                    JObject reply;
                    lock (gate) reply = Answer(path, action, req);
                    byte[] bytes = Encoding.UTF8.GetBytes(path.StartsWith("bundles/") ? Bundle(path.Substring(8)) : reply.ToString(Newtonsoft.Json.Formatting.None));
                    ctx.Response.ContentType = path.StartsWith("bundles/") ? "text/plain" : "application/json";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e) { Console.Error.WriteLine("GameServer: " + e.Message); ctx.Response.StatusCode = 500; }
                ctx.Response.Close();
            }
        }

        DateTime Clock { get { return DateTime.UtcNow.AddDays(daysAhead); } }

        string Now() { return Clock.ToString("yyyy-MM-dd HH:mm:ss"); }

        JObject Answer(string path, string action, JObject req)
        {
            string email = (string)req["emailID"], given = (string)req["userID"];
            JObject user = null;
            if (action == "REGISTER" || action == "LOGIN")
            {
                if (!string.IsNullOrEmpty(email)) user = users.Values.FirstOrDefault(u => (string)u["emailID"] == email);
                if (user == null && action == "LOGIN") users.TryGetValue(given ?? "", out user);
                if (user == null) user = NewUser(action == "LOGIN" ? given : null, null);
                user["emailID"] = email;
            }
            // A player registered before this server started (it keeps nothing between runs) keeps his userID and AC.
            else if (!users.TryGetValue(given ?? "", out user) && action == "SYNC_DATA" && !string.IsNullOrEmpty(given))
                user = NewUser(given, (string)req["AC"]);

            string userID = (string)user?["userID"] ?? "";

            var reply = new JObject
            {
                ["Status"] = "1", ["StatusMsg"] = "Success", ["status"] = "1", ["statusMsg"] = "Success",
                ["ServerTime"] = Now(), ["elapsedTime"] = "0"
            };
            if (path == "savegiftuser")
            {
                foreach (var r in req["receiverIDs"] ?? new JArray())
                    gifts.Add(new JObject { ["receiverID"] = r, ["senderID"] = req["senderID"], ["senderNickName"] = req["senderNickName"], ["quantity"] = req["quantity"], ["type"] = req["type"] });
            }
            else if (path == "removegiftuser")
            {
                var senders = (req["senderIDs"] ?? new JArray()).Select(s => (string)s).ToList();
                gifts.RemoveAll(g => (string)g["receiverID"] == (string)req["receiverID"] && senders.Contains((string)g["senderID"]));
            }
            else if ((action == "REGISTER" || action == "LOGIN") && user != null)
            {
                bool firstFBLogin = req["firstName"] != null && user["fb"] == null;   // the first time it registers this Facebook account
                if (req["firstName"] != null)
                    user["fb"] = new JObject { ["id"] = email, ["first_name"] = req["firstName"], ["last_name"] = req["lastName"], ["name"] = req["fullname"] };
                reply["userID"] = userID;
                reply["AC"] = user["AC"];
                reply["LastUpdated"] = user["LastUpdated"] ?? Now();
                var profile = (JObject)user["profile"].DeepClone();
                if (profile.Count > 0)   // a new player has nothing kept yet: his own profile stays
                {
                    if (user["fb"] != null) profile["fbProfileData"] = user["fb"].DeepClone();
                    if (req["fullname"] != null && profile["UserStats"] is JObject stats) stats["nickName"] = req["fullname"];   // the account's name
                    if (firstFBLogin) profile["firstFBLogin"] = "YES";
                    var mine = gifts.Where(g => (string)g["receiverID"] == email).Select(g => g.DeepClone());
                    profile["FBGifts"] = new JObject { ["status"] = "1", ["statusMsg"] = "Success", ["gifts"] = new JArray(mine) };
                    reply["UserProfileData"] = profile;
                }
            }
            else if (action == "SYNC_DATA" && user != null)
            {
                string type = (string)req["SyncType"];
                if (path == "leaderboard") user["board"] = new JObject(req.Properties().Where(p => p.Name != "AC" && p.Name != "Action"));
                else if (type == "LastUpdate") user["LastUpdated"] = req["lastUpdated"];
                else if (type != null)
                {
                    JToken data;
                    try { data = JToken.Parse((string)req["data"] ?? "{}"); } catch (Exception) { data = new JObject(); }
                    var profile = (JObject)user["profile"];
                    if (type == "Promotions")
                    {
                        var list = profile["PromotionsInfo"] as JArray ?? new JArray();
                        list.Where(p => (string)p["PromotionID"] == (string)data["PromotionID"]).ToList().ForEach(p => p.Remove());
                        list.Add(data);
                        profile["PromotionsInfo"] = list;
                    }
                    else profile[type == "UserStash" ? "MyStash" : type == "Achievement" ? "AchievementStatusData" : type] = data;
                }
            }
            else if (action == "OPPONENT")
            {
                reply["userID"] = userID;
                reply["UserProfileData"] = user?["profile"].DeepClone() ?? new JObject();
            }
            else if (action == "GET" || action == "GET_PREVIOUS")
            {
                var boards = new JObject();   // each board: the players who posted their place, by tournament currency
                var friends = ((string)req["fbdata"] ?? "").Split(',').Select(f => f.Trim());
                var me = (JObject)user?["board"];
                foreach (var name in new[] { "league", "country", "world", "championship", "friends" })
                {
                    var entries = users.Values.Where(u => u["board"] != null).Select(u => (JObject)u["board"].DeepClone())
                        .Where(b => name == "country" ? (string)b["countryCode"] == (string)me?["countryCode"] : name != "friends" || (string)b["userID"] == userID || friends.Contains((string)b["emailID"]))
                        .OrderByDescending(b => (int?)b["tournamentCurrency"] ?? 0).ToList();
                    for (int i = 0; i < entries.Count; i++) entries[i]["rank"] = i + 1;
                    boards[name] = new JObject
                    {
                        ["segmentSpecificData"] = new JArray(entries),
                        ["userSpecificData"] = entries.FirstOrDefault(b => (string)b["userID"] == userID) ?? new JObject { ["userID"] = userID, ["rank"] = 0 }
                    };
                }
                reply["Weekly"] = boards;
                reply["AllTime"] = boards.DeepClone();
                reply.Merge(boards.DeepClone());
                var now = Clock;   // the week's tournament ends next Monday 00:00 UTC
                int days = ((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7;
                reply["tournamentRemainingTime_InSecond"] = (now.Date.AddDays(days == 0 ? 7 : days) - now).TotalSeconds;
            }
            else if (action == "GET_REWARD")
            {
                reply["rewards"] = user?["rewards"]?.DeepClone() ?? new JArray();
            }
            else if (action == "REMOVE_REWARD")
            {
                (user?["rewards"] as JArray)?.Where(r => (string)r["rewardType"] == (string)req["rewardType"]).ToList().ForEach(r => r.Remove());
            }
            else if (action.EndsWith("_RANK"))
            {
                int currency = int.TryParse((string)req["tournamentCurrency"], out int c) ? c : 0;
                reply["Rank"] = (1 + users.Values.Count(u => ((int?)u["board"]?["tournamentCurrency"] ?? 0) > currency)).ToString();
                reply["Type"] = "Qualifier";
            }
            else if (action == "GET_BUNDLE")   // where the asset bundles are (AssetBaundleData), served below
            {
                foreach (var b in new[] { "AllGears", "AI", "AIExtension", "BowlingData" }) reply[b + "URL"] = address + "/bundles/" + b + "?version:1";
            }
            else if (action == "SAVE_ORDER")   // valid only for a transaction of that product that the store was paid for (the server asks the store)
            {
                reply["inAppValid"] = UnityEngine.Purchasing.Security.CrossPlatformValidator.issued.TryGetValue((string)req["transactionID"] ?? "", out string paid) && paid == (string)req["productID"] ? "1" : "0";
            }
            return reply;
        }

        JObject NewUser(string id, string ac)
        {
            for (int n = users.Count; string.IsNullOrEmpty(id) || users.ContainsKey(id); n++) id = (100001 + n).ToString();
            return users[id] = new JObject { ["userID"] = id, ["AC"] = ac ?? Guid.NewGuid().ToString("N"), ["profile"] = new JObject() };
        }

        // An asset bundle, as the AssetBundle stand-in reads one: the names of its assets, a line each (the assets
        // themselves come from Resources). The gear bundle: each item's icon (s) and texture (t), "<constantID><s|t><Itemid>".
        static string Bundle(string name)
        {
            IEnumerable<string> names = new string[0];
            if (name == "AllGears")   // the items of the shipped GearData
                names = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "BowlingData", "GearData.asset")))
                    .Descendants().OfType<JObject>().Where(item => item["constantID"] != null)
                    .SelectMany(item => new[] { (string)item["constantID"] + "s" + (int)item["Itemid"], (string)item["constantID"] + "t" + (int)item["Itemid"] }).Distinct();
            else if (name == "AI")
                names = new[] { "Base", "", "Perfect" }.SelectMany(t => new[] { "Right", "Left" }.Select(h => ("AI Engine Database Set " + h + " " + t).Trim()));
            else if (name == "BowlingData")
                names = new[] { "ArenaData", "BallData", "BotData", "GearData", "ShopData" };
            return string.Join("\n", names);
        }

        // The socket side (SocketIO seam): joins are acknowledged; opponents arrive only through Send. On the friend
        // monitor sockets: a client that says I_AM_ONLINE is online until it closes; the online list is the others online;
        // a challenge goes to the challenged friend's sockets, his accept to both players with the circle on this server
        // where they meet, a reject to the other player.
        public void Connected(SocketIOComponent client) { lock (gate) clients.Add(client); }

        public void Closed(SocketIOComponent client) { lock (gate) { clients.Remove(client); online.Remove(client); } }

        public void Received(SocketIOComponent client, string eventName, JSONObject data)
        {
            lock (gate) socketReceived.Add(new SocketIOEvent(eventName, data));
            JObject d = data == null ? null : JToken.Parse(data.ToString()) as JObject;
            if (eventName == "Find") client.Deliver("HUBCircleFound", data);
            else if (eventName == "Join") client.Deliver("CircleFound", data);
            else if (eventName == "I_AM_ONLINE") lock (gate) online[client] = (string)d?["fbID"];
            else if (eventName == "Friend_Get_Online_Friends")
            {
                string[] active;
                lock (gate) active = online.Where(o => o.Key != client && o.Value != null && o.Value != online.GetValueOrDefault(client)).Select(o => o.Value).Distinct().ToArray();
                client.Deliver("Current_Online_Friend", new JSONObject(new JObject { ["Facebook"] = new JObject { ["active"] = new JArray(active) } }.ToString()));
            }
            else if (eventName == "Friend_Challenge" && d?["preference"] is JObject challenge)
            {
                lock (gate) challenge["_id"] = "CH" + ++challenges;
                ToFriend((string)challenge["P2"], "PWF_Challenge", challenge);
            }
            else if (eventName == "Friend_Challenge_Accepted" && d != null)
            {
                d["CID"] = "C" + d["_id"];
                d["DN"] = address;
                d["M_ID"] = "M" + d["_id"];
                ToFriend((string)d["P1"], "PWF_Challenge_Accept", d);
                ToFriend((string)d["P2"], "PWF_Challenge_Accept", d);
            }
            else if (eventName == "Friend_Challenge_Rejected" && d != null)
            {
                string sender;
                lock (gate) sender = online.GetValueOrDefault(client);
                ToFriend((string)d[(string)d["P1"] == sender ? "P2" : "P1"], "Friend_Challenge_Rejected", d);
            }
        }

        void ToFriend(string fbID, string eventName, JObject data)
        {
            SocketIOComponent[] to;
            lock (gate) to = online.Where(o => o.Value != null && o.Value == fbID).Select(o => o.Key).ToArray();
            foreach (var c in to) c.Deliver(eventName, new JSONObject(data.ToString()));
        }
    }
}
