/*
 * Runs the shop screen. Tab handlers switch which highlight and panel are visible, the back button
 * closes the shop and restores the screen it was opened from, and pack counting decides when the
 * promo pack notification is hidden. Awake stores the static instance and Start registers this
 * GameObject in ClassReferencesData. Each tab handler first calls ResetBtnImages, which hides
 * every highlight, panel and the background, then turns on its own pair and sets the panel flags.
 * Both OnBackButton and OnInitializationCloseOnShop end by deactivating this GameObject and the
 * ball list children held by BuyBalls.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Shop;
using Com.Quavovel.GameStateRecorder;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class ShopScreen : MonoBehaviour
    {
        #region Properties
        /// <summary>
        /// currently showing which scripts
        /// </summary>
        public bool isPacksPanelOpen { get; set; }
        /// <summary>
        /// Like isPacksPanelOpen, set by the tab handlers to record which panel is shown;
        /// OnCoinsClick clears both.
        /// </summary>
        public bool isBallsPanelOpen { get; set; }
        #endregion
        #region Variables
        /// <summary>
        /// Assigned in Awake, so the last ShopScreen to wake replaces any earlier one.
        /// </summary>
        public static ShopScreen instance;
        /// <summary>
        /// ResetBtnImages hides all nine together; the coin and diamond tabs share
        /// currencyBtnPanel.
        /// </summary>
        public Transform ballBtnBg, coinBtnBg, currencyBtnBg, packsBtnBg, ballBtnPanel, outfitsBtnPanel, currencyBtnPanel, packsbtnPanel, backgroundPanel;
        public GameObject backButtonShop;

        public GameObject topToggleGroup;
        public GameObject backButtonParent;

        public AudioClip switchTabClip;
        #endregion
        #region Methods
        /// <summary>
        /// Stopping by name before starting restarts the 0.5 s wait, so several calls close
        /// together lead to a single activation half a second after the last one.
        /// </summary>
        public void OnAnimationCompleted()
        {
            Debug.Log("OnAnimationCompleted");
            StopCoroutine("WaitAndActivate");
            StartCoroutine("WaitAndActivate");
        }
        IEnumerator WaitAndActivate()
        {
            yield return new WaitForSeconds(0.5f);
            ClassReferencesUIModel.instance.uIModelScript.DisableDifferentCamerasForShopOnly();
            BuyBalls.instance.ActivateChildFromBalls();
        }
        #region Unity Callbacks
        void Awake()
        {
            instance = this;
        }
        void OnEnable()
        {
        }
        /// <summary>
        /// PromotionalPopUpData and the user's PromotionsInfo are read at the same index, so they
        /// must be in the same order, and PromotionsInfo must be at least as long. A starter pack
        /// counts only once TotalMatches reaches its afterNumberofGames; a country pack counts
        /// whenever unclaimed; other pack types never count. Example: a starter pack that needs 5
        /// games is skipped after 3 matches, even if unclaimed.
        /// </summary>
        public int GetPackChild()
        {
            int totalPacks = 0;
            for (int i = 0; i < ClassReferencesData.instance.promotionsData.PromotionalPopUpData.Length; i++)
            {
                if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].typeofPack == Packtype.StarterPack)
                {
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches >= ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].afterNumberofGames)
                    {
                        promotionsInfo promo = DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[i];
                        // Only the exact string "0" counts as unclaimed; any other value is
                        // treated as claimed.
                        if (promo.HasClaimed == "0")
                        {
                            totalPacks++;
                        }
                    }
                }
                else if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].typeofPack == Packtype.CountryPack)
                {
                    promotionsInfo promo = DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[i];
                    if (promo.HasClaimed == "0")
                    {
                        totalPacks++;
                    }
                }
               
            }
            return totalPacks;
        }
        void Start()
        {
            ClassReferencesData.instance.shopScreen = this.gameObject;
        }
        /// <summary>
        /// Closes the shop the same way OnBackButton ends, but without sound, screen restoration or
        /// analytics.
        /// </summary>
        public void OnInitializationCloseOnShop()
        {
            this.gameObject.SetActive(false);
            BuyBalls.instance.DeactivateChildFromBasicBalls();
            BuyBalls.instance.DeactivateChildFromProBalls();
            BuyBalls.instance.DeactivateChildFromMyBagBalls();
        }
        /// <summary>
        /// The order is: refresh the home screen's shop notification, restore the screen recorded
        /// in DashboardProfile.uiscreen, then reset the shop visuals and hide the shop.
        /// </summary>
        public void OnBackButton()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");
            ClassReferencesUIModel.instance.homeScreenScript.CheckForNotificationOnShopButton();
            // GameObject.Find returns null when no object has that name, so the home screen is
            // re-shown only while no gear screen clone exists. Analytics and camera switching are
            // skipped while FTUE is 1.
            if (DashboardProfile.Instance.uiscreen == DashboardProfile.UIScreen.HomeScreen && GameObject.Find("GEARScreenCanvas(Clone)") == false)
            {
                ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.SetActive(true);
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
                {
                    if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Home Screen");
                    ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);
                }
            }
            if (CheckShopNotification.instance)
            {
                CheckShopNotification.instance.ShopNotification();
            }
            if (DashboardProfile.Instance.uiscreen == DashboardProfile.UIScreen.GamePlayScreen)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, false, false, false, false, true, false, false); // show the gameplay dashboard.
                // The analytics screen name depends on the game type, so single-player sessions
                // are logged as practice mode.
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
                {
                    if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("GamePlay Screen");
                }
                else
                {
                    if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("PracticeMode GamePlay Screen");
                }
            }
            else if (DashboardProfile.Instance.uiscreen == DashboardProfile.UIScreen.ArenaScreen)
            {
                if (SliderManager.instance != null)
                {
                    SliderManager.instance.OnSliderEnable();
                }
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
                {
                    if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Arena Screen");
                }
                // Unlike the home case, arena cameras are set up whatever the FTUE value.
                ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.ArenaScreen);
            }
            // Any exception here is only logged, so the rest of the close still runs.
            try
            {
                if (CredBonusCalculations.Instance.isCredBoostMaxedOut == true)
                {
                    CredBonusManager.Instance.VfxEnable();
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            EventManager.ParticleDestroyOnClosed();

            if (BuyBalls.instance)
            {
                BuyBalls.instance.ShowBallUpgradeScreen(false, false, false);
                // All three ball lists are put back to the same fixed anchored position.
                BuyBalls.instance.basicContents.GetComponent<RectTransform>().anchoredPosition = new Vector2(255.3f, -0.1f);
                BuyBalls.instance.proContents.GetComponent<RectTransform>().anchoredPosition = new Vector2(255.3f, -0.1f);
                BuyBalls.instance.myBagContants.GetComponent<RectTransform>().anchoredPosition = new Vector2(255.3f, -0.1f);
            }
            this.gameObject.SetActive(false);
            BuyBalls.instance.DeactivateChildFromBasicBalls();
            BuyBalls.instance.DeactivateChildFromProBalls();
            BuyBalls.instance.DeactivateChildFromMyBagBalls();
        }
        /// <summary>
        /// Hides all nine referenced objects, so after a handler turns its own pair back on, only
        /// that tab shows.
        /// </summary>
        private void ResetBtnImages()
        {
            backgroundPanel.SetActive(false);
            ballBtnBg.SetActive(false);
            coinBtnBg.SetActive(false);
            currencyBtnBg.SetActive(false);
            packsBtnBg.SetActive(false);
            ballBtnPanel.SetActive(false);
            outfitsBtnPanel.SetActive(false);
            currencyBtnPanel.SetActive(false);
            packsbtnPanel.SetActive(false);
        }
        /// <summary>
        /// With exactly one live pack, the starter flag is set if a starter pack object exists and
        /// its notification was not shown yet; otherwise the same check is made for the country
        /// pack. With more than one live pack both flags are set, and with none nothing happens.
        /// Flags are written and save(false) is called before the delayed hide starts. GetPackChild
        /// is re-run for each test.
        /// </summary>
        private void ManagePackNotification()
        {
            if (PromoPackManager.instance)
            {
                if (GetPackChild() == 1 && ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack != null && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isStarterPackNotificationShown == false)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isStarterPackNotificationShown = true;
                    DashboardManager.Instance.dashboardInfo.save(false);
                    StartCoroutine("ManageNotificationForPacks");
                }
                else if (GetPackChild() == 1 && ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPack != null && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCountryPackNotificationShown == false)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCountryPackNotificationShown = true;
                    DashboardManager.Instance.dashboardInfo.save(false);
                    StartCoroutine("ManageNotificationForPacks");
                }
                else if (GetPackChild() > 1) // this is when two packs are alive at a time
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isStarterPackNotificationShown = true;
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCountryPackNotificationShown = true;
                    DashboardManager.Instance.dashboardInfo.save(false);
                    StartCoroutine("ManageNotificationForPacks");
                }
            }
        }
        IEnumerator ManageNotificationForPacks()
        {
            // Waits ballNotificationOffTime seconds, then hides the pack icon if a
            // PacksNotification instance exists.
            yield return new WaitForSeconds(ClassReferencesData.instance.gameResultProgression.ballNotificationOffTime);
            if (PacksNotification.instance)
            {
                PacksNotification.instance.packNotificationIcon.SetActive(false);
            }
        }
        #region OnClicks
        /// <summary>
        /// Ball tab: sound, panel switch and the two ball events; analytics are logged only while
        /// ClassReferencesData.ballBasicScreen is false, and ball notifications are refreshed at
        /// the end.
        /// </summary>
        public void OnBallClick()
        {
            ResetBtnImages();
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            ballBtnBg.SetActive(true);
            ballBtnPanel.SetActive(true);
            isPacksPanelOpen = false;
            isBallsPanelOpen = true;
            backgroundPanel.SetActive(true);
            EventManager.OnSelectBallToUse();
            EventManager.OnBallRefresh();
            if (ClassReferencesData.ballBasicScreen == false)
            {
                GoogleAnalyticsV4.instance.LogScreen("Ball Basic Screen");
                BuyBalls.instance.lastCacheEvent = "Ball Basic Screen";
            }
            BuyBalls.instance.NotificationsForBalls();
        }
        /// <summary>
        /// Same panel switch and ball events as OnBallClick, without sound, analytics or
        /// notifications.
        /// </summary>
        public void OnInitializeOnBallClick()
        {
            ResetBtnImages();
            ballBtnBg.SetActive(true);
            ballBtnPanel.SetActive(true);
            isPacksPanelOpen = false;
            isBallsPanelOpen = true;
            backgroundPanel.SetActive(true);
            EventManager.OnSelectBallToUse();
            EventManager.OnBallRefresh();
        }
        public void OnPacksClick()
        {
            ResetBtnImages();
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            packsBtnBg.SetActive(true);
            packsbtnPanel.SetActive(true);
            isPacksPanelOpen = true;
            isBallsPanelOpen = false;
            ManagePackNotification();
            GoogleAnalyticsV4.instance.LogScreen("Promopack Screen");
        }
        /// <summary>
        /// The coin highlight reuses currencyBtnPanel and leaves backgroundPanel hidden;
        /// ShopManager is told CREDS here and DIAMONDS in OnDiamondsClick, which is what separates
        /// the two tabs.
        /// </summary>
        public void OnCoinsClick()
        {

            ResetBtnImages();
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            coinBtnBg.SetActive(true);
            currencyBtnPanel.SetActive(true);
            isPacksPanelOpen = false;
            isBallsPanelOpen = false;
            ShopManager._instance.shopClick(ShopItemType.CREDS);
            GoogleAnalyticsV4.instance.LogScreen("Cred Purchase Screen");
        }
        public void OnDiamondsClick()
        {
            ResetBtnImages();
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            currencyBtnBg.SetActive(true);
            currencyBtnPanel.SetActive(true);
            backgroundPanel.SetActive(true);
            isPacksPanelOpen = false;
            ShopManager._instance.shopClick(ShopItemType.DIAMONDS);
            GoogleAnalyticsV4.instance.LogScreen("Diamond Purchase Screen");
        }
        #endregion
        #endregion
        #endregion
        #region ShopScreenLayerManagement
        /// <summary>
        /// Off wins: with both arguments true the raycasters are disabled, and with both false
        /// nothing changes. Turning off the GraphicRaycaster stops the top toggles and back button
        /// from receiving clicks while they stay visible.
        /// </summary>
        public void LayermanagementOfShopScreen(bool isLayringOn, bool isLayringOff)
        {
            if (isLayringOff)
            {
                topToggleGroup.GetComponent<GraphicRaycaster>().enabled = false;
                backButtonParent.GetComponent<GraphicRaycaster>().enabled = false;
            }
            else if (isLayringOn)
            {
                topToggleGroup.GetComponent<GraphicRaycaster>().enabled = true;
                backButtonParent.GetComponent<GraphicRaycaster>().enabled = true;
            }
        }

        #endregion
    }
}
