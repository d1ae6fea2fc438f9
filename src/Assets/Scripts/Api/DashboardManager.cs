using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

namespace Com.Quavovel.Bowling.Api
{
    // The game's client of its server and the owner of the player's saved profile (dashboardInfo).
    public class DashboardManager : MonoBehaviour
    {
        const string ERROR_IN_DOWNLOAD = "Error_In_Download";

        private static DashboardManager _Instance;
        public static DashboardManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new GameObject(typeof(DashboardManager).Name).AddComponent<DashboardManager>();
                }
                return _Instance;
            }
        }

        public DashboardInfo dashboardInfo = new DashboardInfo();
        public OpponentProfileInfo opponentProfileInfo = new OpponentProfileInfo();

        void Awake()
        {
            if (_Instance != null && _Instance != this)
            {
                Destroy(gameObject);
                return;
            }
            _Instance = this;
            DontDestroyOnLoad(gameObject);
            LoadDashboardInfo();
        }

        void Start()
        {
            // First start: the server registers the player and gives him his userID and AC.
            if (string.IsNullOrEmpty(dashboardInfo.userID))
            {
                Post(APIConst.DASHBOARD_URL, new Registration(EmailID(), PlayerPrefs.GetString("NickName")), result =>
                {
                    if (result != ERROR_IN_DOWNLOAD)
                    {
                        dashboardInfo.update(result);
                    }
                });
            }
        }

        // A session ends when the app goes to the background: the saved profile counts it (the home screen's Facebook
        // pop-up, the seven day reward and the packs read the counts).
        void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                dashboardInfo.UserProfileData.MyStash.sessionCounter++;
                dashboardInfo.UserProfileData.MyStash.sessionCounterForPacks++;
                dashboardInfo.save(false);
            }
        }

        // The saved profile, else the new player's profile shipped with the game.
        void LoadDashboardInfo()
        {
            TextAsset data = Resources.Load("DashboardInfo", typeof(TextAsset)) as TextAsset;
            if (data != null)
            {
                JsonUtility.FromJsonOverwrite(data.text, dashboardInfo);
            }
            JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString("Dashboard_Info"), dashboardInfo);
            if (dashboardInfo.userID == null)
            {
                dashboardInfo.userID = string.Empty;
            }
        }

        string EmailID()
        {
            return PlayerPrefs.GetString("Login_Type") == LoginType.FB.ToString() ? PlayerPrefs.GetString("FBUserId") : StringConstant.DEVICE_ID;
        }

        T Authorize<T>(T auth) where T : Auth
        {
            if (string.IsNullOrEmpty(auth.userID)) auth.userID = dashboardInfo.userID;
            if (string.IsNullOrEmpty(auth.AC)) auth.AC = PlayerPrefs.GetString("AC_Key");
            if (string.IsNullOrEmpty(auth.emailID)) auth.emailID = EmailID();
            if (string.IsNullOrEmpty(auth.nickName)) auth.nickName = PlayerPrefs.GetString("NickName");
            if (auth.platform == null) auth.platform = "Android";
            if (auth.countryCode == null) auth.countryCode = "US";
            if (auth.loginType == null) auth.loginType = PlayerPrefs.GetString("Login_Type");
            return auth;
        }

        void Post(string url, object body, Action<string> callback)
        {
            Auth auth = body as Auth;
            SendRequest(string.Empty, url, JsonUtility.ToJson(auth != null ? Authorize(auth) : body), callback);
        }

        public void SendRequest(string action, string url, string json, Action<string> callback)
        {
            StartCoroutine(Request(action, url, json, callback));
        }

        IEnumerator Request(string action, string url, string json, Action<string> callback)
        {
            UnityWebRequest request = new UnityWebRequest(url, UnityWebRequest.kHttpVerbPOST);
            request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(json ?? string.Empty));
            request.downloadHandler = new DownloadHandlerBuffer();
            request.SetRequestHeader("Content-Type", "application/json");
            if (!string.IsNullOrEmpty(action))
            {
                request.SetRequestHeader("Action", action);
            }
            yield return request.SendWebRequest();

            string result = request.downloadHandler.text;
            if (request.isNetworkError || request.isHttpError)
            {
                Debug.LogWarning("Request " + action + " to " + url + " failed: " + request.error);
                result = ERROR_IN_DOWNLOAD;
            }
            if (callback != null)
            {
                callback(result);
            }
        }

        // Sends the bodies one after another; the callback hears the last answer.
        IEnumerator PostAll(string url, List<object> bodies, Action<string> callback)
        {
            string result = ERROR_IN_DOWNLOAD;
            foreach (object body in bodies)
            {
                bool done = false;
                Post(url, body, r => { result = r; done = true; });
                yield return new WaitUntil(() => done);
            }
            if (callback != null)
            {
                callback(result);
            }
        }

        public void sendSyncDataRequest(Action<string> callback)
        {
            List<object> parts = new List<object>();
            foreach (Sync_Type type in new[] { Sync_Type.UserGameData, Sync_Type.UserStats, Sync_Type.UserStash, Sync_Type.Achievement })
            {
                parts.Add(new SyncData(EmailID(), type));
            }
            if (dashboardInfo.UserProfileData.PromotionsInfo != null)
            {
                foreach (promotionsInfo promotion in dashboardInfo.UserProfileData.PromotionsInfo)
                {
                    parts.Add(new SyncData(EmailID(), Sync_Type.Promotions, promotion));
                }
            }
            parts.Add(new SyncLastUpdatedTime());
            StartCoroutine(PostAll(APIConst.DASHBOARD_URL, parts, callback));
        }

        public void SyncWithServer()
        {
            if (!string.IsNullOrEmpty(dashboardInfo.userID))
            {
                sendSyncDataRequest(null);
            }
        }

        public void syncPromoDetails(promotionsInfo promotion, Action<string> callback)
        {
            Post(APIConst.DASHBOARD_URL, new SyncData(EmailID(), Sync_Type.Promotions, promotion), callback);
        }

        public void sendFacebookRegistrationRequest(FacebookRegistration registration, Action<string> callback)
        {
            Post(APIConst.DASHBOARD_URL, registration, callback);
        }

        public void sendAppLaunchTrackingRequest(string notificationID)
        {
            Post(APIConst.DASHBOARD_URL, new AppLaunchFromNotification(notificationID), null);
        }

        public void SavePushData(PushNotificationInfo pushInfo, Action<string> callback)
        {
            Post(APIConst.DASHBOARD_URL, pushInfo, callback);
        }

        public void GetServerTimeSync(Action<string> callback)
        {
            Auth request = new Auth();
            request.Action = "SERVER_TIME";
            Post(APIConst.DASHBOARD_URL, request, result =>
            {
                if (result != ERROR_IN_DOWNLOAD)
                {
                    DashboardInfo time = new DashboardInfo();
                    JsonUtility.FromJsonOverwrite(result, time);
                    if (!string.IsNullOrEmpty(time.ServerTime))
                    {
                        dashboardInfo.ServerTime = time.ServerTime;
                    }
                }
                if (callback != null) callback(result);
            });
        }

        // Where the asset bundles are now (DashboardInfo.AssetBundleData).
        public void GetAssetBundleURL(Action<string> callback)
        {
            Post(APIConst.DASHBOARD_URL, new AssetBundleURL(), result =>
            {
                if (result != ERROR_IN_DOWNLOAD)
                {
                    dashboardInfo.updateAssetBundleURL(result);
                }
                if (callback != null) callback(result);
            });
        }

        public void GetOpponentProfileData(string userID, Action<string> callback)
        {
            Post(APIConst.DASHBOARD_URL, new OpponentFiled(userID), result =>
            {
                if (result != ERROR_IN_DOWNLOAD)
                {
                    opponentProfileInfo.update(result);
                }
                if (callback != null) callback(result);
            });
        }

        // The leaderboard screen (LeaderBoradUI) keeps the boards the server sends, also while it is hidden.
        GameUI.LeaderBoradUI LeaderBoard(string result)
        {
            return result != ERROR_IN_DOWNLOAD && GameUI.ClassReferencesUIModel.instance ? GameUI.ClassReferencesUIModel.instance.leaderBoardUI : null;
        }

        // Sends my place on the boards, then asks for the boards; the leaderboard screen keeps them.
        public void GetLeaderBoardDashboard(Action<string> callback)
        {
            Post(APIConst.LEADERBOARD_URL, new LeaderBoardDataSyc(), synced =>
            {
                Post(APIConst.LEADERBOARD_URL, new GetLeaderBoard(), result =>
                {
                    if (LeaderBoard(result)) LeaderBoard(result).SaveLeaderBoardDashboard(result);
                    if (callback != null) callback(result);
                });
            });
        }

        public void GetLatWeekLeaderBoardDashboard(Action<string> callback)
        {
            Post(APIConst.LEADERBOARD_URL, new GetLastWeekLeaderBoard(), result =>
            {
                if (LeaderBoard(result)) LeaderBoard(result).SaveLastWeekLeaderBoardDashboard(result);
                if (callback != null) callback(result);
            });
        }

        public void GetOtherPlayersRankInAllTournament(LeaderBoardType tournamentType, string uID, string currency, string countryCode, Action<string> callback)
        {
            Post(APIConst.LEADERBOARD_URL, new GetOtherPlayersRank(tournamentType, uID, currency, countryCode), callback);
        }

        public void SaveInAppOrder(string receipt, Action<string> callback)
        {
            Post(APIConst.IAP_URL, new FraudDetection(receipt, false), callback);
        }

        public void ConfirmIapBenefit(string productID, string transactionID, Action<string> callback)
        {
            Post(APIConst.IAP_URL, new IapBenefitConfirmation(productID, transactionID), callback);
        }

        public void AnalyticsScreenEvent(string screenName)
        {
            Post(APIConst.ANALYTICS_URL, new ScreenEvent(screenName), null);
        }

        public void AnalyticsClaimEvent(string activity, string rewardType, string quantity)
        {
            Post(APIConst.ANALYTICS_URL, new ClaimEvent(activity, rewardType, quantity), null);
        }
    }
}
