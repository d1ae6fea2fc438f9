using Com.Quavovel.Bowling.Api;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    // The top bar over every screen: the player's picture, name, level, coins and diamonds (filled by DashboardUIScript).
    public class DashboardProfile : DashboardUIScript
    {
        public enum UIScreen
        {
            HomeScreen,
            ArenaScreen,
            GamePlayScreen
        }

        public static DashboardProfile Instance;

        public UIScreen uiscreen = UIScreen.HomeScreen;
        public GameObject DashBoard;
        public GameObject UICamera;
        // The popup open under the bar, set by the screen that opened it.
        public GameObject destroyOpenedPopUp;
        public GameObject deActivateOpenedPopUp;
        CoinsNDiamondCounter coinsCounter;

        public Text noOfcoins { get { return coinsText; } }

        float cameraDepth;

        void Awake()
        {
            Instance = this;
            coinsCounter = GetComponent<CoinsNDiamondCounter>();
            if (coinsCounter == null)
            {
                coinsCounter = gameObject.AddComponent<CoinsNDiamondCounter>();
            }
            Camera uiCamera = UICamera.GetComponent<Camera>();
            if (uiCamera != null)
            {
                cameraDepth = uiCamera.depth;
            }
        }

        public void ShowDashBoard()
        {
            DashBoard.SetActive(true);
            ApplyDetails();
        }

        public void ApplyDetails()
        {
            coinsCounter.StopAllCoroutines();
            ApplyPlayerDetails();
        }

        // Which parts of the bar a screen shows: over a popup (no shop buttons), all, coins only, diamonds only,
        // the profile only, the game play (coins and diamonds), back home (all), over achievements (no shop buttons).
        public void ShowDashboardElements(bool popUp, bool all, bool coins, bool diamonds, bool profile, bool gamePlay, bool home, bool achievements)
        {
            bool whole = all || home;
            bool shown = whole || popUp || coins || diamonds || profile || gamePlay || achievements;
            DashBoard.SetActive(shown);
            BG.SetActive(whole || popUp || achievements);
            playerProfilePanel.SetActive(whole || popUp || profile || achievements);
            coinImage.SetActive(whole || popUp || coins || gamePlay || achievements);
            diamondImage.SetActive(whole || popUp || diamonds || gamePlay || achievements);
            coinPlusButton.SetActive(whole || coins);
            diamondPlusButton.SetActive(whole || diamonds);
            if (shown)
            {
                ApplyDetails();
            }
        }

        // The bar's camera below the popups, above them, or back at its own depth.
        public void CameraDepthSetting(bool belowPopUps, bool abovePopUps, bool normal)
        {
            Camera uiCamera = UICamera.GetComponent<Camera>();
            if (uiCamera == null)
            {
                return;
            }
            if (belowPopUps)
            {
                uiCamera.depth = cameraDepth - 2;
            }
            else if (abovePopUps)
            {
                uiCamera.depth = cameraDepth + 2;
            }
            else if (normal)
            {
                uiCamera.depth = cameraDepth;
            }
        }

        public void AddCoins(float amount, float time)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency += (int)amount;
            DashboardManager.Instance.dashboardInfo.save(false);
            if (coinsCounter.isActiveAndEnabled)
            {
                coinsCounter.StopAllCoroutines();
                coinsCounter.AddCoins(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency);
            }
            else
            {
                ApplyDetails();
            }
        }

        public void SubtractCoins(float amount, float time)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency -= (int)amount;
            DashboardManager.Instance.dashboardInfo.save(false);
            ApplyDetails();
        }

        public void AddDiamond(float amount, float time)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency += (int)amount;
            DashboardManager.Instance.dashboardInfo.save(false);
            ApplyDetails();
        }

        public void SubtractDiamonds(float amount, float time)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency -= (int)amount;
            DashboardManager.Instance.dashboardInfo.save(false);
            ApplyDetails();
        }
    }
}
