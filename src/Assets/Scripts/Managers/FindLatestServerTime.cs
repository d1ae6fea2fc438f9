using System;
using UnityEngine;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// Keeps the server's time for the timers (cred bonus, jackpot, packs): asks the server for it and counts it on
    /// between answers. Lives on the DailyTimerPrefabs/GetLatestTimeFromServer prefab.
    /// </summary>
    public class FindLatestServerTime : MonoBehaviour
    {
        public static FindLatestServerTime instance;
        public static string latestTimeFromServer;

        GetLatestServerTime LatestTimeFromServer = new GetLatestServerTime();
        DateTime serverTime;
        float receivedAt;

        void Awake()
        {
            instance = this;
            if (DashboardManager.Instance != null)
            {
                SetServerTime(DashboardManager.Instance.dashboardInfo.ServerTime);
            }
            InvokeRepeating("CountTime", 1f, 1f);
        }

        /// <summary>
        /// Asks the server for its time; the answer also brings how far the leaderboard week has gone.
        /// </summary>
        public void LatestServerTime()
        {
            DashboardManager.Instance.GetServerTimeSync((string result) =>
            {
                if (result == null || result.Contains("Error_In_Download"))
                {
                    return;
                }
                try
                {
                    JsonUtility.FromJsonOverwrite(result, LatestTimeFromServer);
                }
                catch (Exception ex)
                {
                    Debug.Log(ex.Message);
                    return;
                }
                SetServerTime(LatestTimeFromServer.ServerTime);
                if (!string.IsNullOrEmpty(LatestTimeFromServer.elapsedTime))
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.elapsedTime = LatestTimeFromServer.elapsedTime;
                }
            });
        }

        void SetServerTime(string time)
        {
            DateTime parsed;
            if (!string.IsNullOrEmpty(time) && DateTime.TryParse(time, out parsed))
            {
                serverTime = parsed;
                receivedAt = Time.realtimeSinceStartup;
                CountTime();
            }
        }

        void CountTime()
        {
            if (serverTime == default(DateTime))
            {
                return;
            }
            latestTimeFromServer = serverTime.AddSeconds(Time.realtimeSinceStartup - receivedAt).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
