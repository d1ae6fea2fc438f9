/*
 * Builds and runs the ball shop screen. On Start it reads ball definitions from
 * ClassReferencesData and creates a UI element under the basic or pro container for each entry
 * that GenerateElement accepts. It then has MyBag build the bag entries, the ball in use first and
 * the rest after it. Three tab methods switch which container, selection marker and label variant
 * is visible, then raise EventManager events. Tab badges show per-type notification counts from
 * the dashboard stash, and Invoke timers zero and save those counts after a configured delay.
 * Other members toggle input on the tab group, hide or show generated children, and delete or look
 * up elements by ball name.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Data;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.Bowling.GameUI
{
    public class BuyBalls : MonoBehaviour
    {
        public GameObject basicContents;        //will have basic shop element
        public GameObject proContents;         //will have Pro shop elements
        public GameObject myBagContants;     //will have mybag shop elements

        /// <summary>
        /// Content containers for the three tabs. Exactly one is active after any tab method
        /// finishes without error, and DeactivateInShopNotification checks their activeSelf to
        /// decide whether a badge timer starts.
        /// </summary>
        public GameObject basicBall;
        public GameObject proBall;
        public GameObject myBall;

        /// <summary>
        /// Label pairs per tab. The active tab shows its Pressed object and hides Normal, while the
        /// other two tabs show Normal.
        /// </summary>
        public GameObject basicTextNormal;
        public GameObject basicTextPressed;
        public GameObject proTextNormal;
        public GameObject proTextPressed;
        public GameObject myBagTextNormal;
        public GameObject myBagTextPressed;

        public GameObject infoPanel;

        public GameObject infoButton;

        /// <summary>
        /// Badge backgrounds on the basic and pro tabs, shown and hidden by NotificationsForBalls
        /// and hidden again by the timer callbacks.
        /// </summary>
        public GameObject notificationBackgroundForBasicToggle;
        public GameObject notificationBackgroundForProToggle;

        /// <summary>
        /// Its GraphicRaycaster component is switched by LayerManagementOfBuyBallPanel, so this
        /// object must carry one or that call throws.
        /// </summary>
        public GameObject ballToggleGroup;

        public GameObject basicSelected;
        public GameObject proSelected;
        public GameObject myBallSelected;

        /// <summary>
        /// Info panel labels, filled from ballData.commonData.infoDataClass each time OnInfoButton
        /// opens the panel.
        /// </summary>
        public Text infoTitle;
        public Text infoWeightHeading;
        public Text infoWeightText;
        public Text infoControlHeading;
        public Text infoControlText;
        public Text infoAccuracyHeading;
        public Text infoAccuracyText;
        public Text infoRechargeHeading;
        public Text infoRechargeText;

        public Text notificationTextForBasicToggle;
        public Text notificationTextForProToggle;

        public Sprite glowImage;

        /// <summary>
        /// Holds the element most recently created by GenerateElement, which also sets
        /// ballElementControllerScript from it.
        /// </summary>
        GameObject newGameObject;

        /// <summary>
        /// State shared between GenerateElement and GenerateBallElements. GenerateElement points it
        /// at the new element, and the caller then writes every field through it, so the two calls
        /// must stay paired in that order.
        /// </summary>
        BallElementController ballElementControllerScript;
        PurchasedBallElementController purchasedBallElementControllerScript;

        /// <summary>
        /// Text and numeric ball data, indexed as ballDatabase[type].ballInfoList[i].
        /// ballDataReferences supplies sprites under the same two indices, so both lists must line
        /// up entry for entry.
        /// </summary>
        BallData ballData;

        BallData ballDataReferences;

        /// <summary>
        /// Static handle reassigned in Awake, OnEnable and Start, so it points at the most recently
        /// enabled or started BuyBalls.
        /// </summary>
        public static BuyBalls instance;

        public string ballId { get; set; }

        /// <summary>
        /// Screen name most recently sent to analytics. OnInfoCloseButton sends it again so the
        /// screen that was open before the info popup is logged once more.
        /// </summary>
        [HideInInspector]
        public string lastCacheEvent;

        /// <summary>
        /// Backing field for thisIndex, which is reused as a scratch index into
        /// ballStatsValue.fillValue while stat bars are filled.
        /// </summary>
        private int indexValue;
        /// <summary>
        /// Count of leading children that the DeactivateChildFrom methods leave active in each
        /// container.
        /// </summary>
        public int numberOfActiveBallsByDefault;
        
        /// <summary>
        /// Clamps only from below. A stat of 0 gives 0 - 1 = -1, which is stored as 0, while a stat
        /// of 4 gives 3 unchanged.
        /// </summary>
        public int thisIndex
        {
            get
            {
                return indexValue;
            }
            set
            {               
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

        // Use this for initialization		
        void Awake()
        {
            instance = this;           
        }

        //---------------------------------------------------------------------------- 
        void OnEnable()
        {
            instance = this;
        }

        //----------------------------------------------------------------------------
        void OnDisable()
        {
            // Forces a full managed garbage collection each time the shop component is disabled.
            System.GC.Collect();
        }

        //----------------------------------------------------------------------------

        // Use this for initialization
        void Start()
        {
            instance = this;

            // Both data sources must be read before any GenerateBallElements call, because
            // generation indexes into them.
            ballData = ClassReferencesData.instance.ballData;

            // Sprite source parallel to ballData. Element i of a type takes its image from here
            // and its text from ballData.
            ballDataReferences = ClassReferencesData.instance.ballDataReferences;

            //Basic Balls
            GenerateBallElements(ballData.ballDatabase[(int)BallType.Basic].ballInfoList.Count, 2, (int)BallType.Basic);

            //Pro Balls
            GenerateBallElements(ballData.ballDatabase[(int)BallType.Pro].ballInfoList.Count, 0, (int)BallType.Pro);

            //MyBag Using Ball
            GenerateMyBagUsingBallElement();
            // Runs after GenerateMyBagUsingBallElement so the ball in use is handed to MyBag
            // before the other owned balls.
            GenerateMyBagBallElement();

            // Raised once all elements exist, so listeners see the complete shop.
            EventManager.BallEnableMode();
            EventManager.OnSelectBallToUse();
        }

        //---------------------------------------------------------------------------
        private void GenerateMyBagUsingBallElement()
        {
            // Walks the stash and passes MyBag only the entry whose name and type both match the
            // current ball, with its stash index and a last argument of 0.
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballName && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballType)
                {
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == BallType.Basic.ToString())
                    {
                        MyBag.instance.GenerateMyBagForShop(BallType.Basic, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName, i, 0);
                    }
                    else if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == BallType.Pro.ToString())
                    {
                        MyBag.instance.GenerateMyBagForShop(BallType.Pro, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName, i, 0);
                    }
                }
            }
        }

        //---------------------------------------------------------------------------
        private void GenerateMyBagBallElement()
        {
            // Passes every other stash ball to MyBag with a last argument of 1. The filter
            // compares only the name, so an entry that shares the current ball's name but has a
            // different type is skipped here too.
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName != DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballName)
                {
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == BallType.Basic.ToString())
                    {
                        MyBag.instance.GenerateMyBagForShop(BallType.Basic, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName, i, 1);
                    }
                    else if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == BallType.Pro.ToString())
                    {
                        MyBag.instance.GenerateMyBagForShop(BallType.Pro, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName, i, 1);
                    }
                }
            }
        }

        //-------------------------------------------------------------------------------
        public void NotificationsForBalls()
        {
            //Update the total numer of basic balls and pro balls in shop;
            if (ShopScreen.instance.ballBtnBg.gameObject.activeSelf)
            {
                // Only runs while the shop's ball button background is active. For example, basic
                // 3 and pro 0 shows the basic badge with "3", and the later zero check hides the
                // pro badge.
                if ((DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls) >= 1)
                {
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls > 0)
                    {
                        notificationBackgroundForBasicToggle.SetActive(true);
                        notificationTextForBasicToggle.text = (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls).ToString();
                    }

                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls > 0)
                    {
                        notificationBackgroundForProToggle.SetActive(true);
                        notificationTextForProToggle.text = (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls).ToString();
                    }
                }

                // A zero count hides its badge whatever the outer sum check decided.
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls == 0)
                {
                    notificationBackgroundForBasicToggle.SetActive(false);
                }

                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls == 0)
                {
                    notificationBackgroundForProToggle.SetActive(false);
                }
                // Once badges are set, starts the timers that clear them if the matching tab is
                // open.
                DeactivateInShopNotification();
            }
        }

        //-------------------------------------------------------------------------------
        public void DeactivateInShopNotification()
        {
            // A timer starts for a type when it has a positive count or its badge is visible, and
            // only while that type's container is active. Each call schedules another Invoke.
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls > 0 || notificationBackgroundForBasicToggle.activeSelf)
            {
                if (basicBall.activeSelf)
                {
                    // Delay in seconds comes from gameResultProgression.ballNotificationOffTime.
                    Invoke("CheckBasicBallNotificationTimer", ClassReferencesData.instance.gameResultProgression.ballNotificationOffTime);
                }
            }

            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls > 0 || notificationBackgroundForProToggle.activeSelf)
            {
                if (proBall.activeSelf)
                {
                    Invoke("CheckProBallNotificationTimer", ClassReferencesData.instance.gameResultProgression.ballNotificationOffTime);
                }
            }
        }

        //--------------------------------------------------------------------------------
        void CheckBasicBallNotificationTimer()
        {
            // Zeroes the basic count and persists the profile before the badge is hidden, so the
            // count stays cleared on the next load.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls = 0;
            DashboardManager.Instance.dashboardInfo.save(false);
            notificationBackgroundForBasicToggle.SetActive(true);
            if (notificationBackgroundForBasicToggle.activeSelf)
            {
                notificationBackgroundForBasicToggle.SetActive(false);
            }
            // BallNotifications may not exist in the scene, so the refresh of shop notifications
            // elsewhere runs only when its instance is set.
            if (BallNotifications.instance)
            {
                BallNotifications.instance.NotificationForShop();
            }
            // Cancels every pending call of this method on this behaviour, so timers stacked by
            // repeated DeactivateInShopNotification calls end after the first one fires.
            CancelInvoke("CheckBasicBallNotificationTimer");
        }

        //--------------------------------------------------------------------------------
        void CheckProBallNotificationTimer()
        {
            // Pro counterpart of the basic timer: zero the count, save, hide the badge, refresh
            // BallNotifications, then drop any pending duplicates.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls = 0;
            DashboardManager.Instance.dashboardInfo.save(false);
            if (notificationBackgroundForProToggle.activeSelf)
            {
                notificationBackgroundForProToggle.SetActive(false);
            }
            if (BallNotifications.instance)
            {
                BallNotifications.instance.NotificationForShop();
            }
            CancelInvoke("CheckProBallNotificationTimer");
        }
        
        //---------------------------------------------------------------------
        //showing the basic ball title and basic ball contents.
        public void OnBasicBallActive()
        {
            // An exception from any SetActive, such as an unassigned reference, is logged. Changes
            // made before it stay applied, and BallEnableMode is still raised.
            try
            {

                //activate basic ball container
                basicBall.SetActive(true);

                //deactivate pro ball container
                proBall.SetActive(false);

                //deactivate my ball container
                myBall.SetActive(false);

                //activate basic ball selected on top
                basicSelected.SetActive(true);

                //deactivate pro ball selected 
                proSelected.SetActive(false);

                //deactivate my ball selected on top
                myBallSelected.SetActive(false);

                basicTextNormal.SetActive(false);
                basicTextPressed.SetActive(true);

                proTextPressed.SetActive(false);
                proTextNormal.SetActive(true);

                myBagTextNormal.SetActive(true);
                myBagTextPressed.SetActive(false);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            // Raised after the visibility changes so listeners see the basic container active.
            EventManager.BallEnableMode();
        }

        //---------------------------------------------------------------------
        public void OnBasicBallClick()
        {
            // Records the screen name so OnInfoCloseButton can log it again after the info popup
            // closes.
            GoogleAnalyticsV4.instance.LogScreen("Ball Basic Screen"); // Ganalytics
            lastCacheEvent = "Ball Basic Screen";
        }

        //---------------------------------------------------------------------
        void OnProBallActive()
        {
            // Same pattern as OnBasicBallActive with the pro container, marker and pressed label
            // on.
            try
            {
                //deactivate basic ball container
                basicBall.SetActive(false);

                //activate pro ball container
                proBall.SetActive(true);

                //deactivate my ball container
                myBall.SetActive(false);

                //deactivate basic ball selected on top
                basicSelected.SetActive(false);

                //activate pro ball selected 
                proSelected.SetActive(true);

                //deactivate my ball selected on top
                myBallSelected.SetActive(false);

                basicTextNormal.SetActive(true);
                basicTextPressed.SetActive(false);

                proTextPressed.SetActive(true);
                proTextNormal.SetActive(false);

                myBagTextNormal.SetActive(true);
                myBagTextPressed.SetActive(false);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            // Raised outside the try, so it fires even when a SetActive call failed.
            EventManager.BallEnableMode();
        }


        //---------------------------------------------------------------------
        void OnMyBagActive()
        {
            try
            {
                // Turns on the pressed label for the bag tab first. The normal label is switched
                // off at the end of the block, so both can stay on if an earlier step throws.
                myBagTextPressed.SetActive(true);

                basicBall.SetActive(false);

                proBall.SetActive(false);

                myBall.SetActive(true);

                basicSelected.SetActive(false);

                proSelected.SetActive(false);

                myBallSelected.SetActive(true);

                basicTextNormal.SetActive(true);
                basicTextPressed.SetActive(false);

                proTextPressed.SetActive(false);
                proTextNormal.SetActive(true);

                myBagTextNormal.SetActive(false);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            // The bag tab raises ball-selection and refresh events instead of BallEnableMode, so
            // owned-ball elements update when the tab opens.
            EventManager.OnSelectBallToUse();
            EventManager.OnBallRefresh();
        }

        //---------------------------------------------------------------------
        void GenerateBallElements(int numberOfBalls, int startIndex, int databaseIndex)
        {
            // Covers list indices startIndex to numberOfBalls - 1. Nothing is generated when
            // startIndex is at or past the count, as with a basic list of 2 or fewer.
            for (int i = startIndex; i < numberOfBalls; i++)
            {
                // GenerateElement returns true only after creating an element and pointing
                // ballElementControllerScript at it, so every write below goes to the new element.
                if (GenerateElement(databaseIndex, ballData.ballDatabase[databaseIndex].ballInfoList[i].ballNameText)) 
                {
                    ballElementControllerScript.cleaningText.text = ballData.commonData.ballCleaningText;
                    ballElementControllerScript.weightText.text = ballData.commonData.ballPowerText;
                    ballElementControllerScript.controlText.text = ballData.commonData.ballControlText;
                    ballElementControllerScript.accuracyText.text = ballData.commonData.ballAccuracyText;
                    ballElementControllerScript.levelText.text = ballData.commonData.playerLevelText;
                    ballElementControllerScript.ballType = (ballData.ballDatabase[databaseIndex].ballInfoList[i].ballType);
                    ballElementControllerScript.ballNameInList = ballData.ballDatabase[databaseIndex].ballInfoList[i].ballNameText;
                    ballElementControllerScript.ballDisplayName = ballData.ballDatabase[databaseIndex].ballInfoList[i].ballDisplayName;
                    ballElementControllerScript.ballName.text = ballElementControllerScript.ballDisplayName;
                    ballElementControllerScript.fullCharge = ballData.ballDatabase[databaseIndex].ballInfoList[i].fullCharge;
                    ballElementControllerScript.priceType = ballData.ballDatabase[databaseIndex].ballInfoList[i].currencyOpted;
                    ballElementControllerScript.priceTypeForRecharge = ballData.ballDatabase[databaseIndex].ballInfoList[i].rechargeCurrencyOpted;

                    // The sprite comes from ballDataReferences under the same indices as the text
                    // data.
                    ballElementControllerScript.ballImage.sprite = ballDataReferences.ballDatabase[databaseIndex].ballInfoList[i].ballSprite;

                    // Formats with group separators from the current culture. For example, 12500
                    // becomes "12,500" where the separator is a comma, and 0 becomes "0".
                    ballElementControllerScript.priceOfBall.text = string.Format("{0:#,###0}", (ballData.ballDatabase[databaseIndex].ballInfoList[i].priceOfBallValue));

                    // Not every element prefab has a locked-price label, so it is filled only when
                    // present.
                    if (ballElementControllerScript.priceOfLockedBall != null)
                    {
                        ballElementControllerScript.priceOfLockedBall.text = string.Format("{0:#,###0}", (ballData.ballDatabase[databaseIndex].ballInfoList[i].priceOfBallValue));
                    }
                    
                    ballElementControllerScript.priceOfRecharge.text = string.Format("{0:#,###0}", (ballData.ballDatabase[databaseIndex].ballInfoList[i].cleaningPriceValue));
                    ballElementControllerScript.levelRequired.text = (ballData.ballDatabase[databaseIndex].ballInfoList[i].levelRequiredValue).ToString();
                    // Stats are 1-based while fillValue is 0-based. A control of 3 reads
                    // fillValue[2], and a stat of 0 is clamped to fillValue[0] through thisIndex.
                    thisIndex = (ballData.ballDatabase[databaseIndex].ballInfoList[i].stats.power - 1);
                    ballElementControllerScript.powerFillBar.fillAmount = ballData.ballStatsValue.fillValue[thisIndex];
                    thisIndex = (ballData.ballDatabase[databaseIndex].ballInfoList[i].stats.control - 1);
                    ballElementControllerScript.control.fillAmount = ballData.ballStatsValue.fillValue[thisIndex];
                    thisIndex = (ballData.ballDatabase[databaseIndex].ballInfoList[i].stats.accuracy - 1);
                    ballElementControllerScript.accuracy.fillAmount = ballData.ballStatsValue.fillValue[thisIndex];

                    // Only the field for the ball's currency gets the price. The other keeps
                    // whatever the prefab held, and ballPriceInAnyCurrency below always gets it.
                    if (ballElementControllerScript.priceType == BallData.currencyType.softCurrency)
                    {
                        ballElementControllerScript.ballPriceInSoftCurrence = ballData.ballDatabase[databaseIndex].ballInfoList[i].priceOfBallValue;
                    }
                    else if (ballElementControllerScript.priceType == BallData.currencyType.hardCurrency)
                    {
                        ballElementControllerScript.ballPriceInHardCurrency = ballData.ballDatabase[databaseIndex].ballInfoList[i].priceOfBallValue;
                    }

                    // The recharge icon is picked from the element's own coin and diamond sprites
                    // according to the recharge currency.
                    if (ballElementControllerScript.priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
                    {
                        ballElementControllerScript.currencyImage.sprite = ballElementControllerScript.CoinImage;
                    }
                    else if (ballElementControllerScript.priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
                    {
                        ballElementControllerScript.currencyImage.sprite = ballElementControllerScript.diamondImage;
                    }

                    // Each optional assignment is wrapped so an exception is logged and the loop
                    // continues with the next ball.
                    try
                    {
                        ballElementControllerScript.ballPriceInAnyCurrency = ballData.ballDatabase[databaseIndex].ballInfoList[i].priceOfBallValue;
                    }
                    catch (System.Exception e)
                    {
                        Debug.Log(e);
                    }

                    try
                    {
                        ballElementControllerScript.ballGlow.color = ballData.ballDatabase[databaseIndex].ballInfoList[i].ballGlowColor;
                    }
                    catch (System.Exception e)
                    {
                        Debug.Log(e);
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        //Check if it is a pack type, if yes dont generate element
        bool GenerateElement(int thisDatabaseIndex, string ballNameInList) {

            // Positions of this ball in its type list, as returned by MyBag.GetBallIndexInList,
            // used for the promo and type checks.
            int basicBallInListIndex;
            int proBallInListIndex;
            // Only Basic and Pro database indices create elements. Any other value falls through
            // to return false.
            switch (thisDatabaseIndex)
            {

                case (int)BallType.Basic:

                    basicBallInListIndex = MyBag.instance.GetBallIndexInList(BallType.Basic, ballNameInList);

                    // Returns false at the first stash entry when the ball is a promo pack, or
                    // when a stash entry has the same type string and name, so owned balls get no
                    // buy element.
                    for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count; i++)
                    {                      
                        if (ballData.ballDatabase[thisDatabaseIndex].ballInfoList[basicBallInListIndex].packType == BallData.PackType.Promo_Type)
                        {
                            return false;
                        }

                        else if (ballData.ballDatabase[thisDatabaseIndex].ballInfoList[basicBallInListIndex].ballType.ToString() == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType && ballNameInList == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName)
                        {
                            return false;
                        }
                    }

                    // Instantiated through ObjectGenerator from the UI/BasicBallElements path.
                    // SetParent with false keeps the prefab's local layout under the container.
                    newGameObject = ObjectGenerator.GenerateUI("UI/BasicBallElements");
                    newGameObject.transform.SetParent(basicContents.transform, false);
                    ballElementControllerScript = newGameObject.GetComponent<BallElementController>();
                    // The basic background sprite is applied here, and the caller fills in all
                    // other fields.
                    ballElementControllerScript.elementBackground.sprite = ballDataReferences.commonData.basicBallsBG;

                    return true;
                case (int)BallType.Pro:

                    // Same ownership and promo checks as the basic case, against the pro list.
                    proBallInListIndex = MyBag.instance.GetBallIndexInList(BallType.Pro, ballNameInList);

                    for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count; i++)
                    {
                        if (ballData.ballDatabase[thisDatabaseIndex].ballInfoList[proBallInListIndex].packType == BallData.PackType.Promo_Type)
                        {
                            return false;
                        }
                        else if (ballData.ballDatabase[thisDatabaseIndex].ballInfoList[proBallInListIndex].ballType.ToString() == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType && ballNameInList == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName)
                        {
                            return false;
                        }
                    }
                    // The pro element uses its own prefab path, parent container and background
                    // sprite.
                    newGameObject = ObjectGenerator.GenerateUI("UI/ProBallElements");
                    newGameObject.transform.SetParent(proContents.transform, false);
                    ballElementControllerScript = newGameObject.GetComponent<BallElementController>();
                    ballElementControllerScript.elementBackground.sprite = ballDataReferences.commonData.proBallsBG;

                    return true;
            }
            // Reached only for a database index that matches neither case.
            return false;
        }

        //---------------------------------------------------------------------
        public void OnInfoButton()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            // Blocks input on the shop and on this tab group while the info popup is open.
            // OnInfoCloseButton reverses both calls.
            ShopScreen.instance.LayermanagementOfShopScreen(false, true);
            LayerManagementOfBuyBallPanel(false, true);
            infoTitle.text = ballData.commonData.infoDataClass.infoTitle;
            infoWeightHeading.text = ballData.commonData.infoDataClass.infoWeightHeading;
            infoWeightText.text = ballData.commonData.infoDataClass.infoWeightText;
            infoControlHeading.text = ballData.commonData.infoDataClass.infoControlHeading;
            infoControlText.text = ballData.commonData.infoDataClass.infoControlText;
            infoAccuracyHeading.text = ballData.commonData.infoDataClass.infoAccuracyHeading;
            infoAccuracyText.text = ballData.commonData.infoDataClass.infoAccuracyText;
            infoRechargeHeading.text = ballData.commonData.infoDataClass.infoRechargeHeading;
            infoRechargeText.text = ballData.commonData.infoDataClass.infoRechargeText;

            // Registers the panel with DashboardProfile as the open popup, before the dashboard
            // elements are updated.
            DashboardProfile.Instance.deActivateOpenedPopUp = infoPanel.gameObject;
            DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false, false, false);
            infoPanel.SetActive(true);

            GoogleAnalyticsV4.instance.LogScreen("BallGuide popup"); // Ganalytics

            // The back and info buttons are hidden while the popup is up and restored by
            // OnInfoCloseButton.
            ShopScreen.instance.backButtonShop.SetActive(false);
            infoButton.SetActive(false);

        }

        //---------------------------------------------------------------------
        public void OnInfoCloseButton()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");
            // Undoes OnInfoButton's layering, passing the arguments the other way round to
            // re-enable the raycasters.
            ShopScreen.instance.LayermanagementOfShopScreen(true, false);
            LayerManagementOfBuyBallPanel(true, false);
            DashboardProfile.Instance.CameraDepthSetting(false, false, true);

            DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
            infoPanel.SetActive(false);

            // Sends the screen that was active before the popup again. The null check lets the
            // close work without the analytics object.
            if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen(lastCacheEvent); // Ganalytics

            ShopScreen.instance.backButtonShop.SetActive(true);
            infoButton.SetActive(true);
        }

        //---------------------------------------------------------------------
        public void ShowBallUpgradeScreen(bool showBasicBallScreen, bool showProBallScreen, bool showMyBagScreen)
        {
            try
            {
                // The flags are tested in order and the first true one wins. With all three false,
                // nothing changes.
                if (showBasicBallScreen)
                {
                    OnBasicBallActive();
                }
                else if (showProBallScreen)
                {
                    OnProBallActive();
                    // Pro and bag screens are logged only once the shop has been generated. The
                    // basic branch logs nothing here because OnBasicBallClick handles it.
                    if (ClassReferencesData.isShopGenerated)
                    {
                        GoogleAnalyticsV4.instance.LogScreen("Ball Pro Screen"); // Ganalytics
                        instance.lastCacheEvent = "Ball Pro Screen";
                    }
                   
                }
                else if (showMyBagScreen)
                {
                    OnMyBagActive();
                    if (ClassReferencesData.isShopGenerated)
                    {
                        GoogleAnalyticsV4.instance.LogScreen("Ball Mybag Screen"); // Ganalytics
                        instance.lastCacheEvent = "Ball Mybag Screen";
                    }

                }
            }
            catch (System.NullReferenceException e)
            {
                Debug.Log(e);
            }
        }

        //---------------------------------------------------------------------
        public void OnIntializeShowBallUpgradeScreen(bool showBasicBallScreen, bool showProBallScreen, bool showMyBagScreen)
        {
            // Same tab choice as ShowBallUpgradeScreen without any analytics logging or
            // lastCacheEvent update.
            try
            {
                if (showBasicBallScreen)
                {
                    OnBasicBallActive();
                }
                else if (showProBallScreen)
                {
                    OnProBallActive();
                }
                else if (showMyBagScreen)
                {
                    OnMyBagActive();
                }
            }
            catch (System.NullReferenceException e)
            {
                Debug.Log(e);
            }
        }

        //---------------------------------------------------------------------
        public void ActiveBasicBall()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");		
            // The tab is switched first so that the basicBall.activeSelf check in
            // DeactivateInShopNotification passes and the badge timer can start.
            OnBasicBallActive();
            DeactivateInShopNotification();
             
        }

        //---------------------------------------------------------------------
        public void ActiveProBall()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");			
            // Same order as the basic button: show the pro container, then schedule the pro badge
            // timer.
            OnProBallActive();
            DeactivateInShopNotification();
            
        }

        //---------------------------------------------------------------------
        public void ActiveMyBall()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");			
            // The bag tab has no badge, so no notification timer is scheduled.
            OnMyBagActive();
        }

        //---------------------------------------------------------------------
        public void LayerManagementOfBuyBallPanel(bool isLayringOn, bool isLayringOff)
        {
            // Passing true for off wins when both flags are true. With both false, the raycaster
            // is left as it is.
            if (isLayringOff)
            {
                ballToggleGroup.GetComponent<GraphicRaycaster>().enabled = false;
            }
            else if (isLayringOn)
            {
                ballToggleGroup.GetComponent<GraphicRaycaster>().enabled = true;
            }
        }

        //---------------------------------------------------------------------
        public void DeactivateChildFromBasicBalls() {
            // Children before numberOfActiveBallsByDefault stay visible. If that value is at or
            // above childCount, nothing is hidden.
            for (int i = numberOfActiveBallsByDefault; i < basicContents.transform.childCount; i++)
            {               
                basicContents.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        public void DeactivateChildFromProBalls()
        {
            for (int i = numberOfActiveBallsByDefault; i < proContents.transform.childCount; i++)
            {
                proContents.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        public void DeactivateChildFromMyBagBalls()
        {
            for (int i = numberOfActiveBallsByDefault; i < myBagContants.transform.childCount; i++)
            {
                myBagContants.transform.GetChild(i).gameObject.SetActive(false);
            }
        }



        //---------------------------------------------------------------------
        public void ActivateChildFromBalls() {
            // Makes every child of all three containers active, undoing the DeactivateChildFrom
            // methods.
            for (int i = 0; i < basicContents.transform.childCount; i++)
            {
                basicContents.transform.GetChild(i).gameObject.SetActive(true);
            }

            for (int i = 0; i < proContents.transform.childCount; i++)
            {
                proContents.transform.GetChild(i).gameObject.SetActive(true);
            }

            for (int i = 0; i < myBagContants.transform.childCount; i++)
            {
                myBagContants.transform.GetChild(i).gameObject.SetActive(true);
            }
        }

        public void DeleteBallFromShop(BallType ballType, string ballNameInList)
        {
            // Matches are gathered first and destroyed afterward, so the child walk by index runs
            // over an unchanged hierarchy.
            List<GameObject> objectListToDelete = new List<GameObject>();
            BallElementController ballElementInBasicContent;

            if (ballType == BallType.Basic)
            {
                // Every child whose BallElementController carries the given list name is
                // collected, including more than one if several match. Children without the
                // component are skipped.
                int totalChildCount = basicContents.transform.childCount;
                for (int i = 0; i < totalChildCount; i++)
                {
                    try
                    {
                        ballElementInBasicContent = basicContents.transform.GetChild(i).GetComponent<BallElementController>();
                        if (ballElementInBasicContent)
                        {
                            if (ballElementInBasicContent.ballNameInList == ballNameInList)
                            {
                                objectListToDelete.Add(basicContents.transform.GetChild(i).gameObject);
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        // A failed lookup is logged with the index and child count and the scan
                        // continues.
                        Debug.Log("i is " + i);
                        Debug.Log("basicContents totalChildCount is " + totalChildCount);
                    }
                }
            }
            else if (ballType == BallType.Pro)
            {
                int totalChildCount = proContents.transform.childCount;
                for (int i = 0; i < totalChildCount; i++)
                {
                    try
                    {
                        ballElementInBasicContent = proContents.transform.GetChild(i).GetComponent<BallElementController>();
                        if (ballElementInBasicContent)
                        {
                            if (ballElementInBasicContent.ballNameInList == ballNameInList)
                            {
                                objectListToDelete.Add(proContents.transform.GetChild(i).gameObject);
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        Debug.Log("i is " + i);
                        Debug.Log("proContents totalChildCount is " + totalChildCount);
                    }
                }
            }
            // Unity's Destroy takes effect at the end of the frame, so the destroyed children
            // still count in childCount until then.
            while (objectListToDelete.Count != 0)
            {
                GameObject currObject = objectListToDelete[0];
                objectListToDelete.RemoveAt(0);

                Destroy(currObject);
            }
        }

        public void TempDelete()
        {
        }

        /// <summary>
        /// Returns true at the first bag child whose PurchasedBallElementController matches both
        /// type and list name. Children without that component are skipped.
        /// </summary>
        public bool IsAvailableInMyBagInShop(BallType ballType, string ballNameInList)
        {
            PurchasedBallElementController purchasedBallElementController;

            for (int i = 0; i < myBagContants.transform.childCount; i++)
            {
                purchasedBallElementController = myBagContants.transform.GetChild(i).GetComponent<PurchasedBallElementController>();
                if (purchasedBallElementController)
                {
                    if (purchasedBallElementController.ballType == ballType && purchasedBallElementController.ballNameInList == ballNameInList)
                    {
                        return true;
                    }
                }
            }
            // Also returned for an empty bag container.
            return false;
        }
    }
}
