/*
 * Shows one owned bowling ball as a card in the bag screen: its stat bars, its charge level, its
 * recharge price and its auto-recharge toggle, and lets the player recharge it. AssignData must
 * run first. It stores the ball's position in the player's stash and fills the card from ball
 * database slot 0 for basic balls or slot 1 for pro balls, then runs the refresh methods. Recharge
 * works in one of two ways, chosen by useNewBallRechargeSystem: it spends currency and refills at
 * once, or it starts a cleaning-machine timer. In the timer case the refill is finished later,
 * when the OnRefreshBall event reaches RefreshStats on the card whose ball is being cleaned. The
 * static cleaning-machine image references are shared by every card, and RefreshObjectRefrences
 * overwrites them with the calling card's widgets.
 */
using System;
using Com.Quavovel.Bowling.Api;
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Network;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// It holds the data of this ball element through out the game so that it is retained
    /// </summary>
    public class PurchasedBallElementController : MyBallsData
    {
        /// <summary>
        /// Set in Awake, so when several cards exist this holds whichever card woke last.
        /// </summary>
        public static PurchasedBallElementController instance;
        public GameObject buttonCustomBall;
        public GameObject newGameObject;
        public GameObject ballRechargeEffect;
        public bool useNewBallRechargeSystem;
        private int indexInList;
        /// <summary>
        /// The player's balance in the currency this ball's recharge uses. It is set by
        /// CheckBallRechargeCurrencyTypeBasicBall or CheckBallRechargeCurrencyTypeProBall and
        /// compared with rechargePrice. If the opted currency matches neither branch, it keeps the
        /// value from the previous check.
        /// </summary>
        private int currencyWithUser;

        /// <summary>
        /// These statics are shared by all cards. RefreshObjectRefrences points them at one card's
        /// widgets so that the timer-based refill can later update that card's charge bar, recharge
        /// button and stat bars.
        /// </summary>
        private static GameObject ButtonRechargeReferenceForCleaningMachine;
        private static Image chargeRemaingFillBarReferenceForCleaningMachine;
        private static Image accuracyBasicReferenceForCleaningMachine;
        private static Image controlBasicReferenceForCleaningMachine;
        private static Image powerFillBarBasicReferenceForCleaningMachine;
        private static Image powerFillBarReferenceForCleaningMachine;
        private static Image controlReferenceForCleaningMachine;
        private static Image accuracyReferenceForCleaningMachine;

        private static bool isFirstLoadForMyBag;
        /// <summary>
        /// Asigns this class a instance
        /// </summary>
        private void Awake()
        {
            // Plain assignment with no duplicate check, so each newly awakened card replaces the
            // previous one.
            instance = this;
        }

        /// <summary>
        /// It sets the power, control and accuracy text of the ball in the the stats icon
        /// </summary>
        private void Start() { 
        	// Only powerText is null-checked. controlText and accuracyText are assumed to be
        	// assigned whenever powerText is.
        	if(powerText != null){
            powerText.text = ClassReferencesData.instance.ballData.commonData.ballPowerText;
            controlText.text = ClassReferencesData.instance.ballData.commonData.ballControlText;
            accuracyText.text = ClassReferencesData.instance.ballData.commonData.ballAccuracyText;
			}
        }

        /// <summary>
        /// Subscribes to the use and refresh events here and unsubscribes in OnDisable, so only
        /// active cards react to them.
        /// </summary>
        void OnEnable()
        {
            EventManager.OnUseBall += OnSelectedAndUse;
            EventManager.OnRefreshBall += RefreshStats;
            // Only admins see the custom-ball button. Cards without the button skip both branches.
            if (QuavovelAdmin.instance.isAdmin && buttonCustomBall != null)
            {
                buttonCustomBall.SetActive(true);
            }
            else if (buttonCustomBall != null)
            {
                buttonCustomBall.SetActive(false);
            }
            // The recharge effect is hidden each time the card is enabled, so an effect left on by
            // an earlier Recharge does not show when the bag reopens.
            ballRechargeEffect.SetActive(false);
        }
        
        void OnDisable()
        {
            EventManager.OnUseBall -= OnSelectedAndUse;
            EventManager.OnRefreshBall -= RefreshStats;
        }

        void OnSelectedAndUse()
        {
            // The card counts as in use only when both the ball type and the ball name match the
            // current selection in MyStats. The inUse flag set here is what Recharge and
            // MoveOnTopInUse check later.
            if (ballType == MyStats.instance.currentUsingBallType && ballNameInList == MyStats.instance.currentUsingBallName)
            {
                inUse = true;
                useButton.SetActive(false);
                // The label text is set in both branches, but the label is shown only when the
                // ball is in use.
                inUseText.text =  ClassReferencesData.instance.ballData.commonData.usingBall.ToUpper();
                inUseText.gameObject.SetActive(true);
            }
            else
            {
                inUse = false;
                useButton.SetActive(true);
                inUseText.text = ClassReferencesData.instance.ballData.commonData.useBall.ToUpper();
                inUseText.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// selects the current elements data - basic or pro to setup the UI data
        /// </summary>
        public void AssignData(int thisIndexInDashboardList)
        {
            // This is the ball's position in the player's stash list (MyStash.myBalls). Every read
            // or write of charge and auto-recharge below goes through it, so it must be set before
            // any refresh or recharge call. A ball type that is neither Basic nor Pro leaves the
            // card unfilled.
            indexInDashboardList = thisIndexInDashboardList;
            if (ballType == BallType.Basic)
            {
                BasicBallData();
            }
            else if (ballType == BallType.Pro)
            {
                ProBallData();
            }

            // This runs after BasicBallData or ProBallData, which may have shown the recharge
            // button. Doing it last makes sure the default ball never shows recharge,
            // auto-recharge or price UI.
            if(MyBag.instance.IsDefaultBall(ballType, ballNameInList))
            {
                chargedText.SetActive(false);
                autoRechargeText.SetActive(false);
                rechargeCurrency.SetActive(false);
                cleaningPiceText.SetActive(false);
                ButtonRecharge.SetActive(false);
                autoRecharge.SetActive(false);
            }
        }

        /// <summary>
        /// Setups all the data for basic ball
        /// </summary>
        void BasicBallData()
        {
            // ballIndex is the ball's position in the static ball database, not its position in
            // the stash. Both indexes are needed because database values and player values live in
            // separate lists.
            int ballIndex = MyBag.instance.GetBallIndexInList(BallType.Basic, ballNameInList);
            backGround.sprite = ClassReferencesData.instance.ballDataReferences.commonData.basicBallsBG;
            ballName.text = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].ballDisplayName;
            ballImage.sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase[0].ballInfoList[ballIndex].ballSprite;

            // Any exception from reading or applying the glow colour is logged, and the rest of
            // the card setup still runs.
            try
            {
                ballGlow.color = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].ballGlowColor;
            }
            catch(Exception E)
            {
                Debug.Log(E);
            }

            // The main bars and the overlay bars shown in the discharged state both get the basic
            // fill sprite.
            powerFillBar.sprite = accuracy.sprite = control.sprite = ClassReferencesData.instance.ballDataReferences.commonData.basicFillBar;
            accuracyBasic.sprite = controlBasic.sprite = powerFillBarBasic.sprite = ClassReferencesData.instance.ballDataReferences.commonData.basicFillBar;
            rechargePrice = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].cleaningPriceValue;
            // The custom format adds group separators and always prints at least one digit. For
            // example, 1500 becomes "1,500" and 0 becomes "0" (the separator follows the current
            // culture).
            cleaningPiceText.text = string.Format("{0:#,###0}", rechargePrice);
            // The cleaning time in minutes. The new recharge system passes it to the
            // cleaning-machine timer when cleaning starts.
            cleaningTimerValue = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].cleaningTimeInMinutes;
            // Refresh order: currency icon, stat bars, charge bar, then the recharge button with
            // the charged or discharged state, then the auto-recharge toggle. The button step may
            // recolour the bars, so it must run after RefreshFillBar.
            RefreshBasicBallRechargeCurrencyImage();
            RefreshFillBar();
            RefreshChargeRemaining();
            RefreshChargeButtons();
            CheckForAutoRecharge();
        }

        /// <summary>
        /// Setups all the data for pro ball
        /// </summary>
        void ProBallData()
        {
            // Same as BasicBallData, but it reads database slot 0's sibling, slot 1, for pro balls
            // and uses the pro background and fill sprite.
            int ballIndex = MyBag.instance.GetBallIndexInList(BallType.Pro, ballNameInList);
            backGround.sprite = ClassReferencesData.instance.ballDataReferences.commonData.proBallsBG;
            ballName.text = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].ballDisplayName;
            ballImage.sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase[1].ballInfoList[ballIndex].ballSprite;

            try
            {
                ballGlow.color = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].ballGlowColor;
            }
            catch(Exception E)
            {
                Debug.Log(E);
            }

            powerFillBar.sprite = accuracy.sprite = control.sprite = ClassReferencesData.instance.ballDataReferences.commonData.proFillBar;
            accuracyBasic.sprite = controlBasic.sprite = powerFillBarBasic.sprite = ClassReferencesData.instance.ballDataReferences.commonData.proFillBar;
            rechargePrice = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].cleaningPriceValue;
            cleaningPiceText.text = string.Format("{0:#,###0}", rechargePrice);
            cleaningTimerValue = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].cleaningTimeInMinutes;
            // Despite its name, this method also handles pro balls through its own Pro branch.
            RefreshBasicBallRechargeCurrencyImage();
            RefreshFillBar();
            RefreshChargeRemaining();
            RefreshChargeButtons();
            CheckForAutoRecharge();
        }

        /// <summary>
        /// Besides swapping the icon, this sets priceTypeForRecharge. InApCode and
        /// GetPurchaseDataForBallsEvent later branch on that value. A missing currencyImage skips
        /// only the sprite change.
        /// </summary>
        void RefreshBasicBallRechargeCurrencyImage()
        {
            if (ballType == BallType.Basic)
            {
                priceTypeForRecharge = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[(MyBag.instance.GetBallIndexInList(BallType.Basic, ballNameInList))].rechargeCurrencyOpted;
                if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
                {
                    if (currencyImage != null)
                        currencyImage.sprite = CoinImage;
                }
                else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
                {
                    if (currencyImage != null)
                        currencyImage.sprite = diamondImage;
                }
            }
            else if (ballType == BallType.Pro)
            {
                priceTypeForRecharge = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[(MyBag.instance.GetBallIndexInList(BallType.Pro, ballNameInList))].rechargeCurrencyOpted;
                if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
                {
                    if (currencyImage != null)
                        currencyImage.sprite = CoinImage;
                }
                else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
                {
                    if (currencyImage != null)
                        currencyImage.sprite = diamondImage;
                }
            }
        }
        /// <summary>
        /// Refreshes the remaining charge bar of the ball
        /// </summary>
        void RefreshChargeRemaining()
        {
            // Fill is charge remaining divided by full charge, in floats so the integer values do
            // not truncate to 0. For example, 3 of 10 gives 0.3.
            int ballIndex = MyBag.instance.GetBallIndexInList(ballType, ballNameInList);
            if (ballType == BallType.Basic)
            {
                chargeRemaingFillBar.fillAmount = (float)DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining / (float)ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].fullCharge;
            }
            else if (ballType == BallType.Pro)
            {
                chargeRemaingFillBar.fillAmount = (float)DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining / (float)ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].fullCharge;
            }
        }

        /// <summary>
        /// Check visibility of the recharge now button
        /// </summary>
        void RefreshChargeButtons()
        {
            // Three cases: full charge hides the button and shows the charged look; a charge below
            // 1 shows the button and the discharged look; anything in between shows the button
            // with the charged look. With fullCharge 10, a charge of 10 is full, 0 is discharged
            // and 4 is in between. A stored charge above fullCharge also lands in the middle case.
            int ballIndex = MyBag.instance.GetBallIndexInList(ballType, ballNameInList);
            if (ballType == BallType.Basic)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining == ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].fullCharge)
                {
                    ButtonRecharge.SetActive(false);
                    chargeImage.sprite = ClassReferencesData.instance.ballDataReferences.commonData.chargeSprite;
                    ChargedState();
                }
                else if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining < 1)
                {
                    ButtonRecharge.SetActive(true);
                    chargeImage.sprite = ClassReferencesData.instance.ballDataReferences.commonData.dischargeSprite;
                    DischargedState();
                }
                else
                {
                    chargeImage.sprite = ClassReferencesData.instance.ballDataReferences.commonData.chargeSprite;
                    ButtonRecharge.SetActive(true);
                    ChargedState();
                }
            }
            else if (ballType == BallType.Pro)
            {
                // Pro balls follow the same three cases against database slot 1. Only the order of
                // the calls in the last case differs.
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining == ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].fullCharge)
                {
                    ButtonRecharge.SetActive(false);
                    chargeImage.sprite = ClassReferencesData.instance.ballDataReferences.commonData.chargeSprite;
                    ChargedState();
                }
                else if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining < 1)
                {
                    ButtonRecharge.SetActive(true);
                    chargeImage.sprite = ClassReferencesData.instance.ballDataReferences.commonData.dischargeSprite;
                    DischargedState();
                }
                else
                {
                    chargeImage.sprite = ClassReferencesData.instance.ballDataReferences.commonData.chargeSprite;
                    ChargedState();
                    ButtonRecharge.SetActive(true);
                }
            }


        }

        /// <summary>
        /// Each stat is a level starting at 1. Subtracting 1 turns it into an index into the shared
        /// fillValue table, so a power of 3 reads fillValue[2]. A stat of 0 would index -1 and
        /// throw.
        /// </summary>
        public void RefreshFillBar()
        {
            // thisIndex is an inherited field that is reused for each of the three lookups.
            int _index = 0;
            if (ballType == BallType.Basic)
            {
                _index = MyBag.instance.GetBallIndexInList(BallType.Basic, ballNameInList);
                thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[_index].stats.power - 1;
                powerFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

                thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[_index].stats.control - 1;
                control.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

                thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[_index].stats.accuracy - 1;
                accuracy.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];
            }
            else if (ballType == BallType.Pro)
            {
                _index = MyBag.instance.GetBallIndexInList(BallType.Pro, ballNameInList);
                thisIndex = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[_index].stats.power - 1;
                powerFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

                thisIndex = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[_index].stats.control - 1;
                control.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

                thisIndex = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[_index].stats.accuracy - 1;
                accuracy.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];
            }

        }

        /// <summary>
        /// Shows the overlay bars filled to the stats of the first basic ball in the database (slot
        /// 0, entry 0), whatever this ball's type. It then tints this ball's own bars with the
        /// discharge colour.
        /// </summary>
        void DischargedState()
        {
            powerFillBarBasic.gameObject.SetActive(true);
            controlBasic.gameObject.SetActive(true);
            accuracyBasic.gameObject.SetActive(true);
            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[0].stats.power - 1;
            powerFillBarBasic.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[0].stats.control - 1;
            controlBasic.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[0].stats.accuracy - 1;
            accuracyBasic.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

            powerFillBar.color = accuracy.color = control.color = ClassReferencesData.instance.ballData.commonData.dischargeStatsColor;
        }

        /// <summary>
        /// Hides the overlay bars and restores the charged colour on the main bars.
        /// RefreshChargeButtons and the paid recharge paths call it.
        /// </summary>
        void ChargedState()
        {
            powerFillBarBasic.gameObject.SetActive(false);
            controlBasic.gameObject.SetActive(false);
            accuracyBasic.gameObject.SetActive(false);
            powerFillBar.color = accuracy.color = control.color = ClassReferencesData.instance.ballData.commonData.chargeStatsColor;
        }

        /// <summary>
        /// Same as ChargedState, but it acts on the static references captured by
        /// RefreshObjectRefrences, so it updates the captured card rather than necessarily this
        /// one.
        /// </summary>
        void ChargedStateForCleaningMachine()
        {
            powerFillBarBasicReferenceForCleaningMachine.gameObject.SetActive(false);
            controlBasicReferenceForCleaningMachine.gameObject.SetActive(false);
            accuracyBasicReferenceForCleaningMachine.gameObject.SetActive(false);
            powerFillBarReferenceForCleaningMachine.color = accuracyReferenceForCleaningMachine.color = controlReferenceForCleaningMachine.color = ClassReferencesData.instance.ballData.commonData.chargeStatsColor;
        }
        /// <summary>
        /// Checks if auto recharge is activated or not
        /// </summary>
        void CheckForAutoRecharge()
        {

            // Only the exact string "N" counts as off. "Y" and any other value, including null,
            // turn the tick and the toggle on.
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].autoRecharge == "N")
            {
                autoRechagreTick.SetActive(false);
                autoRecharge.isOn = false;
            }
            else
            {
                autoRechagreTick.SetActive(true);
                autoRecharge.isOn = true;
            }
        }

        /// <summary>
        /// Plays a sound and assigns this ball as the current ball to use
        /// </summary>
        public void OnUseMyBag()
        {
            // Plays the inspect sound, then selects this ball's tier through the ball upgrade
            // controller. The gameplay icon is refreshed only when the gameplay canvas exists.
            AudioManager.instance.PlayOneShotSound("shop_inspect");
            ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.SelectBallTierForUser(ballType, ballNameInList);
            if (ClassReferencesUIModel.instance.canvasGamePlayScript != null)
            {
                ClassReferencesUIModel.instance.canvasGamePlayScript.ChangeCurrentSelectedIcon();
            }
        }

        /// <summary>
        /// Same selection as OnUseMyBag without the sound.
        /// </summary>
        public void FirstTimeAssignUsingBall()
        {
            ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.SelectBallTierForUser(ballType, ballNameInList);
            if (ClassReferencesUIModel.instance.canvasGamePlayScript != null)
            {
                ClassReferencesUIModel.instance.canvasGamePlayScript.ChangeCurrentSelectedIcon();
            }
        }

        /// <summary>
        /// Tries an immediate paid refill. It returns true only when the player could pay, and in
        /// that case it also saves the profile. If the balance is too low, InApCode shows the
        /// shortfall popup and the method returns false. It also returns false for a type that is
        /// neither Basic nor Pro. Example: price 50 with a soft balance of 60 deducts 50 coins and
        /// returns true; a balance of 40 asks the player to buy 10 and returns false.
        /// </summary>
        public bool CheckForRechargeOnOutOfCharge()
        {
            if (ballType == BallType.Basic)
            {
                // This must come before the balance comparison, because it sets both
                // currencyWithUser and priceTypeForRecharge.
                CheckBallRechargeCurrencyTypeBasicBall();
                int ballIndex = MyBag.instance.GetBallIndexInList(BallType.Basic, ballNameInList);
                if (currencyWithUser >= rechargePrice)
                {
                    if(priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
                    {
                        DashboardProfile.Instance.SubtractDiamonds(rechargePrice, 3.0f);
                    }
                    else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
                    {
                        DashboardProfile.Instance.SubtractCoins(rechargePrice, 3.0f);
                    }
                    // Charge is set straight to fullCharge, so the bar recomputed on the next line
                    // is always 1.
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].fullCharge;
                    chargeRemaingFillBar.fillAmount = (float)DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining / (float)ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].fullCharge;
                    chargeImage.sprite = ClassReferencesData.instance.ballDataReferences.commonData.chargeSprite;
                    ChargedState();
                    ButtonRecharge.SetActive(false);
                    // A ball that is in use is reselected through OnUseMyBag, which also plays the
                    // inspect sound.
                    if (inUse)
                    {
                        OnUseMyBag();
                    }
                    if (DashboardProfile.Instance != null)
                    {
                        DashboardProfile.Instance.ApplyDetails();
                    }

                    // The purchase event is sent before the local save. Its reply is only logged.
                    GetPurchaseDataForBallsEvent();
                    // The save writes the updated charge and balance.
                    DashboardManager.Instance.dashboardInfo.save(false);
                    return true;
                }
                else
                {
                    InApCode();
                }
            }
            else if (ballType == BallType.Pro)
            {
                CheckBallRechargeCurrencyTypeProBall();

                int ballIndex = MyBag.instance.GetBallIndexInList(BallType.Pro, ballNameInList);
                if (currencyWithUser >= rechargePrice)
                {
                    if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
                    {
                        DashboardProfile.Instance.SubtractDiamonds(rechargePrice, 3.0f);
                    }
                    else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
                    {
                        DashboardProfile.Instance.SubtractCoins(rechargePrice, 3.0f);
                    }
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].fullCharge;
                    chargeRemaingFillBar.fillAmount = (float)DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining / (float)ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].fullCharge;
                    chargeImage.sprite = ClassReferencesData.instance.ballDataReferences.commonData.chargeSprite;
                    ChargedState();
                    ButtonRecharge.SetActive(false);
                    if (inUse)
                    {
                        OnUseMyBag();
                    }
                    if (DashboardProfile.Instance != null)
                    {
                        DashboardProfile.Instance.ApplyDetails();
                    }

                    GetPurchaseDataForBallsEvent();
                    DashboardManager.Instance.dashboardInfo.save(false);
                    return true;
                }
                else
                {
                    InApCode();
                }
            }

            // Reached only when no refill happened. The profile display is still refreshed before
            // returning false.
            if (DashboardProfile.Instance != null)
            {
                DashboardProfile.Instance.ApplyDetails();
            }
            return false;
        }

        /// <summary>
        /// Copies this card's charge bar, recharge button and both sets of stat bars into the
        /// shared statics. Whichever card calls it last owns the cleaning-machine references.
        /// </summary>
        private void RefreshObjectRefrences()
        {
            chargeRemaingFillBarReferenceForCleaningMachine = chargeRemaingFillBar;
            ButtonRechargeReferenceForCleaningMachine = ButtonRecharge;

            powerFillBarBasicReferenceForCleaningMachine = powerFillBarBasic;
            controlBasicReferenceForCleaningMachine = controlBasic;
            accuracyBasicReferenceForCleaningMachine = accuracyBasic;

            powerFillBarReferenceForCleaningMachine = powerFillBar;
            controlReferenceForCleaningMachine = control;
            accuracyReferenceForCleaningMachine = accuracy;
        }

        /// <summary>
        /// Reads which currency this basic ball's recharge uses, then loads the matching balance
        /// from the user stats into currencyWithUser.
        /// </summary>
        void CheckBallRechargeCurrencyTypeBasicBall()
        {
            priceTypeForRecharge = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[(MyBag.instance.GetBallIndexInList(BallType.Basic, ballNameInList))].rechargeCurrencyOpted;
            if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
            {
                currencyWithUser = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency;
            }
            else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
            {
                currencyWithUser = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency;
            }
        }

        /// <summary>
        /// Pro counterpart that reads database slot 1.
        /// </summary>
        void CheckBallRechargeCurrencyTypeProBall()
        {
            priceTypeForRecharge = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[(MyBag.instance.GetBallIndexInList(BallType.Pro, ballNameInList))].rechargeCurrencyOpted;
            if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
            {
                currencyWithUser = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency;
            }
            else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
            {
                currencyWithUser = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency;
            }
        }
        /// <summary>
        /// Recharges the ball that is has indicated by decreasing the currency and fills 100% of the ball.
        /// Check also if the ball is in use after purchasing it
        /// </summary>
        public void Recharge()
        {
            // When offline, the tap does nothing at all, not even the click sound.
            if (!NetworkManager.internetReachability)
                return;
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            // The old system pays and refills on the spot. The new system only starts a cleaning
            // timer, and RefreshStats finishes the refill later.
            if (!useNewBallRechargeSystem)
            {
                if (ballType == BallType.Basic)
                {
                    CheckBallRechargeCurrencyTypeBasicBall();
                    int ballIndex = MyBag.instance.GetBallIndexInList(BallType.Basic, ballNameInList);
                    // Same refill as CheckForRechargeOnOutOfCharge, but this path does not save
                    // the profile. It also plays the recharge effect and sets the ball image's
                    // Canvas to override sorting so the ball draws above its siblings. The ball
                    // image must carry a Canvas component.
                    if (currencyWithUser >= rechargePrice)
                    {
                        if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
                        {
                            DashboardProfile.Instance.SubtractDiamonds(rechargePrice, 3.0f);
                        }
                        else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
                        {
                            DashboardProfile.Instance.SubtractCoins(rechargePrice, 3.0f);
                        }
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].fullCharge;
                        Debug.LogError("currencyWithUser " + currencyWithUser);
                        chargeRemaingFillBar.fillAmount = (float)DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining / (float)ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].fullCharge;
                        chargeImage.sprite = ClassReferencesData.instance.ballDataReferences.commonData.chargeSprite;
                        ChargedState();
                        ButtonRecharge.SetActive(false);
                        if (inUse)
                        {
                            OnUseMyBag();
                        }
                        if (DashboardProfile.Instance != null)
                        {
                            DashboardProfile.Instance.ApplyDetails();
                        }
                        ballImage.GetComponent<Canvas>().overrideSorting = true;
                        ballRechargeEffect.SetActive(true);
                        GetPurchaseDataForBallsEvent();
                    }
                    else
                    {
                        // Before the shortfall popup, the bag's bars and buttons stop overriding
                        // sorting, so they fall back to their parent canvas's order and do not
                        // draw above the popup. This happens only when a MyBagGamePlay instance
                        // exists.
                        if (MyBagGamePlay.instance)
                        {
                            MyBagGamePlay.instance.topBar.GetComponent<Canvas>().overrideSorting = false;
                            MyBagGamePlay.instance.bottomBar.GetComponent<Canvas>().overrideSorting = false;
                            MyBagGamePlay.instance.crossButton.GetComponent<Canvas>().overrideSorting = false;
                            MyBagGamePlay.instance.goToShopButton.GetComponent<Canvas>().overrideSorting = false;
                            MyBagGamePlay.instance.title.GetComponent<Canvas>().overrideSorting = false;
                        }
                        InApCode();
                    }
                }
                else if (ballType == BallType.Pro)
                {
                    CheckBallRechargeCurrencyTypeProBall();
                    int ballIndex = MyBag.instance.GetBallIndexInList(BallType.Pro, ballNameInList);
                    if (currencyWithUser >= rechargePrice)
                    {
                        if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
                        {
                            DashboardProfile.Instance.SubtractDiamonds(rechargePrice, 3.0f);
                        }
                        else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
                        {
                            DashboardProfile.Instance.SubtractCoins(rechargePrice, 3.0f);
                        }
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].fullCharge;
                        chargeRemaingFillBar.fillAmount = (float)DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].chargeRemaining / (float)ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].fullCharge;
                        chargeImage.sprite = ClassReferencesData.instance.ballDataReferences.commonData.chargeSprite;
                        ChargedState();
                        ButtonRecharge.SetActive(false);
                        // For pro balls, the ball image's sorting override is applied only in
                        // single-player, multiplayer and multiplayer-bot games. The effect is
                        // shown in every mode.
                        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
                        {
                            ballImage.GetComponent<Canvas>().overrideSorting = true;
                        }
                        ballRechargeEffect.SetActive(true);
                        if (inUse)
                        {
                            OnUseMyBag();
                        }
                        if (DashboardProfile.Instance != null)
                        {
                            DashboardProfile.Instance.ApplyDetails();
                        }

                        GetPurchaseDataForBallsEvent();
                    }
                    else
                    {
                        if (MyBagGamePlay.instance)
                        {
                            MyBagGamePlay.instance.topBar.GetComponent<Canvas>().overrideSorting = false;
                            MyBagGamePlay.instance.bottomBar.GetComponent<Canvas>().overrideSorting = false;
                            MyBagGamePlay.instance.crossButton.GetComponent<Canvas>().overrideSorting = false;
                            MyBagGamePlay.instance.goToShopButton.GetComponent<Canvas>().overrideSorting = false;
                            MyBagGamePlay.instance.title.GetComponent<Canvas>().overrideSorting = false;
                        }
                        InApCode();
                    }
                }
                // This runs on every old-system path, so the success branches refresh the profile
                // display twice.
                if (DashboardProfile.Instance != null)
                {
                    DashboardProfile.Instance.ApplyDetails();
                }
            }
            else if(useNewBallRechargeSystem)
            {
                // Only one ball can be cleaning at a time. While the stored timer flag is on, the
                // tap does nothing in the new system.
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCleaningMachineTimerOn == false)
                {
                    // The references are captured before cleaning starts, so the refill that
                    // finishes later can update this card even if another card's event handler is
                    // the one that runs it.
                    RefreshObjectRefrences();
                    if (ballType == BallType.Basic)
                    {
                        Debug.LogError("sprite.name before " + chargeRemaingFillBarReferenceForCleaningMachine.transform.parent.transform.parent.GetChild(4).GetComponent<Image>().sprite.name);
                        // The cleaning ball id is recorded before the balance check, so it changes
                        // even when the player cannot afford the cleaning.
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentCleaningBallId = ballNameInList;
                        // The new system always compares against hard currency, whatever currency
                        // the ball's data opts for. The timer receives the cleaning time in
                        // minutes taken from the database.
                        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency >= rechargePrice)
                        {
                            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCleaningMachineTimerOn = true;
                            CleaningMachineTimer.Instance.SaveCurrentTimeToServer(cleaningTimerValue);
                        }
                        else
                        {
                            if (MyBagGamePlay.instance)
                            {
                                MyBagGamePlay.instance.topBar.GetComponent<Canvas>().overrideSorting = false;
                                MyBagGamePlay.instance.bottomBar.GetComponent<Canvas>().overrideSorting = false;
                                MyBagGamePlay.instance.crossButton.GetComponent<Canvas>().overrideSorting = false;
                                MyBagGamePlay.instance.goToShopButton.GetComponent<Canvas>().overrideSorting = false;
                                MyBagGamePlay.instance.title.GetComponent<Canvas>().overrideSorting = false;
                            }
                            // The shortfall is the price minus the current hard currency. For
                            // example, a price of 30 with 12 held asks the player to buy 18.
                            int currencyToBuy = rechargePrice - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency;

                            // The popup is created from the UI/NotEnoughCD resource only the first
                            // time, then cached on the object references controller and re-shown
                            // on later calls.
                            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
                            {
                                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(true);
                            }
                            else
                            {
                                GameObject noEnoughCDPopUp = ObjectGenerator.GenerateUI("UI/NotEnoughCD");
                                noEnoughCDPopUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp = noEnoughCDPopUp;
                            }
                            if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
                                ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.NotEnoughDimond(currencyToBuy, "Buy");
                        }
                    }
                    else if (ballType == BallType.Pro)
                    {
                        // The pro path saves the profile before starting the timer. The basic path
                        // only sets the flag and starts the timer.
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentCleaningBallId = ballNameInList;
                        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency >= rechargePrice)
                        {
                            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCleaningMachineTimerOn = true;
                            DashboardManager.Instance.dashboardInfo.save(false);
                            CleaningMachineTimer.Instance.SaveCurrentTimeToServer(cleaningTimerValue);
                        }
                        else
                        {
                            if (MyBagGamePlay.instance)
                            {
                                MyBagGamePlay.instance.topBar.GetComponent<Canvas>().overrideSorting = false;
                                MyBagGamePlay.instance.bottomBar.GetComponent<Canvas>().overrideSorting = false;
                                MyBagGamePlay.instance.crossButton.GetComponent<Canvas>().overrideSorting = false;
                                MyBagGamePlay.instance.goToShopButton.GetComponent<Canvas>().overrideSorting = false;
                                MyBagGamePlay.instance.title.GetComponent<Canvas>().overrideSorting = false;
                            }
                            int currencyToBuy = rechargePrice - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency;

                            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
                            {
                                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(true);
                            }
                            else
                            {
                                GameObject noEnoughCDPopUp = ObjectGenerator.GenerateUI("UI/NotEnoughCD");
                                noEnoughCDPopUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp = noEnoughCDPopUp;
                            }
                            if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
                                ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.NotEnoughDimond(currencyToBuy, "Buy");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Shows the shortfall popup in the currency stored in priceTypeForRecharge, so that value
        /// must be set before this is called. The shortfall is price minus balance. For example, a
        /// soft price of 100 with 70 coins calls NotEnoughCoins(30, "Buy"). An unrecognised
        /// currency type shows nothing.
        /// </summary>
        void InApCode()
        {
            if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
            {
                int currencyToBuy = rechargePrice - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency;

                // The same cached NotEnoughCD popup is used for both currencies. Only the manager
                // call that follows differs between diamonds and coins.
                if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
                {
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(true);
                }
                else
                {
                    GameObject noEnoughCDPopUp = ObjectGenerator.GenerateUI("UI/NotEnoughCD");
                    noEnoughCDPopUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp = noEnoughCDPopUp;
                }
                if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
                    ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.NotEnoughDimond(currencyToBuy,"Buy");
            }
            else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
            {
                int currencyToBuy = rechargePrice - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency;

                if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
                {
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(true);
                }
                else
                {
                    GameObject noEnoughCDPopUp = ObjectGenerator.GenerateUI("UI/NotEnoughCD");
                    noEnoughCDPopUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp = noEnoughCDPopUp;
                }
                if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
                    ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.NotEnoughCoins(currencyToBuy, "Buy");
            }
        }

        /// <summary>
        /// Reports a recharge purchase to the server as JSON. It sends the price as text, the
        /// currency name and an item id of "BALLRECHARGE_" plus the ball name, so a ball named
        /// Comet becomes "BALLRECHARGE_Comet". The reply arrives through the callback and is only
        /// logged. Any exception thrown while building or sending the request is logged and
        /// swallowed.
        /// </summary>
        void GetPurchaseDataForBallsEvent()
        {
            if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
            {
                try
                {
                    GetPurchaseData getPurchaseData = new GetPurchaseData(rechargePrice.ToString(), Currency.HARDCURRENCY.ToString(), "BALLRECHARGE_" + ballNameInList);
                    string _data = JsonUtility.ToJson(getPurchaseData);
                    DashboardManager.Instance.SendRequest("PURCHASE", APIConst.PURCHASE_ITEMS_URL, _data, ((string result) =>
                    {
                        Debug.Log("Data : " + result);
                    }));
                }
                catch (Exception E)
                {
                    Debug.Log(E);
                }
            }
            else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
            {
                try
                {
                    GetPurchaseData getPurchaseData = new GetPurchaseData(rechargePrice.ToString(), Currency.SOFTCURRENCY.ToString(), "BALLRECHARGE_" + ballNameInList);
                    string _data = JsonUtility.ToJson(getPurchaseData);
                    DashboardManager.Instance.SendRequest("PURCHASE", APIConst.PURCHASE_ITEMS_URL, _data, ((string result) =>
                    {
                        Debug.Log("Data : " + result);
                    }));
                }
                catch (Exception E)
                {
                    Debug.Log(E);
                }
            }
        }

        /// <summary>
        /// Finishes a cleaning-machine refill for the ball stored in currentCleaningBallId, which
        /// may differ from this card's ball. It looks up both the database index and the stash
        /// index by that id. It sets the stash charge to full and updates the statics captured by
        /// RefreshObjectRefrences, but it changes this instance's own chargeImage. RefreshStats
        /// reaches this only on the card whose ball name matches the cleaning id.
        /// </summary>
        public void CheckIfRechargeBasicBall()
        {
            BallType currentCleaningBallType = MyBag.instance.GetBallType(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentCleaningBallId);
            if (currentCleaningBallType == BallType.Basic)
            {
                int ballIndex = MyBag.instance.GetBallIndexInList(BallType.Basic, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentCleaningBallId);
                int dashboardIndex = MyBag.instance.GetBallIndexInDashboardList(BallType.Basic, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentCleaningBallId);
                // The stash position comes from GetBallIndexInDashboardList instead of
                // indexInDashboardList, because the ball being cleaned is looked up by id.
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[dashboardIndex].chargeRemaining = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].fullCharge;
                Debug.LogError("sprite.name after " + chargeRemaingFillBarReferenceForCleaningMachine.transform.parent.transform.parent.GetChild(4).GetComponent<Image>().sprite.name);
                chargeRemaingFillBarReferenceForCleaningMachine.fillAmount = (float)DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[dashboardIndex].chargeRemaining / (float)ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].fullCharge;
                chargeImage.sprite = ClassReferencesData.instance.ballDataReferences.commonData.chargeSprite;
                ChargedStateForCleaningMachine();
                ButtonRechargeReferenceForCleaningMachine.SetActive(false);
                if (inUse)
                {
                    OnUseMyBag();
                }
                if (DashboardProfile.Instance != null)
                {
                    DashboardProfile.Instance.ApplyDetails();
                }
                // Clearing the cleaned flag stops later OnRefreshBall events from running this
                // refill again. SyncAll follows so the change is synced.
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isBallCleaned = false;
                ApplicationManager.instance.SyncAll();
                Debug.LogError("Should not come again");
                Debug.LogError("indexInListForRecharge-> " + ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].ballNameText);
                Debug.LogError("indexInDashboardListForRecharge-> " + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[dashboardIndex].ballName);
            }
            else if (currentCleaningBallType == BallType.Pro)
            {
                Debug.LogError("Pro Ball From SO-> " + ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[(MyBag.instance.GetBallIndexInList(BallType.Pro, ballNameInList))].ballNameText);
            }
        }

        /// <summary>
        /// Plays the click sound on its own, separate from AutoRecharge, which returns early when
        /// offline.
        /// </summary>
        public void AudioForAutoRecharge()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
        }
        /// <summary>
        /// Saves the auto recharge setting of the ball from its toggle
        /// </summary>
        public void AutoRecharge()
        {
            // When offline, neither the tick nor the stored flag changes, so the toggle can show a
            // state that differs from the stash until CheckForAutoRecharge runs again. When
            // online, the flag is written as "Y" or "N", matching what CheckForAutoRecharge reads.
            if (!NetworkManager.internetReachability)
                return;
            if (autoRecharge.isOn)
            {
                autoRechagreTick.SetActive(true);
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].autoRecharge = "Y";
            }
            else
            {
                autoRechagreTick.SetActive(false);
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[indexInDashboardList].autoRecharge = "N";
            }
        }

        /// <summary>
        /// Generates the custom ball popup which helps in configurating the ball
        /// </summary>
        public void CustomizeBall()
        {
            // Spawns the custom ball popup on the popup canvas and copies this ball's type, name,
            // sprite, glow and display name into it. It also gives the popup a reference back to
            // this card. The glow copy is wrapped so that a failure there is only logged and the
            // popup still gets its name and back-reference.
            newGameObject = ObjectGenerator.GenerateObject("UI/Custom Ball Popup");
            newGameObject.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
            CustomBall customBall = newGameObject.GetComponent<CustomBall>();
            customBall.ballType = this.ballType;
            customBall.ballNameInList = this.ballNameInList;
            customBall.ballImage.sprite = this.ballImage.sprite;
            try
            {
                customBall.ballGlow.color = this.ballGlow.color;
            }
            catch (Exception E)
            {
                Debug.Log(E);
            }
            customBall.ballName.text = this.ballName.text;
            customBall.purchasedBallElementController = this;
        }


        /// <summary>
        /// Handler for the OnRefreshBall event. It re-reads charge, button state and auto-recharge
        /// from the stash, but not the static stats or background. A pending cleaning-machine
        /// refill is finished only when all three hold: the cleaned flag is set, this card uses the
        /// new system, and this card's ball is the one being cleaned.
        /// </summary>
        void RefreshStats()
        {
            RefreshBasicBallRechargeCurrencyImage();
            RefreshChargeRemaining();
            RefreshChargeButtons();
            CheckForAutoRecharge();
            MoveOnTopInUse();
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isBallCleaned && useNewBallRechargeSystem && ballNameInList == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentCleaningBallId)
            {
                // The statics are re-captured from this card first, so CheckIfRechargeBasicBall
                // updates the card whose ball was cleaned.
                RefreshObjectRefrences();
                CheckIfRechargeBasicBall();
            }
        }

        /// <summary>
        /// An in-use card is moved to sibling index 0, the first child of its parent, which puts it
        /// first in the list layout. This runs on every refresh event.
        /// </summary>
        void MoveOnTopInUse()
        {
            if (inUse)
            {
                transform.SetSiblingIndex(0);
            }
        }
    }
}
