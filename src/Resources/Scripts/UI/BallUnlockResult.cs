/*
 * Builds the ball-unlocked popup after a match. Start finds every ball whose required level equals
 * the player's current level from XP. SetPopUpView then shows the one- or two-ball panel and
 * creates a BallUnlockElement card for each match. GenerateBallUnlockElement picks the tier prefab
 * through GenerateElement, copies names, prices, sprites and stat fills from the ball database
 * onto the card, and calls the card's AssignData last. The static instance, set in Awake, lets
 * each card reach the continue buttons, and per-tier unlock counts gathered while cards are built
 * are added to the shop notification counts when Continue is pressed.
 */
using System;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class BallUnlockResult : MonoBehaviour
    {
        #region VARIABLES
        #region PUBLIC_VARS

        // Base gameObjects containing pair of 3 elements
        public GameObject oneBallUnlockPanel;
        public GameObject twoBallsUnlockPanel;
        public GameObject parentOneBallPanel;
        public GameObject parentTwoBallPanel;
        /// <summary>
        /// Both continue buttons are switched on by each card's LockAnimation through the static
        /// instance.
        /// </summary>
        public GameObject oneBallPanelContinueButton;
        public GameObject twoBallPanelContinueButton;

        #endregion

        #region PRIVATE_VARS

        /// <summary>
        /// Holds the most recently instantiated card; GenerateElement overwrites it for each card.
        /// </summary>
        private GameObject newGameObject;
        private BallData ballDataScript;
        private BallData ballDataReferences;
        /// <summary>
        /// Set by GenerateElement and read right after in GenerateBallUnlockElement, so each card
        /// is filled before the next one is generated.
        /// </summary>
        private BallUnlockElement ballUnlockElementScript;
        /// <summary>
        /// Parent for new cards, chosen in SetPopUpView before any card is generated.
        /// </summary>
        private GameObject parentContent;
        // Pair of 3 elements created
        private MyUnlockingBall myUnLockingBall = new MyUnlockingBall();
        /// <summary>
        /// Filled by index in Start, not appended, so it must already hold at least as many entries
        /// as there are balls unlocked at this level.
        /// </summary>
        public List<MyUnlockingBall> unlockingBall;

        /// <summary>
        /// Number of matches found in Start; SetPopUpView only acts when it is 1 or 2.
        /// </summary>
        private int unlockingBallCounter = 0;
        /// <summary>
        /// Per-tier counts of cards built, added to the shop notification counts in
        /// BallNotificationHandler.
        /// </summary>
        private int basicBallUnlockNumber;
        private int proBallUnlockNumber;

        private int indexValue;
        #endregion

        /// <summary>
        /// Each popup assigns itself in Awake, so the most recently awakened popup is the one cards
        /// reach.
        /// </summary>
        public static BallUnlockResult instance = null;
        #endregion

        #region PUBLIC_CLASSES
        /// <summary>
        /// Serializable so the entries of the public list can be edited in the Inspector.
        /// </summary>
        [Serializable]
        public class MyUnlockingBall
        {
            public BallType ballType;
            public string ballName;
        }

        #endregion

        /// <summary>
        /// This variable is used to index the value to 0 & above
        /// </summary>
        public int thisIndex
        {
            get { return indexValue; }
            set
            {
                // Negative values clamp to 0: a stat of 0 gives 0 - 1 = -1, which is stored as 0,
                // so it reads the same fill as a stat of 1.
                if (value < 0)
                {
                    indexValue = 0;
                }
                else
                {
                    indexValue = value;
                }
            }
        }
        void Awake()
        {
            instance = this;
        }
        void OnEnable()
        {
            // The first-match event is sent only when the player has exactly one match; the screen
            // log below is sent on every enable.
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches == 1)
            {
                DashboardManager.Instance.AnalyticsScreenEvent("Ball unlocked popup");
            }
            //4thKPI
            GoogleAnalyticsV4.instance.LogScreen("Ball Unlocked PopUp");

        }
        void Start()
        {
            ballDataScript = ClassReferencesData.instance.ballData;
            ballDataReferences = ClassReferencesData.instance.ballDataReferences;

            //  Find list entry with required level
            for (int k = 0; k < ballDataScript.ballDatabase.Count; k++)
            {
                // Every tier and every ball is checked, the player's level is recomputed from XP
                // for each entry, and matches are stored in database order.
                foreach (BallData.BallInfoData t in ballDataScript.ballDatabase[k].ballInfoList)
                {
                    if (t.levelRequiredValue == LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP))
                    {
                        unlockingBall[unlockingBallCounter].ballType = t.ballType;
                        unlockingBall[unlockingBallCounter].ballName = t.ballNameText;
                        unlockingBallCounter++;
                    }
                }
            }
            // The dashboard profile is refreshed only if it exists, and this happens before the
            // panels are set up.
            if (DashboardProfile.Instance != null)
                DashboardProfile.Instance.ApplyDetails();
            SetPopUpView();
        }
        void SetPopUpView()
        {
            // Exactly one match uses the one-ball panel and exactly two use the two-ball panel;
            // any other count, including zero, leaves both panels as they are and builds no cards.
            if (unlockingBallCounter == 1)
            {
                twoBallsUnlockPanel.SetActive(false);
                oneBallUnlockPanel.SetActive(true);
                // parentContent must be set before GenerateBallUnlockElement, because
                // GenerateElement parents the new card to it.
                parentContent = parentOneBallPanel;
                GenerateBallUnlockElement(unlockingBall[0].ballType, unlockingBall[0].ballName);
            }
            else if (unlockingBallCounter == 2)
            {
                oneBallUnlockPanel.SetActive(false);
                twoBallsUnlockPanel.SetActive(true);
                parentContent = parentTwoBallPanel;
                GenerateBallUnlockElement(unlockingBall[0].ballType, unlockingBall[0].ballName);
                GenerateBallUnlockElement(unlockingBall[1].ballType, unlockingBall[1].ballName);
            }

        }
        int GetDatabaseIndex(BallType thisBallType)
        {
            // Basic maps to slot 0, Pro to slot 1, and every other type falls back to slot 0.
            if (thisBallType == BallType.Basic)
            {
                return 0;
            }
            if (thisBallType == BallType.Pro)
            {
                return 1;
            }
            return 0;
        }
        void GenerateBallUnlockElement(BallType thisBallType, string thisBallName)
        {
            // The count is taken before the card is built, giving one count per unlocked Basic or
            // Pro ball.
            if (thisBallType == BallType.Basic)
            {
                basicBallUnlockNumber++;
            }
            if (thisBallType == BallType.Pro)
            {
                proBallUnlockNumber++;
            }

            int thisBallDatabaseIndex = GetDatabaseIndex(thisBallType);
            // Position of the ball inside its tier list, looked up by name in MyBag.
            int thisBallIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);

            // GetDatabaseIndex only returns 0 or 1, and GenerateElement handles both, so this
            // branch runs for every card here.
            if (GenerateElement(thisBallDatabaseIndex, thisBallIndexInList))
            {
                ballUnlockElementScript.cleaningText.text = ballDataScript.commonData.ballCleaningText;
                ballUnlockElementScript.weightText.text = ballDataScript.commonData.ballPowerText;
                ballUnlockElementScript.controlText.text = ballDataScript.commonData.ballControlText;
                ballUnlockElementScript.accuracyText.text = ballDataScript.commonData.ballAccuracyText;
                ballUnlockElementScript.ballType = ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].ballType;
                // The display name goes both to the visible label and to ballDisplayName, while
                // ballNameInList keeps the list name used for lookups.
                ballUnlockElementScript.ballName.text = ballUnlockElementScript.ballDisplayName = ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].ballDisplayName;
                ballUnlockElementScript.ballNameInList = ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].ballNameText;
                ballUnlockElementScript.levelRequired.text = ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].levelRequiredValue.ToString();
                ballUnlockElementScript.fullCharge = ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].fullCharge;
                ballUnlockElementScript.priceType = ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].currencyOpted;
                // The sprite comes from the references database at the same slot and index, so
                // both databases must list their balls in the same order.
                ballUnlockElementScript.ballImage.sprite = ballDataReferences.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].ballSprite;
                // A failure setting the glow colour is logged, and filling the card continues.
                try
                {
                    ballUnlockElementScript.ballGlow.color = ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].ballGlowColor;
                }
                catch (System.Exception e)
                {
                    Debug.Log(e);
                }
                // The format groups thousands and always shows at least one digit: 12500 becomes
                // "12,500" and 0 becomes "0".
                ballUnlockElementScript.priceOfBall.text = string.Format("{0:#,###0}", ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].priceOfBallValue);
                if (ballUnlockElementScript.priceOfLockedBall != null)
                    ballUnlockElementScript.priceOfLockedBall.text = string.Format("{0:#,###0}", ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].priceOfBallValue);

                // The recharge price label shows the ball's cleaning price in the same format.
                ballUnlockElementScript.priceOfRecharge.text = string.Format("{0:#,###0}", ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].cleaningPriceValue);

                //	Power Settings
                thisIndex = (ClassReferencesData.instance.ballData.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].stats.power - 1);
                ballUnlockElementScript.powerFillBar.fillAmount = (ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex]);

                //	Control Settings
                thisIndex = (ClassReferencesData.instance.ballData.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].stats.control - 1);
                ballUnlockElementScript.control.fillAmount = (ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex]);

                //	Accuracy Settings
                thisIndex = (ClassReferencesData.instance.ballData.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].stats.accuracy - 1);
                ballUnlockElementScript.accuracy.fillAmount = (ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex]);

                // This is for assigning balls price for bought balls i.e starter ball- In action it is used when player buys the selected ball with his available currency.
                if (ballUnlockElementScript.priceType == BallData.currencyType.softCurrency)
                {
                    ballUnlockElementScript.ballPriceInSoftCurrence = ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].priceOfBallValue;
                }
                else if (ballUnlockElementScript.priceType == BallData.currencyType.hardCurrency)
                {
                    ballUnlockElementScript.ballPriceInHardCurrency = ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].priceOfBallValue;
                }

                try
                {
                    // The same price is also copied to ballPriceInAnyCurrency, and any exception
                    // is logged.
                    ballUnlockElementScript.ballPriceInAnyCurrency = ballDataScript.ballDatabase[thisBallDatabaseIndex].ballInfoList[thisBallIndexInList].priceOfBallValue;
                }
                catch (System.Exception e)
                {
                    Debug.Log(e);
                }
                // AssignData comes last because it reads ballType and ballNameInList, set above,
                // and then resets the card to its locked look.
                ballUnlockElementScript.AssignData();
            }
        }

        bool GenerateElement(int thisDatabaseIndex, int ballIndexInList)
        {
            // Slot 0 builds the Basic card prefab and slot 1 the Pro one, each with its tier
            // background; SetParent with false keeps the prefab's local layout under the panel.
            if (thisDatabaseIndex == 0)
            {
                newGameObject = ObjectGenerator.GenerateUI("UI/BasicBallUnlockElement");
                newGameObject.transform.SetParent(parentContent.transform, false);
                // Assign scripts
                ballUnlockElementScript = newGameObject.GetComponent<BallUnlockElement>();
                ballUnlockElementScript.elementBackground.sprite = ballDataReferences.commonData.basicBallsBG;
                return true;
            }
            if (thisDatabaseIndex == 1)
            {
                newGameObject = ObjectGenerator.GenerateUI("UI/ProBallUnlockElement");
                newGameObject.transform.SetParent(parentContent.transform, false);
                // Assign scripts
                ballUnlockElementScript = newGameObject.GetComponent<BallUnlockElement>();
                ballUnlockElementScript.elementBackground.sprite = ballDataReferences.commonData.proBallsBG;
                return true;
            }
            // Any other slot builds nothing and returns false, leaving ballUnlockElementScript
            // unchanged.
            return false;
        }

        public void OnBuyButton()
        {
            Debug.Log("Ball Unlock Buy Button");
        }

        public void OnContinueButton()
        {
            // Notification counts are added and saved before the rest of the continue flow runs.
            BallNotificationHandler();
            GameResult.isBallUnlocked = false;
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            // A lost match triggers a full sync here.
            if (GameResult.instance.resultType == GameResult.ResultType.Lost) ApplicationManager.instance.SyncAll();
            // Each starter pack entry whose afterNumberofGames is at least the player's total
            // matches calls StarterPopUp, so two such entries call it twice.
            for (int i = 0; i < ClassReferencesData.instance.promotionsData.PromotionalPopUpData.Length; i++)
            {
                if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].typeofPack == Packtype.StarterPack && DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches <= ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].afterNumberofGames)
                {
                    GameResult.instance.StarterPopUp();
                }
            }
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches == 1)
            {
                //1ST KPI
                DashboardManager.Instance.AnalyticsScreenEvent("Tap on continue on Ball unlocked popup");
                if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Tap on continue on Ball unlocked popup");
            }
            // 9th KPI..
            if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen(" Game Result Screen");
            // Slider scrolling restarts only when a SliderManager exists.
            if (SliderManager.instance != null)
            {
                SliderManager.instance.StartScollingOnEnable();
            }
            GameResult.instance.RateUSPopup();
            // Destroy takes effect at the end of the frame, so the log line after it still runs.
            Destroy(gameObject);
            Debug.Log("Ball Unlock Continue Button");
        }

        void BallNotificationHandler()
        {
            // Adds this popup's per-tier counts to the stored notification totals, saves the
            // dashboard, then refreshes the shop badge.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls += basicBallUnlockNumber;
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls += proBallUnlockNumber;
            DashboardManager.Instance.dashboardInfo.save(false);
            CheckShopNotification.instance.ShopNotification();
        }

    }
}
