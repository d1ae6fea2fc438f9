/*
 * Drives one ball card in the unlock popup. The card starts locked, plays a timed unlock animation
 * that reveals the buy button, and once purchased switches between a use button and an in-use
 * label. BallUnlockResult creates the card, fills its inherited fields and then calls AssignData,
 * which sets the tier's recharge currency icon and stat bar sprites and resets the locked look.
 * OnEnable subscribes OnSelectedAndUse to EventManager.OnUseBall and restarts LockAnimation, which
 * also switches on the continue buttons of the BallUnlockResult singleton, so that singleton must
 * already exist. Buying opens a purchase popup or a not-enough-currency popup, while use and
 * auto-recharge pass the ball's type and list name to the upgrade controller.
 */
using System.Collections;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class BallUnlockElement : BallDataModel
    {
        #region PUBLIC_VARS

        public BallType currentActiveBallType;       // keeps track of which tier (Basic / Pro / Super) is selected
        public int currentIndexOfActiveBall;         // index of currently active ball inside it's list
        /// <summary>
        /// Set by OnSelectedAndUse, and true only when this purchased ball matches the player's
        /// current ball type and name.
        /// </summary>
        private bool inUse;                          // flag identifying wether this ball is already in use 
        public GameObject useButton;                 // use or inUsebutton details
        public Image lockImg;                        // keeps track of lock image
        public Image unLockImg;                      // keeps track of unlock image
        public Text inUseText;                       // keeps track of useText for the button used for using
        /// <summary>
        /// Gates OnSelectedAndUse; while this is false the card's buttons are left as they are when
        /// the use-ball event fires.
        /// </summary>
        public bool isPurchased;                     // keeps track wether this ball is purchased by the player
        public GameObject autoRechargePanel;          // panel containing auto recharge button if ball is not bought go is inactive else active
        public Toggle autoRecharge;                   //  checks if the button is on or off
        /// <summary>
        /// Tick graphic that follows the autoRecharge toggle each time AutoRecharge runs.
        /// </summary>
        public GameObject autoRechagreTick;

        #endregion

        private void OnEnable()
        {
            // Subscribed on enable and removed in OnDisable, so the event only reaches cards that
            // are active.
            EventManager.OnUseBall += OnSelectedAndUse;
            // Stopping by name before starting means re-enabling the card replays the unlock
            // sequence from the beginning instead of running two copies at once.
            StopCoroutine("LockAnimation");
            StartCoroutine("LockAnimation");
        }
        private void OnDisable()
        {
            // Pairs with the subscription in OnEnable; without it the event would keep a reference
            // to this card after it is disabled or destroyed.
            EventManager.OnUseBall -= OnSelectedAndUse;
            // Forces a full garbage collection every time a card is disabled.
            System.GC.Collect();
        }

        private IEnumerator LockAnimation()
        {
            // Both continue buttons are switched on as soon as the animation starts, whichever
            // panel is showing.
            BallUnlockResult.instance.oneBallPanelContinueButton.SetActive(true);
            BallUnlockResult.instance.twoBallPanelContinueButton.SetActive(true);

            // The lock stays for half a second, is then swapped for the unlock image, and that
            // image holds still for another half second before it fades.
            yield return new WaitForSeconds(0.5f);
            lockImg.gameObject.SetActive(false);
            unLockImg.SetActive(true);
            yield return new WaitForSeconds(0.5f);

            float t = 0;
            float alpha;
            float scaleValue;

            // The loop ends once the alpha written below is 0.01 or less; Mathf.Lerp clamps
            // t/0.25, so the fade lasts about a quarter second and alpha never goes below 0.
            while (unLockImg.color.a > 0.01f)
            {
                t += Time.deltaTime;

                // Worked example: at t = 0.125 s the ratio is 0.5, so alpha is 0.5 and the scale
                // is 1.6 + 0.5 × 0.9 = 2.05; at t of 0.25 s or more, alpha is 0 and the scale is
                // 2.5.
                alpha = Mathf.Lerp(1f, 0f, t / 0.25f);
                scaleValue = Mathf.Lerp(1.6f, 2.50f, t / 0.25f);

                unLockImg.color = new Color(1, 1, 1, alpha);
                // The level texts fade along with the unlock image, keeping their own RGB and
                // taking only the new alpha.
                levelRequired.color = levelText.color = levelRequired.color = levelText.color = new Color(levelText.color.r, levelText.color.g, levelText.color.b, alpha); ;
                unLockImg.gameObject.transform.localScale = new Vector3(scaleValue, scaleValue, 1);
                yield return null;
            }
            // After the fade the whole lock panel is hidden and the buy button becomes the card's
            // visible action.
            unLockImg.gameObject.SetActive(false);
            lockPanelGO.SetActive(false);
            buyButtonGO.SetActive(true);
            yield break;
        }

        /*
        ** This function identifies wether this object is used or not. When the ball is purchased and is the one the player currently uses,
        ** it is marked as in use and the "using" text is shown; otherwise the use button is shown.
        */
        private void OnSelectedAndUse()
        {
            // In use needs all three conditions: purchased, the same tier as MyStats' current
            // ball, and the same list name. A purchased ball that fails either match falls to the
            // next branch, and an unpurchased card matches neither branch and keeps its buy
            // button.
            if (isPurchased && ballType == MyStats.instance.currentUsingBallType && ballNameInList == MyStats.instance.currentUsingBallName)
            {
                inUse = true;
                useButton.SetActive(false);
                buyButtonGO.SetActive(false);
                inUseText.text = ClassReferencesData.instance.ballData.commonData.usingBall;
                inUseText.gameObject.SetActive(true);
            }
            else if (isPurchased)
            {
                // Purchased but not current: the use button is shown, and the label text is preset
                // to the use string while the label stays hidden.
                inUse = false;
                useButton.SetActive(true);
                buyButtonGO.SetActive(false);
                inUseText.text = ClassReferencesData.instance.ballData.commonData.useBall;
                inUseText.gameObject.SetActive(false);
            }
        }

        public void AssignData()
        {
            // Only Basic and Pro load tier data. Any other type skips both branches and keeps
            // whatever recharge currency and sprites it already had, but still gets the locked
            // reset below.
            if (ballType == BallType.Basic)
            {
                BasicBallData();
            }
            else if (ballType == BallType.Pro)
            {
                ProBallData();
            }

            // Resets the card to its locked look with every action hidden; LockAnimation later
            // hides the lock panel and shows the buy button.
            lockPanelGO.SetActive(true);
            lockImg.gameObject.SetActive(true);
            unLockImg.gameObject.SetActive(false);
            buyButtonGO.SetActive(false);
            useButton.SetActive(false);
            inUseText.gameObject.SetActive(false);
        }

        private void BasicBallData()
        {
            // Database slot 0 holds Basic balls, and the ball's position inside that list comes
            // from MyBag by tier and list name.
            priceTypeForRecharge = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[MyBag.instance.GetBallIndexInList(BallType.Basic, ballNameInList)].rechargeCurrencyOpted;
            // Soft recharge shows the coin sprite and hard recharge shows the diamond; a null
            // currencyImage or any other currency leaves the icon unchanged.
            if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge && currencyImage != null)
            {
                currencyImage.sprite = CoinImage;
            }
            else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge && currencyImage != null)
            {
                currencyImage.sprite = diamondImage;
            }
            // All three stat bars share the Basic tier's fill sprite.
            powerFillBar.sprite = accuracy.sprite = control.sprite = ClassReferencesData.instance.ballDataReferences.commonData.basicFillBar;
        }
        private void ProBallData()
        {
            // Same lookup as BasicBallData, but in database slot 1 and ending with the Pro fill
            // sprite.
            priceTypeForRecharge = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[MyBag.instance.GetBallIndexInList(BallType.Pro, ballNameInList)].rechargeCurrencyOpted;
            if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge && currencyImage != null)
            {
                currencyImage.sprite = CoinImage;
            }
            else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge && currencyImage != null)
            {
                currencyImage.sprite = diamondImage;
            }
            powerFillBar.sprite = accuracy.sprite = control.sprite = ClassReferencesData.instance.ballDataReferences.commonData.proFillBar;
        }

        public void OnBuyButton()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            // && binds tighter than ||, so this reads as (soft price and enough soft currency) or
            // (hard price and enough hard currency); a balance equal to the price counts as
            // enough.
            if (priceType == BallData.currencyType.softCurrency && DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency >= ballPriceInSoftCurrence
                || priceType == BallData.currencyType.hardCurrency && DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency >= ballPriceInHardCurrency)
            {
                GenerateBuyBallPopUp();
            }
            else if (priceType == BallData.currencyType.softCurrency)
            {
                // Shortfall passed to the not-enough popup: a 500-coin price with 320 coins gives
                // 180.
                int t = ballPriceInSoftCurrence - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency;
                // The not-enough popup is created once under the popup canvas and cached on the
                // object-references controller; later taps only reactivate it.
                if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
                {
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(true);
                }
                else
                {
                    GameObject notEnoughCoinsAndDiamond = ObjectGenerator.GenerateUI("UI/NotEnoughCD");
                    notEnoughCoinsAndDiamond.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp = notEnoughCoinsAndDiamond;
                }

                if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
                    ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.NotEnoughCoins(t, "Buy");
            }
            else if (priceType == BallData.currencyType.hardCurrency)
            {
                // Same flow for diamonds, with the shortfall computed as the hard price minus the
                // hard balance.
                int t = ballPriceInHardCurrency - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency;
                if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
                {
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(true);
                }
                else
                {
                    GameObject notEnoughCoinsAndDiamond = ObjectGenerator.GenerateUI("UI/NotEnoughCD");
                    notEnoughCoinsAndDiamond.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp = notEnoughCoinsAndDiamond;
                }

                if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
                    ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.NotEnoughDimond(t, "Buy");
            }
            // The first-match analytics fire on every tap, whether or not the ball was affordable.
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches == 1)
            {
                DashboardManager.Instance.AnalyticsScreenEvent("Tap to Buy button to buy a ball");
                GoogleAnalyticsV4.instance.LogScreen("Tap to Buy button to buy a ball");                   // 11th KPI

            }
        }

        private void GenerateBuyBallPopUp()
        {
            // Basic and Pro each get their own purchase popup prefab.
            if (ballType == BallType.Basic)
            {
                newGameObject = ObjectGenerator.GenerateUI("UI/Basic Ball Element Purchase pop up");
            }
            else if (ballType == BallType.Pro)
            {
                newGameObject = ObjectGenerator.GenerateUI("UI/Pro Ball Element Purchase pop up");
            }
            // Setting transform.parent keeps world placement, so scale and both RectTransform
            // offsets are reset afterwards to make the popup fill the popup canvas at normal size.
            newGameObject.transform.parent = ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform;

            newGameObject.transform.localScale = Vector3.one;
            newGameObject.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            newGameObject.GetComponent<RectTransform>().offsetMin = Vector2.zero;
            // Assigning it ballElement name and image
            PurchaseActions instance = newGameObject.GetComponent<PurchaseActions>();
            instance.SetPurchaseScreenType(false, true);
            instance.ballNameInList = ballNameInList;
            instance.ballDisplayName = ballDisplayName;
            instance.ballName.text = instance.ballDisplayName;
            instance.ballImage.sprite = ballImage.sprite;
            // A failure copying the glow colour is only logged, and the remaining fields are still
            // copied.
            try
            {
                instance.ballGlow.color = ballGlow.color;
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }

            // The popup receives this card's charge, price type, stat fill amounts and both prices
            // exactly as they currently stand on the card.
            instance.fullCharge = fullCharge;
            instance.priceType = priceType;
            instance.powerFillBar.fillAmount = powerFillBar.fillAmount;
            instance.control.fillAmount = control.fillAmount;
            instance.accuracy.fillAmount = accuracy.fillAmount;
            instance.ballPriceInSoftCurrence = ballPriceInSoftCurrence;
            instance.ballPriceInHardCurrency = ballPriceInHardCurrency;
            // Copying the any-currency price is guarded the same way, so an exception is logged
            // and the setup continues.
            try
            {
                instance.ballPriceInAnyCurrency = ballPriceInAnyCurrency;
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            // The popup keeps a reference to this card's GameObject.
            instance.currentActiveObject = gameObject;
            // AssignData runs last, after every field has been copied onto the popup.
            instance.AssignData();
        }

        public void OnUse()
        {
            AudioManager.instance.PlayOneShotSound("shop_inspect");
            // Use ball in game
            ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.SelectBallTierForUser(ballType, ballNameInList);
            if (ClassReferencesUIModel.instance.canvasGamePlayScript != null)
            {
                ClassReferencesUIModel.instance.canvasGamePlayScript.ChangeCurrentSelectedIcon();
            }
        }
        public void AutoRecharge()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            // Called before the toggle is read and before myBalls is indexed with MyStats'
            // currentIndexInDashboardList.
            ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.AssignBallDetails(ballType,ballNameInList);
            if (autoRecharge.isOn)
            {
                autoRechagreTick.SetActive(true);
                // The stored flag is the string "Y" when the toggle is on and "N" when it is off.
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[MyStats.instance.currentIndexInDashboardList].autoRecharge = "Y";
            }
            else
            {
                autoRechagreTick.SetActive(false);
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[MyStats.instance.currentIndexInDashboardList].autoRecharge = "N";
            }
            
        }
    }
}
