using System;
using System.Collections;
using UnityEngine;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;

namespace Com.Quavovel.Bowling.GameUI
{
    // The starter pack offer's count-down: from the time the pack was first shown (UserStats.PackTime, server time)
    // for the configured StarterPackTime seconds. Lives on DailyTimerPrefabs/PacksTimerPrefab.
    public class PacksTimer : HourlyBonus
    {
        public static PacksTimer Instance;

        double myTimer;
        public bool isPacksTimeFinished = true;

        int packsTimeInSeconds
        {
            get { return ClassReferencesData.instance.gameResultProgression.pushNotification.StarterPackTime; }
        }

        void Awake()
        {
            Instance = this;
        }

        IEnumerator Start()
        {
            // Made at the splash: the config data comes with the game-play scene.
            while (!ClassReferencesData.instance)
                yield return null;
            SetValues();
        }

        void Update()
        {
            if (!isPacksTimeFinished)
            {
                myTimer += Time.unscaledDeltaTime;
                CheckPacksTime();
            }
        }

        void SetValues()
        {
            DateTime start;
            isPacksTimeFinished = true;
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isPackTimerOn
                && ReadServerTime(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.PackTime, out start))
            {
                isPacksTimeFinished = false;
                myTimer = Math.Max(0, (ServerTimeNow() - start).TotalSeconds);
                CheckPacksTime();
            }
        }

        // The pack is shown for the first time: its count-down starts now.
        public void SaveCurrentTimeToServer()
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.PackTime = ServerTimeNow().ToString(ServerTimeFormat);
            myTimer = 0;
            isPacksTimeFinished = false;
            ApplicationManager.instance.SyncAll();
        }

        // After the game was paused: adds the time it was away.
        public void IncreaseTimer()
        {
            myTimer += ApplicationManager.instance.differenceInTimeForPack;
            CheckPacksTime();
        }

        void CheckPacksTime()
        {
            if (myTimer >= packsTimeInSeconds)
            {
                isPacksTimeFinished = true;
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isPackTimerOn = false;
                DashboardManager.Instance.dashboardInfo.save(false);
            }
        }

        public string timeRemainInDayTimeFormat()
        {
            return DayTimeFormat(packsTimeInSeconds - myTimer);
        }
    }
}
