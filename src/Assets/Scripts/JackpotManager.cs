using System;
using UnityEngine;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Network;

namespace Com.Quavovel.Bowling.GameUI
{
    // The carried jackpot's day: a jackpot kept from a match (UserStats.JackpotAmount, in arena JackpotArenaId) waits
    // a day from UserStats.JackpotTime (server time), then is gone; quitting a match loses it. At match start it also
    // tells the opponent this player's jackpot. Lives on DailyTimerPrefabs/JackpotTimerPrefab.
    public class JackpotManager : HourlyBonus
    {
        public static JackpotManager Instance;

        const int jackpotTimeInSeconds = 24 * 60 * 60;
        double myTimer;
        public bool isJackpotTimeFinished = true;

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            Initilize();
        }

        void Update()
        {
            if (isJackpotTimeFinished)
            {
                if (IsJackpotCarried())
                {
                    Initilize();            // a jackpot was carried since: its day starts
                }
                return;
            }
            myTimer += Time.unscaledDeltaTime;
            CheckJackpotTime();
        }

        bool IsJackpotCarried()
        {
            return DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotAmount != 0
                && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isJackpotAvailable;
        }

        // Works the jackpot's day out again from the profile (after login or a new profile).
        public void Initilize()
        {
            isJackpotTimeFinished = !IsJackpotCarried();
            if (isJackpotTimeFinished)
            {
                return;
            }
            userStatsData stats = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats;
            DateTime start;
            if (!ReadServerTime(stats.JackpotTime, out start))
            {
                start = ServerTimeNow();
                stats.JackpotTime = start.ToString(ServerTimeFormat);
                DashboardManager.Instance.dashboardInfo.save(false);
            }
            myTimer = Math.Max(0, (ServerTimeNow() - start).TotalSeconds);
            CheckJackpotTime();
        }

        // After the game was paused: adds the time it was away.
        public void IncreaseTimer()
        {
            myTimer += ApplicationManager.instance.differenceInTimeForJackpot;
            CheckJackpotTime();
        }

        void CheckJackpotTime()
        {
            if (myTimer >= jackpotTimeInSeconds)
            {
                ClearJackpot();
            }
        }

        public string timeRemainInDayTimeFormat()
        {
            return DayTimeFormat(jackpotTimeInSeconds - myTimer);
        }

        // The player quit the match: the carried jackpot is lost.
        public void JackpotLost()
        {
            ClearJackpot();
            NetworkManager.instance.CancelPushNotification(StringConstant.Jackpot_PushNotification);
        }

        void ClearJackpot()
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotAmount = 0;
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotTime = string.Empty;
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isJackpotAvailable = false;
            DashboardManager.Instance.dashboardInfo.save(false);
            isJackpotTimeFinished = true;
            myTimer = 0;
        }

        // The jackpot this player plays for (the arena's share of the entry fee and any carried one); the opponent's
        // comes from him, a bot's is the arena's share.
        public void SendJackpotToOpponent()
        {
            if (!CurrentMatchStatus.instance)
            {
                return;
            }
            ArenaManager arena = ClassReferencesUIModel.instance.arenaManagerScript;
            CurrentMatchStatus.instance.jackpotAmount_User_1 = arena.selectedArenaJackpotAmount + arena.selectedArenaOldJackpotAmount;

            GameModel.GameType gameType = ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType();
            if (gameType == GameModel.GameType.MultiPlayer)
            {
                ServerDataController.instance.SendData(ServerDataController.instance.CreateJackpotDataPacket(CurrentMatchStatus.instance.jackpotAmount_User_1));
            }
            else if (gameType == GameModel.GameType.MultiPlayer_Bot)
            {
                CurrentMatchStatus.instance.jackpotAmount_User_2 = arena.selectedArenaJackpotAmount;
            }
        }
    }
}
