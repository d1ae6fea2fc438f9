using System;
using UnityEngine;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.Bowling.GameUI
{
    // The ball cleaning machine: a ball put in (MyStash.currentCleaningBallId) is cleaned after its cleaning time,
    // counted from UserStats.CleaningLastDoneTime (server time); then MyStash.isBallCleaned tells the bag to recharge it.
    // Lives on DailyTimerPrefabs/CleaningMachineTimerPrefab.
    public class CleaningMachineTimer : HourlyBonus
    {
        public static CleaningMachineTimer Instance;

        double myTimer;

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            SetValues();
        }

        void OnApplicationPause(bool pauseStatus)
        {
            if (!pauseStatus)
            {
                SetValues();
            }
        }

        // By the server's time as it arrives (FindLatestServerTime), not the frames since the start.
        void Update()
        {
            SetValues();
        }

        void SetValues()
        {
            DateTime start;
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCleaningMachineTimerOn
                && ReadServerTime(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.CleaningLastDoneTime, out start))
            {
                myTimer = Math.Max(0, (ServerTimeNow() - start).TotalSeconds);
                CheckCleaningTime();
            }
        }

        // The machine starts on a ball that takes the given minutes to clean.
        public void SaveCurrentTimeToServer(int cleaningTimeInMinutes)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.CleaningLastDoneTime = ServerTimeNow().ToString(ServerTimeFormat);
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.cleaningTimeInMinutes = cleaningTimeInMinutes;
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isBallCleaned = false;
            myTimer = 0;
            ApplicationManager.instance.SyncAll();
        }

        void CheckCleaningTime()
        {
            if (myTimer >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.cleaningTimeInMinutes * 60)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCleaningMachineTimerOn = false;
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isBallCleaned = true;
                DashboardManager.Instance.dashboardInfo.save(false);
            }
        }
    }
}
