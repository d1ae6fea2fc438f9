using UnityEngine;
using Com.Quavovel.Bowling.Data;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// The achievement screen (UI/Achievements): shows each achievement's progress towards its next star and its
    /// stars, and lets the player claim new stars.
    /// </summary>
    [RequireComponent(typeof(AchievementUIZone))]
    public class AchievementUIManager : MonoBehaviour
    {
        AchievementUIZone zone;

        void Awake()
        {
            zone = GetComponent<AchievementUIZone>();
            ClassReferencesUIModel.instance.achievementUIManager = this;
        }

        public void setAchievementScreen(bool show)
        {
            if (show)
            {
                ShowAchievements();
                GoogleAnalyticsV4.instance.LogScreen(GoogleAnalyticsConstants.ACHIEVEMENTSCREEN);
                return;
            }
            AudioManager.instance.PlayOneShotSound("CloseClip");
            bool overProfile = zone.topDarkBar.activeSelf;
            zone.topDarkBar.SetActive(false);
            gameObject.SetActive(false);
            if (ClassReferencesUIModel.instance.homeScreenScript != null)
            {
                ClassReferencesUIModel.instance.homeScreenScript.UpdateAchievementTicker();
            }
            if (!overProfile)
            {
                DashboardProfile.Instance.ShowDashBoard();
                ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);
                AvatarRotation.instance.AllowPlayerRotion();
            }
        }

        public void OnClaimButton(int id)
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            AchievementController.Instance.Claim(id);
            ShowAchievements();
        }

        void ShowAchievements()
        {
            AchievementData data = ClassReferencesData.instance.achievementData;
            var status = AchievementController.Instance.AchievementStatus();
            for (int i = 0; i < data.achievements.Length; i++)
            {
                if (!data.achievements[i].ShowAchievement)
                {
                    continue;
                }
                int[] requirement = data.achievements[i].starRequirement ?? new int[0];
                int stars = status[i].StarAchieved;
                int target = requirement.Length == 0 ? 0 : requirement[Mathf.Min(stars, requirement.Length - 1)];
                if (i < zone.progressText.Length)
                {
                    zone.progressText[i].text = Mathf.Min(status[i].Progress, target) + "/" + target;
                }
                if (i < zone.starText.Length)
                {
                    zone.starText[i].text = new System.Text.StringBuilder().Insert(0, data.achievementAsterik, stars).ToString();
                }
                if (i < zone.claimButton.Length)
                {
                    zone.claimButton[i].interactable = status[i].Claimed < stars;
                }
            }
        }
    }
}
