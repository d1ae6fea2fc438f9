/*
 * Defines Sync, an empty base class over Auth that the sync requests derive from. Its subclasses
 * send a last-updated timestamp or one serialized profile section. SyncLastUpdatedTime also writes
 * its timestamp back into the shared dashboard and saves it, keeping local and server times equal.
 */
using System;
using UnityEngine;

namespace Com.Quavovel.Bowling.Api
{
    public class Sync : Auth
    {

    }

    public class SyncLastUpdatedTime : Sync
    {
        public string lastUpdated = null;
        public string SyncType = null;

        public SyncLastUpdatedTime()
        {
            lastUpdated = DateTime.UtcNow.ToString("MM-dd-yyyy HH:mm:ss");
            Action = RequestType.SYNC_DATA.ToString();
            SyncType = "LastUpdate";
            DashboardManager.Instance.dashboardInfo.LastUpdated = lastUpdated;
            // Passing true makes save keep the LastUpdated just set, so the stored time matches
            // the one sent.
            DashboardManager.Instance.dashboardInfo.save(true);
        }
    }

    public class SyncData : Sync
    {

        public string SyncType = null;
        public string data = null;

        /// <summary>
        /// If pInfo is given, it is serialized as the data and syncType only labels the request;
        /// otherwise data is the profile section that syncType selects.
        /// </summary>
        public SyncData(string email, Sync_Type syncType, promotionsInfo pInfo = null)
        {

            emailID = email;
            Action = RequestType.SYNC_DATA.ToString();
            SyncType = syncType.ToString();
            if (pInfo == null)
            {
                data = GetSyncData(syncType);
            }
            else
            {
                data = GetPromotionsSyncData(pInfo);
                Debug.Log("PINFO " + pInfo);
            }
        }

        string GetPromotionsSyncData(promotionsInfo pInfo)
        {
            string promotionData = JsonUtility.ToJson(pInfo);
            return promotionData;
        }

        string GetSyncData(Sync_Type syncType)
        {
            string syncData = string.Empty;

            ProfileData myProfileData = DashboardManager.Instance.dashboardInfo.UserProfileData;
            // Milliseconds since the Unix epoch in UTC; for example, 1.5 s past the epoch gives
            // 1500.
            long unixTimestamp = (long)(System.DateTime.UtcNow.Subtract(new System.DateTime(1970, 1, 1))).TotalMilliseconds;

            switch (syncType)
            {

                case Sync_Type.UserGameData:
                    // The timestamp is written onto the shared profile object itself, so it stays
                    // there after the JSON is built.
                    myProfileData.UserGameData.timestamp = string.Empty + unixTimestamp;
                    syncData = JsonUtility.ToJson(myProfileData.UserGameData);
                    break;
                case Sync_Type.UserStats:
                    myProfileData.UserStats.timestamp = string.Empty + unixTimestamp;
                    syncData = JsonUtility.ToJson(myProfileData.UserStats);
                    break;
                case Sync_Type.UserStash:
                    myProfileData.MyStash.timestamp = string.Empty + unixTimestamp;
                    syncData = JsonUtility.ToJson(myProfileData.MyStash);
                    break;
                case Sync_Type.Achievement:
                    myProfileData.AchievementStatusData.timestamp = string.Empty + unixTimestamp;
                    syncData = JsonUtility.ToJson(myProfileData.AchievementStatusData);
                    break;
                // Promotions returns an empty string here; promotion data only arrives through the
                // pInfo path.
                case Sync_Type.Promotions:
                    break;
                default:
                    Debug.LogError("Some type is defined which is not handed in this switch statement...plz fix");
                    // An unhandled type pauses the editor and returns an empty string.
                    UnityEngine.Debug.Break();
                    break;
            }

            return syncData;
        }
    }

    /// <summary>
    /// Standalone request for an opponent's data, keyed by that opponent's user ID.
    /// </summary>
    public class OpponentFiled
    {
        public string userID = null;
        public string AC = null;
        public string Action = null;
        public OpponentFiled(string oppUserId)
        {
            Action = "OPPONENT";
            userID = oppUserId;
            AC = PlayerPrefs.GetString("AC_Key");

        }
    }
}
