/*
 * Defines request objects for leaderboards, tournament rewards, screen and claim events, opponent
 * lookups and purchase logging. Each constructor fills its fields from the shared DashboardManager
 * dashboard info and from PlayerPrefs, including the cached "AC_Key" auth code and the stored
 * login type. A fixed Action string picks the server operation. Most classes derive from Sync; a
 * few standalone ones declare their own Action and ID fields instead.
 */
using Facebook.Unity;
using UnityEngine;

namespace Com.Quavovel.Bowling.Api
{
    public class GetLeaderBoard : Sync
    {
        public string fbdata = null;
        public GetLeaderBoard()
        {
            // Facebook logins are identified by the stored Facebook user ID, and all other logins
            // by the device ID.
            if (PlayerPrefs.GetString("Login_Type") == LoginType.FB.ToString())
            {
                this.emailID = PlayerPrefs.GetString("FBUserId");

            }
            else
            {
                this.emailID = StringConstant.DEVICE_ID;
            }
            this.userID = DashboardManager.Instance.dashboardInfo.userID;
            this.countryCode = "US";
            if (PlayerPrefs.GetString("Login_Type") == LoginType.FB.ToString())
            {

                this.fbdata = FBData.GetFriendData();
                Debug.LogError("Improtant" + FBData.GetFriendData());
            }
            else
            {
                // Non-Facebook players send a single space instead of friend data.
                this.fbdata = " ";
            }

            Debug.LogError("Improtant" + FBData.GetFriendData());
            this.Action = "GET";
            this.AC = PlayerPrefs.GetString("AC_Key");
        }
    }
    /// <summary>
    /// Builds the player's own leaderboard entry: title, nickname, tournament currency, picture and
    /// level.
    /// </summary>
    public class LeaderBoardDataSyc : Sync
    {
        public string xp = null;
        public string pic_URL = null;
        public int tournamentCurrency = 0;
        public string title = null;
        public LeaderBoardDataSyc()
        {
            if (PlayerPrefs.GetString("Login_Type") == LoginType.FB.ToString())
            {
                this.emailID = PlayerPrefs.GetString("FBUserId");
            }
            else
            {
                this.emailID = StringConstant.DEVICE_ID;
            }
            this.Action = "SYNC_DATA";
            title = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.PlayerTitle;
            userID = DashboardManager.Instance.dashboardInfo.userID;
            countryCode = "US";
            nickName = PlayerPrefs.GetString("NickName");
            tournamentCurrency = DashboardManager.Instance.dashboardInfo.UserProfileData.leaderBoardCurrency;
            if (PlayerPrefs.GetString("Login_Type") == LoginType.FB.ToString())
            {
                pic_URL = FBData.playerImgUrl;
            }
            else
            {
                pic_URL = " ";
            }

            // The xp field carries the level computed from total XP by
            // LevelManager.FindPlayerLevel, not the raw XP value.
            xp = LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP).ToString();
            AC = PlayerPrefs.GetString("AC_Key");
            platform = "Android";
        }
    }
    public class GetTournamentReward : Sync
    {

        public GetTournamentReward()
        {
            this.userID = DashboardManager.Instance.dashboardInfo.userID;
            this.Action = "GET_REWARD";
            this.AC = PlayerPrefs.GetString("AC_Key");
        }
    }

    /// <summary>
    /// Standalone rank query that maps the leaderboard type to an Action string. Season and
    /// Championship share "QUALIFIER_CHAMPION_RANK", and any other type leaves Action null.
    /// </summary>
    public class GetOtherPlayersRank
    {

        public string rewardType;
        public string tournamentCurrency = null;
        public string countryCode;
        public string Action = null;
        public GetOtherPlayersRank(LeaderBoardType tournamentType, string uID, string currency, string countryCode)
        {
            this.tournamentCurrency = currency.ToString();
            this.countryCode = countryCode;
            if (tournamentType == LeaderBoardType.School)
            {
                this.Action = "SCHOOL_RANK";
            }
            else if (tournamentType == LeaderBoardType.World)
            {

                this.Action = "WORLD_RANK";
            }
            else if (tournamentType == LeaderBoardType.Season)
            {
                this.Action = "QUALIFIER_CHAMPION_RANK";
            }
            else if (tournamentType == LeaderBoardType.Championship)
            {
                this.Action = "QUALIFIER_CHAMPION_RANK";
            }

        }
    }


    /// <summary>
    /// Unlike GetLeaderBoard, this picks the identity by whether FBData.userid is set, and picks
    /// friend data by the live FB.IsLoggedIn state rather than the stored login type.
    /// </summary>
    public class GetLastWeekLeaderBoard : Sync
    {

        public string fbdata = null;
        public GetLastWeekLeaderBoard()
        {
            if (FBData.userid != null)
            {
                this.emailID = FBData.userid;
            }
            else
            {
                this.emailID = StringConstant.DEVICE_ID;
            }

            this.userID = DashboardManager.Instance.dashboardInfo.userID;
            this.countryCode = "US";
            if (FB.IsLoggedIn)
            {
                this.fbdata = FBData.GetFriendData();
            }
            else
            {
                this.fbdata = " ";
            }
            this.Action = "GET_PREVIOUS";
            this.AC = PlayerPrefs.GetString("AC_Key");
        }

    }

    /// <summary>
    /// Reports a store claim. The class declares its own Action, userID and Ac fields, and its
    /// constructor sets those rather than any inherited ones.
    /// </summary>
    public class ClaimEvent : Sync
    {
        public string Action;
        public string userID;
        public string activity;
        public string rewardType;
        public string quantity;
        public string Ac;
        public ClaimEvent(string acti, string type, string quan)
        {

            rewardType = type;
            userID = DashboardManager.Instance.dashboardInfo.userID;
            activity = acti;
            quantity = quan;
            Action = "STORE_CLAIMED";
            Ac = PlayerPrefs.GetString("AC_Key");

        }
    }

    /// <summary>
    /// Records a first-time-experience step under the "FTUE" action, tagged with the given screen
    /// name.
    /// </summary>
    public class ScreenEvent : Sync
    {
        public string Action;
        public string userID;

        public string screenName;
        public string Ac;
        public ScreenEvent(string nameofScreen)
        {

            screenName = nameofScreen;
            userID = DashboardManager.Instance.dashboardInfo.userID;
            Action = "FTUE";
            Ac = PlayerPrefs.GetString("AC_Key");
        }
    }

    /// <summary>
    /// Standalone request asking the server to remove a tournament reward of the given type for the
    /// current user.
    /// </summary>
    public class DeleteTournamentReward
    {

        public string Action;
        public string userID;
        public string rewardType;
        public string AC;
        public DeleteTournamentReward(string type)
        {
            rewardType = type;
            Action = "REMOVE_REWARD";
            userID = DashboardManager.Instance.dashboardInfo.userID;
            AC = PlayerPrefs.GetString("AC_Key");
        }
    }

    /// <summary>
    /// Logs a purchase of a named item with its amount and purchase type under the "PURCHASE"
    /// action.
    /// </summary>
    public class GetPurchaseData : Sync
    {

        public string amount;
        public string purchaseType;
        public string itemName;
        public GetPurchaseData(string amount, string purchesType, string itemName)
        {

            this.Action = "PURCHASE";
            this.userID = DashboardManager.Instance.dashboardInfo.userID;
            this.amount = amount;
            this.purchaseType = purchesType;
            this.itemName = itemName;

            this.AC = PlayerPrefs.GetString("AC_Key");
        }

    }
}
