using System.Collections.Generic;
using UnityEngine;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// The player's achievements: counts what each asks for into the profile's achievement status (one entry per
    /// achievement of AchievementData, in its order), gives a star at each of its requirements (starRequirement) and
    /// counts the stars not yet claimed, which the home screen's achievement ticker shows.
    /// </summary>
    public class AchievementController : SingletonFB<AchievementController>
    {
        // The order of AchievementData.achievements: the shipped data has the first four; the others count once it has them.
        public enum AchievementType
        {
            PerfectGame,
            KnockDownPins,
            ScoreTurkeys,
            CollectBonusPins,
            ScoreStrikes,
            BuyCoolOutfits,
            OwnProBalls
        }

        /// <summary>
        /// How many achievements have stars not yet claimed.
        /// </summary>
        public int unclaimedAchievement
        {
            get
            {
                int count = 0;
                foreach (achievementStatusData.achievementStatus status in AchievementStatus())
                {
                    if (status.Claimed < status.StarAchieved)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        public void PerfectGame() { AddProgress(AchievementType.PerfectGame, 1); }
        public void KnockDownPins(int pins) { AddProgress(AchievementType.KnockDownPins, pins); }
        public void ScoreTurkeys() { AddProgress(AchievementType.ScoreTurkeys, 1); }
        public void CollectBonusPins() { AddProgress(AchievementType.CollectBonusPins, 1); }
        public void ScoreStrikes() { AddProgress(AchievementType.ScoreStrikes, 1); }
        public void BuyCoolOutfits() { AddProgress(AchievementType.BuyCoolOutfits, 1); }
        public void OwnProBalls() { AddProgress(AchievementType.OwnProBalls, 1); }

        /// <summary>
        /// The profile's achievement status, one entry per achievement of the data (a new profile gets them at zero).
        /// </summary>
        public List<achievementStatusData.achievementStatus> AchievementStatus()
        {
            ProfileData profile = DashboardManager.Instance.dashboardInfo.UserProfileData;
            if (profile.AchievementStatusData == null)
            {
                profile.AchievementStatusData = new achievementStatusData();
            }
            List<achievementStatusData.achievementStatus> list = profile.AchievementStatusData.AchievementStatus;
            while (list.Count < ClassReferencesData.instance.achievementData.achievements.Length)
            {
                achievementStatusData.achievementStatus status = new achievementStatusData.achievementStatus();
                status.ID = list.Count;
                list.Add(status);
            }
            return list;
        }

        /// <summary>
        /// The player has seen the stars of this achievement.
        /// </summary>
        public void Claim(int id)
        {
            achievementStatusData.achievementStatus status = AchievementStatus()[id];
            status.Claimed = status.StarAchieved;
            DashboardManager.Instance.dashboardInfo.save(false);
        }

        void AddProgress(AchievementType type, int amount)
        {
            Achievements[] achievements = ClassReferencesData.instance.achievementData.achievements;
            int id = (int)type;
            if (amount <= 0 || id >= achievements.Length || !achievements[id].ShowAchievement)
            {
                return;
            }
            achievementStatusData.achievementStatus status = AchievementStatus()[id];
            status.Progress += amount;
            int stars = 0;
            int[] requirement = achievements[id].starRequirement ?? new int[0];
            while (stars < requirement.Length && status.Progress >= requirement[stars])
            {
                stars++;
            }
            if (stars > status.StarAchieved)
            {
                status.StarAchieved = stars;
                Debug.Log("Achievement " + type + ": star " + stars);
            }
            DashboardManager.Instance.dashboardInfo.save(false);
        }
    }
}
