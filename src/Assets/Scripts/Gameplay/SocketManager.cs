/*
 * Keeps two Socket.IO connections for online bowling: a match socket that finds a rival through a
 * hub server and then joins a game-server circle, and an online-tracker socket that reports
 * presence and carries friend challenges. createSocketConnection binds the match handlers and
 * connects to the URL chosen by getUrlFromSocket or FriendDNS; on open, TryToConnect sends "Find"
 * to the hub or "Join" to the game server. When the hub closes its circle, its data overwrites
 * MPData and the socket is closed; SocketClose then either starts a 60-frame countdown in Update
 * that reconnects to MPData's DN, or sets up a bot match locally. Leaving, opponent-left handling
 * and rematches go through the same socket, while bot rematches are decided by random rolls
 * against bot tuning data. State is shared through static fields, this singleton and other game
 * singletons.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using SocketIO;
using System;
using System.Collections;
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    #region SocketIO
    /// <summary>
    /// Singleton MonoBehaviour reached through Instance; its handler methods are bound to socket
    /// events by name in the two create methods.
    /// </summary>
    public class SocketManager : MonoBehaviour, ISocketManager, com.quavovel.util.IManager
    {
        /// <summary>
        /// Backing field for the lazily created singleton; it is set only by the Instance getter.
        /// </summary>
        private static SocketManager _Instance;
        public static SocketManager Instance
        {
            get
            {
                // On first access a new GameObject named after the type is created with this
                // component, and DontDestroyOnLoad keeps it, and both sockets, alive across scene
                // loads.
                if (_Instance == null)
                {
                    _Instance = new GameObject(typeof(SocketManager).Name).AddComponent<SocketManager>();
                    DontDestroyOnLoad(_Instance);
                }
                return _Instance;
            }
        }


        /// <summary>
        /// Match socket, the PublicServerSocket component found on "SocketIO(Clone)". Stays null
        /// until createSocketConnection runs while a rival search is active.
        /// </summary>
        SocketIOComponent socket = null;
        /// <summary>
        /// Presence socket, the OnlineMonitorSocket component on the same object. It is reset to
        /// null on disconnect so that ConnectOnlineTrackingSocket can bind and connect it again.
        /// </summary>
        SocketIOComponent socketOnlineTracker = null;

        public RematchData rematchdata;
        /// <summary>
        /// Set by TryToConnect to "MultiplayerHubDns" or "PublicDns". SocketClose reads it to tell
        /// a hub close from a game-server close.
        /// </summary>
        public string currentSocketType = string.Empty;
        /// <summary>
        /// Holds "MonitorDns" while the tracker is open and is cleared on tracker error or close.
        /// The tracker reference itself is not cleared there.
        /// </summary>
        public string currentSocketType2 = string.Empty;
        /// <summary>
        /// Shared buffer that each challenge event overwrites in place. GotoFindFriend reads CID,
        /// DN and Arena from it, so it must already hold the accepted challenge.
        /// </summary>
        GetDataForFriendChallenge getDataforChallenge=new GetDataForFriendChallenge();

        /// <summary>
        /// Static flag set true by StartRematch and reset in Start.
        /// </summary>
        public static bool isRematch;
        /// <summary>
        /// rematchWithBot and rematchWithRealPlayer both read and write the same rematchAccepted
        /// flag, so setting one changes the other.
        /// </summary>
        public bool rematchWithBot 
        {
            get 
            {
                return rematchAccepted;
            }
            set 
            {
                rematchAccepted = value;
            }
        }
        /// <summary>
        /// Setting this to true also shows the "opponent asked for a rematch" prompt on the result
        /// screen. Setting it to false only stores the value.
        /// </summary>
        public bool askRematchByBot 
        {
            get 
            {
                return _askRematch;
            }
            set 
            {
                _askRematch = value;
                if (_askRematch) 
                {
                    ClassReferencesUIModel.instance.resultScreenScript.ShowRematchAskedByOpponent();
                }
            }
        }
        public bool rematchWithRealPlayer 
        {
            get 
            {
                return rematchAccepted;
            }
            set 
            {
                rematchAccepted = value;
            }
        }
        /// <summary>
        /// Hub URL set in Awake. TryToConnect compares the socket's url with it to choose between
        /// "Find" and "Join".
        /// </summary>
        public string MULTIPLAYER_HUB_URL;
        /// <summary>
        /// Set when the local player leaves a running match. It makes the bot refuse to ask for a
        /// rematch, and SelectRematchResponseForBot clears it in its refusal branch.
        /// </summary>
        bool isYouLeft;
        /// <summary>
        /// Static flag set at the end of ShowOpponentLeftPopUp.
        /// </summary>
        public static bool isOponentLeft;
        bool rematchAccepted;
        bool _askRematch;

        void Awake () 
        {
            // Assigned in Awake so that it is ready before Start or any connection call reads it.
            MULTIPLAYER_HUB_URL = "ws://multiplayer-hub.example/socket.io/?EIO=4&transport=websocket";
        }
        
        void Start()
        {
            rematchdata = new RematchData();
            // The chained assignment sets isRematch to false and then sends false through the
            // askRematchByBot setter, which shows no prompt.
            askRematchByBot = isRematch = false;
        }

        /// <summary>
        /// Handlers are bound only on the first call made while isSearchingForRival is true, and
        /// later calls reuse them and just reconnect. The socket must have been bound by such a
        /// call before connecting. In friend-hub mode FriendDNS replaces the URL derived from
        /// socketType.
        /// </summary>
        public void createSocketConnection(string socketType)     // We have created two instances of SocketIOComponent tow achieve multiple instances of connection.
        {
            Debug.Log("createSocketConnection");
            if (socket == null && ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival)
            {
                // Both socket components live on the object named "SocketIO(Clone)", so that
                // object must exist in the scene before this runs.
                GameObject go = GameObject.Find("SocketIO(Clone)");
                socket = go.GetComponent<PublicServerSocket>();
                // Existing handlers are cleared so that each event maps to exactly one method of
                // this manager, with no stale callbacks left from earlier bindings.
                if (socket.handlers.Count > 0)
                {
                    socket.handlers.Clear();
                }
                socket.On("open", SocketOpen);
                socket.On("error", SocketError);
                socket.On("close", SocketClose);
                socket.On("HUBCircleFound", OnHUBCircleFound);
                socket.On("HUBCircleClosed", OnHUBCircleClosed);
                socket.On("CircleFound", OnServerCircleFound);
                socket.On("CircleClosed", OnServerCircleClosed);
                socket.On("Listen", OnMessageReceived);
                socket.On("YouLeft", OnYouLeft);
                socket.On("PlayerLeft", OnPlayerLeft);
                socket.On("Rematch", OnRematchRequest);
                socket.On("ListenRematch", onListeningRematch);
                socket.On("RematchResponse", onListeningRematchResponse);
            }
            // For example, socketType "MultiplayerHubDns" resolves to MULTIPLAYER_HUB_URL. A DN
            // string passed as socketType falls through to MPData's DN.
            if (!FBManager.instance.playWithFriendHubServer)
            {
                String dn = getUrlFromSocket(socketType);
                socket.ConnectWithUrl(dn, "device", "mobile");
            }
            else
            {
                socket.ConnectWithUrl(FriendDNS, "device", "mobile");
            }
            // The "device" header is also set after ConnectWithUrl, which already receives the
            // same "device"/"mobile" pair.
            socket.SetHeader("device", "mobile");
        } 
        /// <summary>
        /// Binding and connecting happen only while socketOnlineTracker is null, so repeated calls
        /// do nothing until DisconnectOnlineTrackingSocket clears it. It connects with the
        /// "device"/"monitor" pair instead of "mobile".
        /// </summary>
        public void createSocketConnectionOnlineTracker(string socketType)     // We have created two instances of SocketIOComponent tow achieve multiple instances of connection.
        {
            Debug.Log("createSocketConnectionOnlineTracker");
            if (socketOnlineTracker == null)
            {
                Debug.Log("socketOnlineTracker not available");
                GameObject go = GameObject.Find("SocketIO(Clone)");
                socketOnlineTracker = go.GetComponent<OnlineMonitorSocket>();
                if (socketOnlineTracker.handlers.Count > 0)
                {
                    socketOnlineTracker.handlers.Clear();
                }
                socketOnlineTracker.On("open", SocketOpenForOnlineTracker);
                socketOnlineTracker.On("error", SocketOnlineTrackerError);
                socketOnlineTracker.On("close", SocketOnlineTrackerClose);
                socketOnlineTracker.On("Current_Online_Friend", CurrentOnlineFriends);
                socketOnlineTracker.On("PWF_Challenge", ChallengeReceive);
                socketOnlineTracker.On("PWF_Challenge_Accept", FriendChallengeAccept);
                socketOnlineTracker.On("Friend_Challenge_Rejected", FriendChallengeReject);
                socketOnlineTracker.On("PWF_Response_Accepted_Challenge", PWFResponseAcceptedChallenge);
                socketOnlineTracker.On("PWF_Response_Pending_Challenge", PWFResponsePendingChallenge);
                // "MonitorDns" resolves to the fixed monitor URL in getUrlFromSocket.
                String dn = getUrlFromSocket(socketType);
                socketOnlineTracker.ConnectWithUrl(dn, "device", "monitor");
            }
        }

        /// <summary>
        /// Read-only access to the match socket. It is null until createSocketConnection has bound
        /// it.
        /// </summary>
        public SocketIOComponent Socket
        {
            get
            {
                return socket;
            }
        }

        /// <summary>
        /// The tracker is closed and released only when it is connected. A tracker that exists but
        /// is disconnected stays non-null, so ConnectOnlineTrackingSocket will not rebuild it.
        /// </summary>
        public void DisconnectOnlineTrackingSocket()
        {
            if (socketOnlineTracker != null && socketOnlineTracker.socket.IsConnected)
            {
                socketOnlineTracker.CloseCurrentConnection();
                socketOnlineTracker = null;
            }
        }

        /// <summary>
        /// Reconnects presence only for a logged-in Facebook user and only when no tracker object
        /// is held.
        /// </summary>
        public void ConnectOnlineTrackingSocket()
        {
            if (Facebook.Unity.FB.IsLoggedIn && socketOnlineTracker == null)
            {
                Debug.Log("OnApplicationPause Coonect here ");
                Instance.createSocketConnectionOnlineTracker("MonitorDns");
            }
        }

        /// <summary>
        /// Closes the presence connection when the app quits.
        /// </summary>
        void OnApplicationQuit()
        {
            DisconnectOnlineTrackingSocket();
        }
        
        /// <summary>
        /// socketType is not read, so this always closes the match socket, and only when it is
        /// connected.
        /// </summary>
        public void disconnectSocketConnection(string socketType)
        {
            if (socket != null && socket.socket.IsConnected)
            {
                socket.CloseCurrentConnection();
            }
        }

        /// <summary>
        /// Routing works like this: action "Tell" sends the raw data string on the match socket.
        /// Any other action parses data into a JSONObject, which goes to the tracker for socketType
        /// "MonitorDns" and to the match socket for every other type, for example "PublicDns".
        /// </summary>
        public void sendMessage(string socketType, string action, string data)   
        {
            if (action == "Tell")
            {
                socket.Emit(action, data);
            }
            else
            {
                if (socketType == "MonitorDns")
                {
                    JSONObject Message = new JSONObject(data);
                    socketOnlineTracker.Emit(action, Message);
                    Debug.LogError ("[SocketIO] : " + action + "Data  ==" + Message);
                }
                else
                {
                    JSONObject Message = new JSONObject(data);
                    socket.Emit(action, Message);
                    Debug.LogError ("[SocketIO] : " + action + "Data  ==" + Message);
                }
                
            }
        }

        /// <summary>
        /// The string comparisons are exact and case-sensitive. "MultiplayerHubDns" gives the hub
        /// URL, "MonitorDns" the monitor URL, and any other value MPData's DN. A null socketType
        /// throws on Equals.
        /// </summary>
        public string getUrlFromSocket(string socketType)
        {
            string dn;
            if (socketType.Equals("MultiplayerHubDns"))
            {
                dn = MULTIPLAYER_HUB_URL;
            }
            else if (socketType.Equals("MonitorDns"))
            {
                dn = "ws://online-monitor.example/socket.io/?EIO=4&transport=websocket";
            }
            else
            {
                dn = MPData.GetInstance().DN;
            }
            return dn;
        }

        /// <summary>
        /// Returns true only when the matching component's url equals the resolved URL and it is
        /// connected. The matching socket field must already exist.
        /// </summary>
        public bool isConnectedToSocket(string socketType)
        {
            string dn = getUrlFromSocket(socketType);
            if (socketType.Equals("MonitorDns"))
            {
                if (socketOnlineTracker.url.Equals(dn) && socketOnlineTracker.IsConnected)
                {
                    return true;
                }
            }
            else
            {
                if (socket.url.Equals(dn) && socket.IsConnected)
                {
                    return true;
                }
            }
            return false;
        }
        string nulldata;
        /// <summary>
        /// Runs when the Update countdown ends. In friend-hub mode it first copies FriendDNS into
        /// MPData.DN. It passes the DN itself as socketType, which getUrlFromSocket resolves back
        /// to that DN through its fallback branch.
        /// </summary>
        void CreatePlayerSeverConnection() 
        {
            Debug.Log("CreatePlayerSeverConnection");
            if(FBManager.instance.playWithFriendHubServer)
            {
                MPData.GetInstance().DN = FriendDNS;
            }
            Instance.createSocketConnection(MPData.GetInstance().DN);
        }


        #region SocketOnline Tracker Event
         
        /// <summary>
        /// Buffer overwritten by each Current_Online_Friend event and read by
        /// AddIdInOnlineFreindList.
        /// </summary>
        OnlineActiveFriend.Facebookl activeFriend = new OnlineActiveFriend.Facebookl();
        /// <summary>
        /// On tracker open, the client announces itself as online and then requests accepted
        /// challenges, pending challenges and online friends. All four messages carry the same
        /// user-id payload, and replies come back through the handlers bound in
        /// createSocketConnectionOnlineTracker.
        /// </summary>
        public void SocketOpenForOnlineTracker(SocketIOEvent e)
        {
            Debug.Log("[SocketIO] : " + e.name + " " + e.data);
            currentSocketType2 = "MonitorDns";
            string sockettype = "MonitorDns";
            string action = "I_AM_ONLINE";
            IamOnlineActiondData iAmOnlineObj = new IamOnlineActiondData(FBData.userid);
            string data = JsonUtility.ToJson(iAmOnlineObj);
            sendMessage(sockettype, action, data);
            //Send Friend Challange Accpect for Getting Accept Challange History
            sendMessage(sockettype, "Friend_Get_Accepted_Challenge", data);
            sendMessage(sockettype, "Friend_Get_Pending_Challenge", data);
            sendMessage(sockettype, "Friend_Get_Online_Friends", data);
        }


        #region FriendChallenge
        /// <summary>
        /// An incoming challenge overwrites the shared buffer and shows a request toast with the
        /// challenger (P1), arena, challenge id, circle id and server DN.
        /// </summary>
        public void ChallengeReceive(SocketIOEvent e)
        {
            Debug.Log("[SocketIO] : " + e.name + " " + e.data);
            // JsonUtility.FromJsonOverwrite keeps the earlier values of any fields missing from
            // the message, so stale data from a previous challenge can remain.
            JsonUtility.FromJsonOverwrite(e.data.ToString(), getDataforChallenge);
            SingletonFB<FBToastCanvas>.Instance.ShowRequestToast(getDataforChallenge.P1, getDataforChallenge.Arena, getDataforChallenge._id, getDataforChallenge.CID, getDataforChallenge.DN);
        }



        public void PWFResponsePendingChallenge(SocketIOEvent e)
        {
            Debug.Log("PWFResponsePendingChallenge [SocketIO] : " + e.name + " " + e.data);
        }

        public void PWFResponseAcceptedChallenge(SocketIOEvent e)
        {
            Debug.Log("PWFResponseAcceptedChallenge [SocketIO] : " + e.name + " " + e.data);
        }




        /// <summary>
        /// When the local user is P1, the challenger, a confirmation toast naming P2 is shown.
        /// Otherwise the user goes straight to the match with the challenge's circle and server.
        /// </summary>
        public void FriendChallengeAccept(SocketIOEvent e)
        {
            Debug.Log("FriendChallengeAccept [SocketIO] : " + e.name + " " + e.data);
            JsonUtility.FromJsonOverwrite(e.data.ToString(), getDataforChallenge);

            if (FBData.userid == getDataforChallenge.P1)
            {
                Debug.Log("P1");
                SingletonFB<FBToastCanvas>.Instance.ShowConfirmationToast(getDataforChallenge.P2, getDataforChallenge.Arena, getDataforChallenge._id,getDataforChallenge.CID, getDataforChallenge.DN, getDataforChallenge.M_ID);
            }
            else
            {
                GotoFindFriend(getDataforChallenge.P2, getDataforChallenge.Arena, getDataforChallenge._id, getDataforChallenge.CID, getDataforChallenge.DN,getDataforChallenge.M_ID);
            }
        }

        /// <summary>
        /// Static circle id and server DN of the accepted friend match. FriendDNS replaces the
        /// normal URL whenever playWithFriendHubServer is set.
        /// </summary>
        static public string FriendCID;
        static public string FriendDNS;
        public FBToastCanvas.PlayRequest currentPlayRequest;
        /// <summary>
        /// Set by onListeningRematch when a rematch request arrives while a game is still running.
        /// </summary>
        public bool lastRequestForRematch;

        /// <summary>
        /// Copies the challenge's CID, DN and match id into MPData and the static friend fields,
        /// opens the arena, and starts a hub connection. CID, DN and Arena come from
        /// getDataforChallenge rather than from the arguments.
        /// </summary>
        public void GotoFindFriend(string thisUserId,string thisArena,string thisChallengeId,string thisFriendCID,string thisFriendDNS,string matchID)
        {
            FriendCID = getDataforChallenge.CID;
            FriendDNS = getDataforChallenge.DN;
            MPData.GetInstance().CID = FriendCID;
            MPData.GetInstance().M_ID = matchID;

            int arenaNo = 0;
            // The second TryParse overwrites the first. TryParse writes 0 on failure, so for
            // example thisArena "3" with a buffer Arena of "x" ends as arena 0.
            int.TryParse(thisArena, out arenaNo);
            int.TryParse(getDataforChallenge.Arena, out arenaNo);
            ClassReferencesUIModel.instance.arenaManagerScript.DirectPlayOnArena(arenaNo);
            // Uses the hub URL, or FriendDNS when playWithFriendHubServer is set.
            Instance.createSocketConnection("MultiplayerHubDns");
            FBTracker.instance.CheckResponseForMatch();
        }

        

        public void FriendChallengeReject(SocketIOEvent e)
        {
            Debug.Log("FriendChallengeReject");
            Debug.Log("[SocketIO] : " + e.name + " " + e.data);
        }

        #endregion
        /// <summary>
        /// Marks the tracker as inactive but keeps its reference, so ConnectOnlineTrackingSocket
        /// will not rebind it.
        /// </summary>
        public void SocketOnlineTrackerError(SocketIOEvent e)
        {
            Debug.Log("<color=red>[SocketIO] : " + e.name + " " + e.data+"</color>");
            currentSocketType2 = string.Empty;
        }

        public void SocketOnlineTrackerClose(SocketIOEvent e)
        {
            Debug.Log("<color=red>[SocketIO] : " + e.name + " " + e.data + "</color>");
            currentSocketType2 = string.Empty;
        }

        /// <summary>
        /// Get Online Friend from service
        /// </summary>
        /// <param name="e"></param>
        public void CurrentOnlineFriends(SocketIOEvent e)
        {
            Debug.Log("<color=red>CurrentOnlineFriends [SocketIO] : " + e.name + " " + e.data+"</color>");
            // Only the "Facebook" field of the payload is parsed into activeFriend.
            JsonUtility.FromJsonOverwrite(e.data.GetField("Facebook").ToString(), activeFriend);

            AddIdInOnlineFreindList();
        }
        /// <summary>
        /// The reply arrives as Current_Online_Friend and is handled by CurrentOnlineFriends.
        /// </summary>
        public void CheckOnlineAvailableFreinds()
        {
            sendMessage("MonitorDns", "Friend_Get_Online_Friends", string.Empty);
        }
        /// <summary>
        /// Rebuilds FBManager's online list from scratch. It clears the list, copies each active id
        /// in order, notifies the list update, and then reports whether any friend is online.
        /// </summary>
        void AddIdInOnlineFreindList()
        {
            Debug.Log("AddIdInOnlineFreindList");
           
            FBManager.instance.friendID_Online.Clear();
            if (activeFriend != null)
            {
                for (int i = 0; i < activeFriend.active.Length; i++)
                {
                    Debug.Log("activeFriend.active " + i);
                    FBManager.instance.friendID_Online.Add(activeFriend.active[i]);
                    Debug.LogError("List " + FBManager.instance.friendID_Online[i]);
                }
                FBHandler.instance.OnOnlineFriendListUpdated();
                // The list-updated callback always fires before the available or not-available
                // callback.
                if (activeFriend.active.Length <= 0)
                {
                    FBHandler.instance.OnlineFriendNotAvailable();
                }
                else
                {
                    FBHandler.instance.OnlineFriendAvailable();
                }
            }
            else
            {
                FBHandler.instance.OnOnlineFriendListUpdated();
                FBHandler.instance.OnlineFriendNotAvailable();
            }
        }
        #endregion


        #region Default Events
        /// <summary>
        /// While a rival is being searched for, the join request is always sent. Otherwise it is
        /// sent only when the seconds since lastTime are above 0 and below socket.pingTimeout. For
        /// example, diff 10 with pingTimeout 25 sends, and diff 0 does not.
        /// </summary>
        public void SocketOpen(SocketIOEvent e)
        {
            Debug.Log("[SocketIO] : " + e.name + " " + e.data);
            DateTime dt = System.DateTime.UtcNow;
            // Round-tripping through ToString and Parse gives both times the same whole-second
            // precision before they are subtracted.
            DateTime newTime = DateTime.Parse(dt.ToString());
            int diff = (int)(newTime - DateTime.Parse(ClassReferencesGamePlayModel.instance.gameControllerScript.lastTime.ToString())).TotalSeconds;
            Debug.Log("Time Interval SocketManager" + diff);
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival)
            {
                TryToConnect();
            }
            else if (!ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival && diff > 0 && diff < socket.pingTimeout)
            {
                TryToConnect();
            }
        }

        /// <summary>
        /// Builds the player's matchmaking payload from dashboard profile data. It sends "Find"
        /// with an empty circle id when connected to the hub, and "Join" with MPData's CID
        /// otherwise.
        /// </summary>
        void TryToConnect() 
        {
            Debug.Log("********* Try To Connect *********");
            // The device id becomes uId before either payload is built.
            ServerDataController.instance.uId = StringConstant.DEVICE_ID;
            string sockettype;
            string action;
            string arenaID = ServerDataController.instance.arenaId.ToString();

            // In a bot match outside friend-hub mode, the arena field carries the user's id
            // instead of the arena id.
            if (!FBManager.instance.playWithFriendHubServer && AIAlgorithm.instance.conditionAgainst == BotData.ConditionAgainst.Bot)
            {
                arenaID = DashboardManager.Instance.dashboardInfo.userID;
            }
            
            // The branch depends on the socket URL, so a friend-hub connection always takes the
            // "Join" path even when it points at a hub.
            if (socket.url.Equals(MULTIPLAYER_HUB_URL) && !FBManager.instance.playWithFriendHubServer)
            {
                currentSocketType = "MultiplayerHubDns";
                sockettype = "MultiplayerHubDns";
                action = "Find";
                
                Debug.Log("UID" + ServerDataController.instance.uId);
                // Arguments in order: empty circle id, device id, user id, game name, arena, "G1",
                // level derived from XP, Elo rating, outfit ids, outfit constants, ball name and
                // type, hand, and gender.
                SocketRequestInfo multiplayerDataObj = new SocketRequestInfo(
                    "", ServerDataController.instance.uId, DashboardManager.Instance.dashboardInfo.userID
                    , "Quavovel", arenaID, "G1", LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP),
                    DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.EloRating,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID,

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID,

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant,

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballName,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballType,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingHand,
                    DailyBonusPrefabScript.instance.GetCurrentSelectedGender()
                    );

                string data = JsonUtility.ToJson(multiplayerDataObj);
                sendMessage(sockettype, action, data);
            }
            else 
            {
                // This path serves the game server reached through MPData's DN or FriendDNS.
                currentSocketType = "PublicDns";
                sockettype = "PublicDns";
                action = "Join";
                Debug.Log("UID" + ServerDataController.instance.uId);
                SocketRequestInfo publicdataObj = new SocketRequestInfo(
                    MPData.GetInstance().CID, ServerDataController.instance.uId, DashboardManager.Instance.dashboardInfo.userID
                    , "Quavovel", arenaID, "G1", LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP),
                    DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.EloRating,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID,

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID,

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant,

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderConstant,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballName,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballType,
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingHand,
                    DailyBonusPrefabScript.instance.GetCurrentSelectedGender()
                    );

                string data = JsonUtility.ToJson(publicdataObj);
                sendMessage(sockettype, action, data);
            }
        }

        public void SocketError(SocketIOEvent e)
        {
            Debug.Log("<color=red>[SocketIO] : " + e.name + " " + e.data + "</color>");
        }

        /// <summary>
        /// Acts only on a hub close during a search, after OnHUBCircleClosed has filled MPData. Two
        /// humans start the reconnect countdown, and one bot sets up a bot match locally. The human
        /// check comes first, so it wins if both counts match.
        /// </summary>
        public void SocketClose(SocketIOEvent e)
        {
            Debug.Log("[SocketIO] Close received: " + e.name + " " + e.data);
            if(ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival && 
                (Instance.currentSocketType.Equals("MultiplayerHubDns") && MPData.GetInstance().Human.Count == 2))
            {
                startCounting = true;
                Debug.Log("************ >>> Getting Human 2");
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival && 
                (Instance.currentSocketType.Equals("MultiplayerHubDns") && MPData.GetInstance().Bots.Count == 1)) 
            {
                Debug.Log("Bot");
                // Ends the search and builds the bot match on this side, with the local player
                // moving first.
                ClassReferencesGamePlayModel.instance.gameControllerScript.isRivalFound = true;
                ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival = false;
               
                ClassReferencesGamePlayModel.instance.gameControllerScript.SetMultiPlayerGameWithBot();
                ServerDataController.instance.OnRivalFoundWithBots();
                MyStats.instance.playerPriority = PlayerStats.PlayerPriority.First;
                // The match id gets the "_1" suffix in both the start and end stats records.
                ServerDatabase.instance.gameStatsAtStart.matchID = MPData.GetInstance().M_ID + "_1";
                ServerDatabase.instance.gameStatsAtEnd.matchID = MPData.GetInstance().M_ID + "_1";
                ServerDatabase.instance.gameStatsAtStart.player2RealPerson = "N";
                if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
                {
                    ServerDatabase.instance.gameStatsAtStart.userID1 = DashboardManager.Instance.dashboardInfo.userID;
                    // The opponent id is recorded as "BOT", and userID2 takes that value.
                    DashboardManager.Instance.opponentProfileInfo.userID = "BOT";
                    ServerDatabase.instance.gameStatsAtStart.userID2 = DashboardManager.Instance.opponentProfileInfo.userID;
                }
            }
        }
        /// <summary>
        /// Set by SocketClose when two humans are found. Update counts frames while it is true.
        /// </summary>
        bool startCounting;
        int frames;
        /// <summary>
        /// After 60 rendered frames, about one second at 60 fps but tied to frame rate, the counter
        /// resets and the connection to the game server in MPData.DN is made.
        /// </summary>
        private void Update()
        {
            if (startCounting)
            {
                frames++;
                if (frames >= 60)
                {
                   
                    frames = 0;
                    startCounting = false;
                    
                    Debug.Log(DateTime.Now.ToString("o"));
                    CreatePlayerSeverConnection();
                }
            }
        }
        /// <summary>
        /// The handler is bound to "HUBCircleFound" but has an empty body.
        /// </summary>
        public void OnHUBCircleFound(SocketIOEvent e)
        {
            
        }

        /// <summary>
        /// Copies the hub's match data into the MPData singleton, including the Human, Bots and DN
        /// values that SocketClose and CreatePlayerSeverConnection read later. Parse errors are
        /// logged and the flow continues, and the selected arena is recorded before the hub socket
        /// closes.
        /// </summary>
        public void OnHUBCircleClosed(SocketIOEvent e)
        {
            Debug.Log("<color=yellow> [SocketIO] : " + e.name + " " + e.data+"</color>");
            String data = e.data.ToString();
            try
            {
                JsonUtility.FromJsonOverwrite(data, MPData.GetInstance());
            }
            catch (Exception x)
            {
                Debug.Log(x);
            }
            ServerDatabase.instance.gameStatsAtStart.arenaSelected = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaName;
            socket.CloseCurrentConnection();
        }

        public void OnServerCircleFound(SocketIOEvent e)
        {
            Debug.Log("[SocketIO] : " + e.name + " " + e.data);
        }

        /// <summary>
        /// The raw JSONObject goes to ServerDataController to record who joined.
        /// </summary>
        public void OnServerCircleClosed(SocketIOEvent e)
        {
            ServerDataController.instance.PlayerJonied(e.data);
            Debug.Log("OnServerCircleClosed" + e.data);
        }

        /// <summary>
        /// Every in-game "Listen" message is forwarded as a string to ServerDataController.
        /// </summary>
        public void OnMessageReceived(SocketIOEvent e)
        {
            ServerDataController.instance.OnReceiveData(e.data.ToString());
        }

        public void OnYouLeft(SocketIOEvent e)
        {
            Debug.Log("OnYouLeft");
            
        }

        /// <summary>
        /// Acts only while a non-single-player game is running. It marks the local player as having
        /// left, shows the left game-over view, and closes the match socket.
        /// </summary>
        public void LeaveCircleByYouAndGameOver()
        {
            Debug.Log("LeaveCircleBy You AndGameOver");
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning &&
                ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
            {
                CurrentMatchStatus.instance.isYouLeft = true;
                isYouLeft = true;
                ClassReferencesGamePlayModel.instance.gameViewScript.GameOverViewWhenYouLeft();
                socket.CloseConnection();
            }
        }
        /// <summary>
        /// Same guard as above. It also records a timeout for the local player's seat, with no quit
        /// on either side. If the priority is neither First nor Second, the end stats are left
        /// unchanged.
        /// </summary>
        public void LeaveCircleByYouOnTimeOutAndGameOver()
        {
            Debug.Log("LeaveCircleBy You On TimeOut");
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning &&
                ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
            {
                CurrentMatchStatus.instance.isYouLeft = true;
                CurrentMatchStatus.instance.isTimeOut = true;
                isYouLeft = true;
               
                if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
                {
                    ServerDatabase.instance.gameStatsAtEnd.player1Quit = "N";
                    ServerDatabase.instance.gameStatsAtEnd.player2Quit = "N";
                    ServerDatabase.instance.gameStatsAtEnd.player1TimeOut = "Y";
                    ServerDatabase.instance.gameStatsAtEnd.player2TimeOut = "N";
                }
                else if(MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
                {
                    ServerDatabase.instance.gameStatsAtEnd.player1Quit = "N";
                    ServerDatabase.instance.gameStatsAtEnd.player2Quit = "N";
                    ServerDatabase.instance.gameStatsAtEnd.player1TimeOut = "N";
                    ServerDatabase.instance.gameStatsAtEnd.player2TimeOut = "Y";
                }

                ClassReferencesGamePlayModel.instance.gameViewScript.GameOverViewWhenYouLeft();
                socket.CloseConnection();
            }
        }
        public void LeaveCircleByOpponentAndGameOver()
        {
            Debug.Log("LeaveCircleBy Opponent AndGameOver");

            // Also skipped when the opponent already finished their game, so that a normal
            // completion on their side does not end this game as a forfeit.
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning &&
                ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer &&
                !CurrentMatchStatus.instance.isGameCompletedOnOpponentSide)
            {
                CurrentMatchStatus.instance.isOpponentLeft = true;
                // Started by name so that the string form of StopCoroutine could stop it.
                StartCoroutine("ShowOpponentLeftPopUp");
            }
        }

        public void OnGameCompletedOnOpponentSide()
        {
            CurrentMatchStatus.instance.isGameCompletedOnOpponentSide = true;
        }

        /// <summary>
        /// Sequence: disable the gameplay UI, end the game, show a toast for 2 s, hide it, wait 1
        /// s, then show the opponent-left game-over view. Only after about 3 s is the static flag
        /// set and the socket closed.
        /// </summary>
        IEnumerator ShowOpponentLeftPopUp()
        {
            Debug.Log("ShowOpponentLeftPopUp");
            // The canvas UI is disabled only when a gamePlayUIScript reference is present.
            if(ClassReferencesUIModel.instance.gamePlayUIScript)
            {
                ClassReferencesUIModel.instance.canvasGamePlayScript.DisableUI();
            }
            ClassReferencesGamePlayModel.instance.gameControllerScript.GameOver();
            ClassReferencesUIModel.instance.uIcontrollerScript.ShowGamePlayToast("Your Opponent has Left the Game");
            yield return new WaitForSeconds(2f);
            ClassReferencesUIModel.instance.uIcontrollerScript.HideGamePlayToast();
            yield return new WaitForSeconds(1f);
            ClassReferencesGamePlayModel.instance.gameViewScript.GameOverViewOnOpponentLeft();
            isOponentLeft = true;
            socket.CloseConnection();
        }

        /// <summary>
        /// "PlayerLeft" from the server goes through the same guarded opponent-left path.
        /// </summary>
        public void OnPlayerLeft(SocketIOEvent e)
        {
            LeaveCircleByOpponentAndGameOver();
        }
        /// <summary>
        /// In a real multiplayer game with more than one human, this sends a "Rematch" message with
        /// task "accept" on the match socket. In a bot game, the answer comes from rematchWithBot,
        /// which SelectRematchResponseForBot sets. Other game types do nothing.
        /// </summary>
        public void OnRematch()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && MPData.GetInstance().Human.Count > 1)
            {
                ClassReferencesUIModel.instance.resultScreenScript.ShowRematchAskedByMe();
                RematchData reMatchData = new RematchData("accept");
                string rematchRequestInfo = JsonUtility.ToJson(reMatchData);
                Instance.sendMessage("PublicDns", "Rematch", rematchRequestInfo);
            }
            else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                ClassReferencesUIModel.instance.resultScreenScript.ShowRematchAskedByMe();
                if(rematchWithBot)
                {
                    RematchAcceptedByBot();
                }
                else
                {
                    RematchRejectedByBot();
                }
            }
        }

        /// <summary>
        /// Stopping first ensures that only one accept sequence runs when the rematch is pressed
        /// repeatedly.
        /// </summary>
        void RematchAcceptedByBot()
        {
            StopCoroutine("BotRematchAcceptActions");
            StartCoroutine("BotRematchAcceptActions");
        }
        void RematchRejectedByBot()
        {
            StopCoroutine("BotRematchRejectActions");
            StartCoroutine("BotRematchRejectActions");
        }

        /// <summary>
        /// Decides whether the bot asks for a rematch. Players who left, or who have at most
        /// minimumNumberOfMatchesForRematch total matches, never get asked. Otherwise a roll runs
        /// while consecutive matches are at most maxNumberOfRematchWithBot + 1. For example, with a
        /// max of 2 and a probability of 30, matches 1 to 3 roll, and a roll of 0 to 29 asks.
        /// </summary>
        public void AskForRematchByBot()
        {
            if (isYouLeft || DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches <= ClassReferencesData.instance.botData.commonData.minimumNumberOfMatchesForRematch)
            {
                askRematchByBot = false;
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.NumberOfContinousMatches <= ClassReferencesData.instance.botData.commonData.maxNumberOfRematchWithBot + 1)
            {
                int rnd;
                // Unity's integer Random.Range excludes its upper bound, so the roll is 0 to 99
                // and the percentage maps directly onto it.
                rnd = UnityEngine.Random.Range(0, 100);
                if (rnd < ClassReferencesData.instance.botData.commonData.probabilityPercentageToAskRematch)
                {
                    askRematchByBot = true;
                }
                else if (rnd >= ClassReferencesData.instance.botData.commonData.probabilityPercentageToAskRematch)
                {
                    askRematchByBot = false;
                }
            }
            else
            {
                askRematchByBot = false;
                Debug.Log("Out of Rematches");
            }
        }

        /// <summary>
        /// Reads askRematchByBot, so its result depends on AskForRematchByBot having run first. If
        /// the bot asked, it accepts. Players who left or are new are refused and isYouLeft is
        /// reset. Otherwise the same capped roll is made against probabilityPercentageForRematch.
        /// </summary>
        public void SelectRematchResponseForBot()
        {
            Debug.Log("SelectRematchResponseForBot");
            if (askRematchByBot)
            {
                rematchWithBot = true;
            }
            else if (isYouLeft || DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches <= ClassReferencesData.instance.botData.commonData.minimumNumberOfMatchesForRematch)
            {
                rematchWithBot = false;
                isYouLeft = false;
            }
            else
            {
                int rnd = UnityEngine.Random.Range(0, 100);

                if (ClassReferencesGamePlayModel.instance.gameControllerScript.NumberOfContinousMatches <= ClassReferencesData.instance.botData.commonData.maxNumberOfRematchWithBot + 1)
                {
                    if (rnd < ClassReferencesData.instance.botData.commonData.probabilityPercentageForRematch)
                    {
                        rematchWithBot = true;
                    }
                    else if (rnd >= ClassReferencesData.instance.botData.commonData.probabilityPercentageForRematch)
                    {
                        rematchWithBot = false;
                    }
                }
                else
                {
                    rematchWithBot = false;
                    Debug.Log("Out of Rematches");
                }
            }
        }

        /// <summary>
        /// When the bot did not ask first, it waits a random whole number of seconds from
        /// minTimeForRematchResponse up to, but excluding, maxTimeForRematchResponse. It then locks
        /// the result buttons and starts the bot rematch, and any UI exception is logged instead of
        /// stopping the coroutine.
        /// </summary>
        IEnumerator BotRematchAcceptActions()
        {
            if(!askRematchByBot)
            {
                int waitTime = UnityEngine.Random.Range(ClassReferencesData.instance.botData.commonData.minTimeForRematchResponse, ClassReferencesData.instance.botData.commonData.maxTimeForRematchResponse);
                yield return new WaitForSeconds(waitTime);
            }

            try
            {
                ClassReferencesUIModel.instance.resultScreenScript.newMatchButton.interactable = false;
                ClassReferencesUIModel.instance.resultScreenScript.cancelButton.interactable = false;
                ClassReferencesUIModel.instance.resultScreenScript.ShowRematchAskedByOpponent();

                MultiplayerHandler.instance.StartRematchWithBot();
            }
            catch (System.Exception e)
            {
                Debug.Log("OnRematchWithBot " + e);
            }
        }

        /// <summary>
        /// After 2 s the bot's refusal is shown on the result screen.
        /// </summary>
        IEnumerator BotRematchRejectActions()
        {
            yield return new WaitForSeconds(2f);

            try
            {
                ClassReferencesUIModel.instance.resultScreenScript.ShowRematchRejectedByOpponent();
                Debug.Log("Bot Rematch Rejected");
            }
            catch (System.Exception e)
            {
                Debug.Log("OnRematchWithBot " + e);
            }
        }

        public void OnNewPlayerJoined(SocketIOEvent e)
        {
            Debug.Log("[SocketIO] : " + e.name + " " + e.data);
        }

        /// <summary>
        /// The "Rematch" event is only logged. An opponent's request is handled through
        /// "ListenRematch".
        /// </summary>
        public void OnRematchRequest(SocketIOEvent e)
        {
            Debug.Log("[SocketIO] : " + e.name + " " + e.data);
        }

        /// <summary>
        /// While a game is running, the request is only remembered in lastRequestForRematch. At
        /// game over the prompt is shown, and in other states the request is ignored.
        /// </summary>
        public void onListeningRematch (SocketIOEvent e) 
        {
            Debug.Log ("Asked for rematch");
            if(GameManager.CreateFactory().gameState == GameModel.GameState.GameRunning)
            {
                lastRequestForRematch = true;
            }
            else if(GameManager.CreateFactory().gameState == GameModel.GameState.GameOver)
            {
                ClassReferencesUIModel.instance.resultScreenScript.ShowRematchAskedByOpponent();
            }
        }

        /// <summary>
        /// Overwrites MPData, including Task, with the server's rematch answer. A task of "accept"
        /// locks the buttons and starts the rematch, and any other value shows a refusal and clears
        /// the rematch flag.
        /// </summary>
        public void onListeningRematchResponse (SocketIOEvent e)
        {
            Debug.Log("Number Of Players " + MPData.GetInstance().Human.Count);
            String data = e.data.ToString ();
            try 
            {
                JsonUtility.FromJsonOverwrite (data, MPData.GetInstance ());
            } 
            catch (Exception x) 
            {
                Debug.Log (x);
            }
            
            // "Leave" is sent before the answer is checked, so the old circle is left in both
            // outcomes.
            sendMessage ("PublicDns", "Leave", string.Empty);
            if (MPData.GetInstance ().Task.Equals ("accept"))
            {
                ClassReferencesUIModel.instance.resultScreenScript.newMatchButton.interactable = false;
                ClassReferencesUIModel.instance.resultScreenScript.cancelButton.interactable = false;
                ClassReferencesUIModel.instance.resultScreenScript.ShowRematchAskedByOpponent();
                StartRematch ();
            } 
            else 
            {
                Instance.rematchWithRealPlayer = false;
                ClassReferencesUIModel.instance.resultScreenScript.ShowRematchRejectedByOpponent();
            }
        }

        /// <summary>
        /// Marks the rematch as a new search, so later open and close events take their search
        /// branches. It joins MPData's circle and, 0.5 s later, starts the player rematch.
        /// </summary>
        public void StartRematch () 
        {
            isRematch = true;
            ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival = true;
            JoinNewCircle ();
            StartCoroutine("OnRematchActions");
        }

        /// <summary>
        /// Sends "Join" on the match socket with MPData's circle id, the user's email and nickname.
        /// MPData must already hold the new circle id from the rematch response.
        /// </summary>
        public void JoinNewCircle () 
        {
            JoinRequestInfo joinRequestObj = new JoinRequestInfo(
                MPData.GetInstance().CID,
                DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.EmailId,
                DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.nickName
                );
            string joinRequestInfo = JsonUtility.ToJson(joinRequestObj);
            Instance.sendMessage("PublicDns", "Join", joinRequestInfo);
        }

        /// <summary>
        /// Runs 0.5 s after the Join message is emitted and then hands control to
        /// MultiplayerHandler.
        /// </summary>
        IEnumerator OnRematchActions()
        {
            yield return new WaitForSeconds(0.5f);
            MultiplayerHandler.instance.StartRematchWithPlayer();
        }
        #endregion
    }
    #endregion
}
