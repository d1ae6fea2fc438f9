using System.Collections;
using System;
using UnityEngine;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// The cred boost (hourly bonus) count: the time since the bonus was last claimed, how long it takes to fill and
    /// the coins it gives at the player's level. CredBonusManager is its UI. Lives on DailyTimerPrefabs/CredBonusPrefab.
    /// </summary>
    public class CredBonusCalculations : HourlyBonus
    {
        public static CredBonusCalculations Instance;

        public double myTimer;
        public int bonusTimeInSeconds;
        public int maxAffordableCurrency;
        public bool isCredBoostMaxedOut;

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
            myTimer += Time.unscaledDeltaTime;
        }

        /// <summary>
        /// Works the count out again from the profile: the last claim against the server's time.
        /// </summary>
        public void SetValues()
        {
            GameResultProgressionData progression = ClassReferencesData.instance.gameResultProgression;
            userStatsData stats = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats;
            bonusTimeInSeconds = progression.credBoostData.bonusTimeInMinutes * 60;
            int level = Mathf.Clamp(LevelManager.FindPlayerLevel(stats.XP), 0, progression.progressionData.level.Length - 1);
            maxAffordableCurrency = progression.progressionData.level[level].dailyCredBonus;

            DateTime lastOpen;
            if (stats.CredBoostClaim != "YES" || !ReadServerTime(stats.CredBonusLastOpen, out lastOpen))
            {
                myTimer = bonusTimeInSeconds;
            }
            else
            {
                myTimer = Math.Max(0, (ServerTimeNow() - lastOpen).TotalSeconds);
            }
            CheckCredBoostMaxeOutBool();
        }

        /// <summary>
        /// After a new login: counts from the new profile and restarts the bonus UI.
        /// </summary>
        public void ReInitilize()
        {
            SetValues();
            if (CredBonusManager.Instance)
            {
                CredBonusManager.Instance.ReInitilize();
                CredBonusManager.Instance.ManualStart();
            }
        }

        public void CheckCredBoostMaxeOutBool()
        {
            isCredBoostMaxedOut = myTimer >= bonusTimeInSeconds;
        }

        /// <summary>
        /// The time left until the bonus is full, as HH:MM:SS.
        /// </summary>
        public string timeRemainInDayTimeFormat()
        {
            return DayTimeFormat(bonusTimeInSeconds - (int)myTimer);
        }
    }
}
