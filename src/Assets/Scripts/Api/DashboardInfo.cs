/*
 * Holds the player's dashboard state as received from the server, and keeps it in PlayerPrefs.
 * update takes a server JSON reply and first parses it into a scratch instance so the incoming
 * userID can be compared with the one already held by DashboardManager.Instance.dashboardInfo.
 * Only then does it overwrite that shared instance. When the ID changes, the stash and
 * achievements may be reset from a bundled default file. Push notifications are cancelled and the
 * game-play scene may be reloaded. save writes the whole object as JSON together with a
 * last-updated timestamp, which either comes from the clock or is kept from LastUpdated.
 */
using Com.Quavovel.Bowling.Network;
using System;
using UnityEngine;

namespace Com.Quavovel.Bowling.Api
{
    [System.Serializable]
    public class DashboardInfo
    {
        public string Status = null;
        public string StatusMsg = null;
        public string AC = null;
        public string userID = null;
        public string LastUpdated = null;
        public string LastUpdateNumber = null;
        public string ServerTime = null;
        public ProfileData UserProfileData;
        public AssetBaundleData AssetBundleData;
        public UpdateInfo updateInfo;
        /// <summary>
        /// A single space trims to empty, so the first update after start-up is not treated as a
        /// user change; update overwrites this field with the shared instance's userID.
        /// </summary>
        string userIdOld = " ";

        public  void update(string json)
        {
            
            Debug.LogWarning("<color=green>*** From server ****</color>" + json);
            if (string.IsNullOrEmpty(json))
            {
                Debug.Log(" Fail to  Update DashBoardInfo . Json is null or empty ");
                return;
            }
            try
            {
                // The previous ID is captured before the shared instance is overwritten below,
                // because afterwards it would already hold the new ID.
                userIdOld = DashboardManager.Instance.dashboardInfo.userID;

                DashboardInfo newInfo = new DashboardInfo();
                JsonUtility.FromJsonOverwrite(json, newInfo);

                string newUserId = newInfo.userID;
                PlayerPrefs.SetString("myUserId", newUserId);
                bool newUserDetected = false;
                // A user counts as new only if an earlier non-blank ID existed and differs; a
                // blank earlier ID means first login, not a switch.
                if (userIdOld.Trim().Length > 0 && !userIdOld.Equals(newUserId))
                {
                    newUserDetected = true;
                    Debug.Log("New userID detected");
                }

                // The reset runs only when the server reports no achievement data (compared
                // case-insensitively) for a newly detected user.
                if (newUserDetected && (newInfo.UserProfileData.AchievementStatusData.StatusMsg != null) && (newInfo.UserProfileData.AchievementStatusData.StatusMsg.ToLower() == "no data found"))
                {
                    resetMyStashAndAchievment();
                }

                JsonUtility.FromJsonOverwrite(json, DashboardManager.Instance.dashboardInfo);

                // The auth code is cached under "AC_Key", which request constructors elsewhere
                // read back.
                PlayerPrefs.SetString("AC_Key", DashboardManager.Instance.dashboardInfo.AC);

                save(false);

                if (newUserDetected)
                {
                    NetworkManager.instance.CancelAllPushNotification();
                    // if loaded splash then it will load game play screen, otherwise splashscreen will go to gameplay when splash load finished
                    if (GameSceneManager.isSplashScreenLoaded)
                    {

                        GameSceneManager.instance.LoadGamePlayScene();
                    }
                    NetworkManager.instance.askForNotificationPermission();
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("Fail to update dashboard. Exception " + e.Message);
                return;
            }
            if (Com.Quavovel.Bowling.GameUI.DashboardProfile.Instance != null)
            {
                Com.Quavovel.Bowling.GameUI.DashboardProfile.Instance.ShowDashBoard();
            }
        }
        /// <summary>
        /// With onlineSyncDoneRecently false, the stored time becomes the current UTC time in
        /// "MM-dd-yyyy HH:mm:ss" form. With true, the existing LastUpdated value is kept, so it
        /// matches a timestamp already sent to the server.
        /// </summary>
        public  void save(bool onlineSyncDoneRecently)
        {
            string newTime;
            if (!onlineSyncDoneRecently)
            {
                newTime = DateTime.UtcNow.ToString("MM-dd-yyyy HH:mm:ss");
            }
            else
            {
                newTime = LastUpdated;
            }


            PlayerPrefs.SetString("Dashboard_Info", JsonUtility.ToJson(this));
            PlayerPrefs.SetString("LastUpdated", newTime);

        }

        /// <summary>
        /// Overwrites only the AssetBundleData section. Nothing is saved, and parse errors are
        /// logged rather than rethrown.
        /// </summary>
        public  void updateAssetBundleURL(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                Debug.Log("Fail to  Update DashBoardInfo . Json is null or empty ");
                return;
            }
            try
            {
                JsonUtility.FromJsonOverwrite(json, this.AssetBundleData);
            }
            catch (System.Exception e)
            {
                Debug.LogError("download error in assetBundle " + e.Data);
            }

        }
       
        /// <summary>
        /// Replaces MyStash and AchievementStatusData with the defaults from the "DashboardInfo"
        /// text resource, then saves with a fresh timestamp. If the resource is missing, nothing
        /// changes.
        /// </summary>
        void resetMyStashAndAchievment()
        {
            Debug.Log("resetMyStashAndAchievment");
            DashboardInfo manual = new DashboardInfo();

            TextAsset data = (TextAsset)Resources.Load("DashboardInfo", typeof(TextAsset));
            if (data == null)
            {
                return;
            }
            string dataString = data.ToString();
            try
            {
                JsonUtility.FromJsonOverwrite(dataString, manual);
            }
            catch (Exception e)
            {
                // A parse failure is only logged; the copy below still runs with whatever the
                // scratch instance holds.
                Debug.Log(e);
            }
            this.UserProfileData.MyStash = manual.UserProfileData.MyStash;
            this.UserProfileData.AchievementStatusData = manual.UserProfileData.AchievementStatusData;

            Resources.UnloadAsset(data);
            save(false);
        }
    }
}
