/*
 * Keeps one match's bookkeeping in a scene singleton: strike, spare, miss, gutter, bonus pin and
 * jackpot counts for both users, end-of-match flags, and per-frame arrays of per-turn flags for
 * the shot-data exchange. In multiplayer games, Start asks the network bot for all shot data. On
 * quit, the application hooks update the win streak; on pause, they push bot-match data to the
 * server database. ResetData clears only part of the counters.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class CurrentMatchStatus : MonoBehaviour
    {
        public static CurrentMatchStatus instance;

        // Use this for initialization
        private void Awake()
        {
            // The latest instance to wake replaces the shared reference.
            instance = this;
        }

        private void Start()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
            {
                NetworkBot.instance.AskForAllShotData();
            }
        }

        #region PUBLIC_PROPERTIES

        /// <summary>
        /// These are auto-properties, so each flag starts false and each count starts at zero until
        /// other code sets them.
        /// </summary>
        public bool isFTUE_First_Match
        {
            get;
            set;
        }

        public bool isOpponentLeft
        {
            get;
            set;
        }

        public bool isYouLeft
        {
            get;
            set;
        }

        public bool isTimeOut
        {
            get;
            set;
        }

        public bool isGameCompletedOnOpponentSide
        {
            get;
            set;
        }

        public bool isGameCompletedOnMySide
        {
            get;
            set;
        }

        public int totalStrike_User_1
        {
            get;
            set;
        }

        public int totalStrike_User_2
        {
            get;
            set;
        }

        public int totalSpare_User_1
        {
            get;
            set;
        }

        public int totalSpare_User_2
        {
            get;
            set;
        }

        public int totalMiss_User_1
        {
            get;
            set;
        }

        public int totalMiss_User_2
        {
            get;
            set;
        }

        public int totalGutter_User_1
        {
            get;
            set;
        }

        public int totalGutter_User_2
        {
            get;
            set;
        }

        public int totalBonusPin_User_1
        {
            get;
            set;
        }

        public int totalBonusPin_User_2
        {
            get;
            set;
        }

        public int jackpotAmount_User_1
        {
            get;
            set;
        }

        public int jackpotAmount_User_2
        {
            get;
            set;
        }

        public bool isSuperFrame
        {
            get;
            set;
        }

        public int totalSuperShot
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Marked Serializable so Unity stores these nested arrays and shows them in the inspector;
        /// each frame entry holds an array of turn entries.
        /// </summary>
        [Serializable]
        public class FrameStatus
        {
            public TurnStatus[] turnStatus;
        }

        [Serializable]
        public class FrameStatusForDataSent
        {
            public TurnStatusForDataSent[] turnStatus;
        }

        /// <summary>
        /// Paired with TurnStatusForDataSent, whose fields name the reverse of these two steps.
        /// </summary>
        [Serializable]
        public class TurnStatus
        {
            public bool sendCallForShotData;
            public bool receiveShotForCallData;
        }

        [Serializable]
        public class TurnStatusForDataSent
        {
            public bool receivedCallForShotData;
            public bool sentShotForCallData;
        }

        public FrameStatus[] frameStatus;
        public FrameStatusForDataSent[] frameStatusForDataSent;

        /// <summary>
        /// A new best streak is saved into LongestStreak, and WinsInARow then restarts at zero.
        /// With 5 wins in a row and a longest of 3, LongestStreak becomes 5 and WinsInARow becomes
        /// 0. If the current run does not beat the record, both values stay as they are.
        /// </summary>
        void OnApplicationQuit()
        {
            if (Api.DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.WinsInARow > Api.DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.LongestStreak)
            {
                Api.DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.LongestStreak = Api.DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.WinsInARow;
                Api.DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.WinsInARow = 0;
            }

            Debug.Log("Application Quit");
        }

        /// <summary>
        /// Acts only when the pause status is true and only in bot matches, where game-end data
        /// goes to the database; resuming does nothing here.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
                {
                    ServerDatabase.instance.UpdateGameDataOnDatabaseAtGameEnd_MatchWithBot();
                }
            }
        }

        /// <summary>
        /// Zeroes the strike, spare, miss and gutter counts for both users, while bonus pins,
        /// jackpots, super shots and the flags keep their values.
        /// </summary>
        public void ResetData()
        {
            int temp;
            
            totalGutter_User_2 = temp = 0;

            totalGutter_User_1 = temp = 0;

            totalMiss_User_2 = temp = 0;

            totalMiss_User_1 = temp = 0;

            totalSpare_User_2 = temp = 0;

            totalSpare_User_1 = temp = 0;

            totalStrike_User_2 = temp = 0;

            totalStrike_User_1 = temp = 0;            
        }
    }
}
