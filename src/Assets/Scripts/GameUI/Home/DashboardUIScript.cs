/*
 * Fills the dashboard header (picture, name, title, level, XP bar, coins and diamonds) from
 * DashboardManager's profile data each time the object is enabled; ApplyPlayerDetails can also be
 * called directly to refresh it.
 */
using System;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class DashboardUIScript : MonoBehaviour
    {
        public GameObject BG;
        public GameObject playerProfilePanel;
        public GameObject coinImage;
        public GameObject coinPlusButton;
        public GameObject diamondImage;
        public GameObject diamondPlusButton;
        public Text playerName, playerTitle, levelText, coinsText, dimondsText;
        public RawImage playerPicture;
        public Image xpSlider;

        void OnEnable()
        {
            ApplyPlayerDetails();
        }
        public void ApplyPlayerDetails()
        {
            // The picture falls back to the Avatar/DefaultPicture resource both when profile_pic
            // is null and when reading it throws, for example if part of the profile chain is
            // missing. Only this lookup is inside the try.
            try
            {
                playerPicture.texture = DashboardManager.Instance.dashboardInfo.UserProfileData.fbProfileData.profile_pic == null ? Resources.Load("Avatar/DefaultPicture") as Texture : DashboardManager.Instance.dashboardInfo.UserProfileData.fbProfileData.profile_pic;
            }
            catch (Exception)
            {
				Debug.Log("Player picture is not availabe");
                playerPicture.texture = Resources.Load("Avatar/DefaultPicture") as Texture;
            }
            playerName.text = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.nickName;
            playerTitle.text = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.PlayerTitle;
            // The level is derived from total XP by LevelManager, and the bar's fill comes from
            // LevelManager.GetXPRatio; Image.fillAmount clamps to 0..1.
            levelText.text = LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP).ToString();
            // The #,###0 pattern inserts the current culture's group separators and always prints
            // at least one digit: 1234567 becomes "1,234,567" and 0 becomes "0".
            coinsText.text =string.Format("{0:#,###0}",DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency);
            xpSlider.fillAmount = LevelManager.GetXPRatio();
            dimondsText.text = string.Format("{0:#,###0}",DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency);
        }
    }
}
