/*
 * Drives the popup for buying one ball: it fills in the price and stat bars, charges the player's
 * coins or diamonds, adds the ball to the stash, and closes. The class extends BallDataModel and
 * reads and fills its inherited fields, such as ballType, the prices, the text and image
 * references, myBall and currentActiveObject. A caller sets the purchase context with
 * SetPurchaseScreenType and fills the display with AssignData. BuyActionOnPurchasePopUp then
 * charges the player and hands off to BuyCompleted, which adds the ball through AddBallToMyBag and
 * ends in OnClose.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Network;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class PurchaseActions : BallDataModel
    {
        /// <summary>
        /// Set in Awake to the most recently awakened instance.
        /// </summary>
        public static PurchaseActions instance;

        /// <summary>
        /// Purchase context set by SetPurchaseScreenType. BuyCompleted checks purchaseOnShop first,
        /// so if both flags are true the shop path is taken, and if both are false the ball is not
        /// added at all.
        /// </summary>
        private bool purchaseOnShop;
        private bool purchaseOnUnlock;

        public GameObject ballParticleEffect;
        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            // The three stat labels are set only when weightText is assigned; controlText and
            // accuracyText are written under the same check.
            if (weightText != null)
            {
                weightText.text = ClassReferencesData.instance.ballData.commonData.ballPowerText;
                controlText.text = ClassReferencesData.instance.ballData.commonData.ballControlText;
                accuracyText.text = ClassReferencesData.instance.ballData.commonData.ballAccuracyText;
            }
        }

        private void OnEnable()
        {

            // Registers this popup as the dashboard's open popup. Unless the result screen is
            // showing, Basic balls switch the dashboard to the third-flag layout and Pro balls to
            // the fourth-flag layout, the same pairs used below for coin and diamond purchases.
            DashboardProfile.Instance.deActivateOpenedPopUp = gameObject;
            if (ballType == BallType.Basic && !ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, false, true, false, false, false, false, false);
            }
            else if (ballType == BallType.Pro && !ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, false, false, true, false, false,false, false);
            }

            // The particle effect turns on 0.2 seconds after each enable.
            Invoke("EnableParticleSystem", 0.2f);
        }

        private void EnableParticleSystem()
        {
            ballParticleEffect.SetActive(true);
        }

        /// <summary>
        /// Sets the fill bar sprites for the ball type, then writes the price in the currency the
        /// ball is sold for. The format groups thousands and always shows at least one digit: 12500
        /// becomes 12,500 and 0 becomes 0, with the separator taken from the current culture. The
        /// locked-ball price label is optional and is written only when assigned.
        /// </summary>
        public void AssignData()
        {
            if (ballType == BallType.Basic)
            {
                BasicBallData();
            }
            else if (ballType == BallType.Pro)
            {
                ProBallData();
            }


            if (priceType == BallData.currencyType.softCurrency)
            {
                priceOfBall.text = string.Format("{0:#,###0}", ballPriceInSoftCurrence);

                if (priceOfLockedBall != null)
                {
                    priceOfLockedBall.text = string.Format("{0:#,###0}", ballPriceInSoftCurrence);
                }
            }
            else if (priceType == BallData.currencyType.hardCurrency)
            {
                priceOfBall.text = string.Format("{0:#,###0}", ballPriceInHardCurrency);

                if (priceOfLockedBall != null)
                {
                    priceOfLockedBall.text = string.Format("{0:#,###0}", ballPriceInHardCurrency);
                }
            }

            Debug.Log("PurchaseActions AssignData");
        }

        private void BasicBallData()
        {
            // The chained assignment gives the power, accuracy and control bars the same sprite;
            // ProBallData does the same with the Pro sprite.
            powerFillBar.sprite = accuracy.sprite = control.sprite = ClassReferencesData.instance.ballDataReferences.commonData.basicFillBar;
        }

        private void ProBallData()
        {
            powerFillBar.sprite = accuracy.sprite = control.sprite = ClassReferencesData.instance.ballDataReferences.commonData.proFillBar;
        }

        /// <summary>
        /// Does nothing when offline. Otherwise it plays the purchase sound. If the balance in the
        /// ball's currency covers the price, it charges the player, moves to the upgrade screen
        /// unless results are showing, lowers a notification counter and completes the buy. With
        /// too little balance the popup stays open, and the shop notification refresh and
        /// first-match analytics below run either way.
        /// </summary>
        public void BuyActionOnPurchasePopUp()
        {
            if (!NetworkManager.internetReachability)
            {
                return;
            }

            AudioManager.instance.PlayOneShotSound("BallPurchase");
            if (priceType == BallData.currencyType.softCurrency)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency >= ballPriceInSoftCurrence)
                {
                    if (!ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf)
                    {
                        DashboardProfile.Instance.ShowDashboardElements(false, false, true, false, false, false, false, false);
                    }
                   
                    // Coins are taken before BuyCompleted adds the ball and syncs.
                    DashboardProfile.Instance.SubtractCoins(ballPriceInSoftCurrence, 4);
                    if (!ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf)
                    {
                        ClassReferencesUIModel.instance.uIcontrollerScript.ShowBallUpgradeScreen(false, false, true);
                    }
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls--;
                    Debug.LogError("notificationCountOfBasicBalls "+ DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls);
                    BuyCompleted();
                }
            }
            else if (priceType == BallData.currencyType.hardCurrency)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency >= ballPriceInHardCurrency)
                {
                    if (!ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf)
                    {
                        DashboardProfile.Instance.ShowDashboardElements(false, false, false, true, false, false, false, false);
                    }
                   
                    DashboardProfile.Instance.SubtractDiamonds(ballPriceInHardCurrency, 2);
                    if (!ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf)
                    {
                        ClassReferencesUIModel.instance.uIcontrollerScript.ShowBallUpgradeScreen(false, false, true);
                    }
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls--;
                    // Diamond purchases lower the pro-ball counter and notify the achievement
                    // controller.
                    AchievementController.Instance.OwnProBalls();
                    BuyCompleted();
                }
            }
            CheckShopNotification.instance.ShopNotification();

            // TotalMatches equal to 1 marks the player's first match; only then are the tap events
            // logged.
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches == 1)
            {
                DashboardManager.Instance.AnalyticsScreenEvent("Tap to buy button to purchase ball");
                GoogleAnalyticsV4.instance.LogScreen("Tap to buy button to purchase ball");
            }
        }

        /// <summary>
        /// Adds the ball according to the purchase context, and on the shop path also refreshes
        /// dashboard details when a DashboardProfile exists. OnClose runs in every case, which
        /// destroys the popup.
        /// </summary>
        private void BuyCompleted()
        {
            if (purchaseOnShop)
            {
                AddBallToMyBag();
                if (DashboardProfile.Instance != null)
                {
                    DashboardProfile.Instance.ApplyDetails();
                }
            }
            else if (purchaseOnUnlock)
            {
                AddBallToMyBag();
            }
            OnClose();
        }

        /// <summary>
        /// Fills myBall with a full charge and auto recharge set to "N". It appends the ball to the
        /// stash unless a ball of that type and name is already there, then syncs.
        /// </summary>
        void AddBallToMyBag()
        {
            myBall.ballName = ballNameInList;
            myBall.ballType = ballType.ToString();
            myBall.chargeRemaining = fullCharge;
            myBall.autoRecharge = "N";

            if (!MyBag.instance.isBallAvailableInDashboard(myBall.ballType, myBall.ballName))
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Add(myBall);
            }

            ApplicationManager.instance.SyncAll();

            if (purchaseOnShop)
            {
                // On the shop path, currentActiveObject is destroyed and replaced by an owned-ball
                // element at sibling index 0. The element gets the last stash index, which is
                // where Add places a newly appended ball.
                Destroy(currentActiveObject);
                MyBag.instance.GenerateMyBagForShop(ballType, ballNameInList, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count - 1,0);
            }
            else if (purchaseOnUnlock)
            {
                MyBag.instance.GenerateMyBagForShop(ballType, ballNameInList, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count - 1,0);
                // On the unlock path the existing element is kept and switched to its owned state:
                // the buy button and in-use text are hidden, the use button and auto-recharge
                // panel are shown, and OnUse is called on it.
                BallUnlockElement ballUnlockScript = currentActiveObject.GetComponent<BallUnlockElement>();

                ballUnlockScript.buyButtonGO.SetActive(false);
                ballUnlockScript.inUseText.gameObject.SetActive(false);
                ballUnlockScript.useButton.SetActive(true);
                ballUnlockScript.autoRechargePanel.SetActive(true);
                ballUnlockScript.isPurchased = true;
                ballUnlockScript.OnUse();
            }

            try
            {
                // Reports the purchase with the price, the currency name in upper case
                // (softCurrency becomes SOFTCURRENCY) and the ball name, serialized with
                // JsonUtility. The reply is only logged. Any exception while building or sending
                // is caught and logged, so BuyCompleted still reaches OnClose.
                GetPurchaseData purchaseData = new GetPurchaseData(ballPriceInAnyCurrency.ToString(), priceType.ToString().ToUpper(), myBall.ballName);
                string jSonData = JsonUtility.ToJson(purchaseData);
                DashboardManager.Instance.SendRequest("PURCHASE", APIConst.PURCHASE_ITEMS_URL, jSonData, (result) =>
                {
                    Debug.Log("Data : " + result);
                });
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
        }

        /// <summary>
        /// Plays the close sound and logs first-match analytics. It restarts slider scrolling if a
        /// SliderManager exists and restores the dashboard layout unless the result screen is
        /// showing.
        /// </summary>
        public void OnClose()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches == 1)
            {
                DashboardManager.Instance.AnalyticsScreenEvent("Tap on close button to close purchase ball popup");
                if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Tap on close button to close purchase ball popup");
            }
            if (SliderManager.instance != null)
            {
                SliderManager.instance.StartScollingOnEnable();
            }

            if (!ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
            }

            // If reaching the shop's back button throws, the catch still destroys the popup.
            // Destroy is deferred to the end of the frame, so the log call after this block still
            // runs.
            try
            {
                ShopScreen.instance.backButtonShop.SetActive(true);
                Destroy(gameObject);
            }
            catch (System.Exception)
            {
                Destroy(gameObject);
            }

            GoogleAnalyticsV4.instance.LogScreen(" Game Result Screen");
        }

        /// <summary>
        /// Sets the context read by BuyCompleted and AddBallToMyBag. Until it is called both flags
        /// are false, and a completed purchase closes the popup without adding the ball.
        /// </summary>
        public void SetPurchaseScreenType(bool isPurchaseOnShop, bool isPurchaseOnUnlock)
        {
            purchaseOnShop = isPurchaseOnShop;
            purchaseOnUnlock = isPurchaseOnUnlock;
        }
    }
}
