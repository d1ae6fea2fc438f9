/*
 * Drives one ball entry in the shop. It toggles the lock panel and buy button against the player's
 * level, and it opens a purchase popup or a not-enough-currency popup when a buy is requested. The
 * level check runs on each level-up event, subscribed while the object is enabled and removed on
 * disable. A purchase copies this entry's fields into a new popup's PurchaseActions and then calls
 * AssignData. A shortfall computes the missing amount and passes it to the not-enough manager.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Network;
using System;
using UnityEngine;
using UnityEngine.UI;

public class BallElementController : BallDataModel
{
    private void OnEnable()
    {
        // The subscription is removed in OnDisable, so a disabled entry does not react to
        // level-ups.
        EventManager.OnLevelUpUnlockBall += new EventManager.BallAction(this.SetBallUnlock);
    }

    private void OnDisable()
    {
        EventManager.OnLevelUpUnlockBall -= new EventManager.BallAction(this.SetBallUnlock);
        System.GC.Collect();
    }

    private void Start()
    {
        // Entries without a weight label skip all three stat captions. The control and accuracy
        // labels are only set when the weight label exists.
        if (!(this.weightText != null))
            return;
        this.weightText.text = ClassReferencesData.instance.ballData.commonData.ballPowerText;
        this.controlText.text = ClassReferencesData.instance.ballData.commonData.ballControlText;
        this.accuracyText.text = ClassReferencesData.instance.ballData.commonData.ballAccuracyText;
    }

    private void SetBallUnlock()
    {
        // The list index comes from MyBag by type and name, and databaseIndex picks the Basic or
        // other list. Unlocking needs the level derived from the player's XP to be at least the
        // entry's levelRequiredValue.
        int ballIndexInList = MyBag.instance.GetBallIndexInList(this.ballType, this.ballNameInList);
        if (LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP) >= ClassReferencesData.instance.ballData.ballDatabase[this.databaseIndex].ballInfoList[ballIndexInList].levelRequiredValue)
        {
            if ((bool)this.lockPanelGO)
                this.lockPanelGO.SetActive(false);
            // The lock panel is updated before this early return, so an entry with a lock panel
            // but no buy button still shows the right lock state.
            if (!(bool)this.buyButtonGO)
                return;
            this.buyButtonGO.SetActive(true);
        }
        else
        {
            if ((bool)this.lockPanelGO)
                this.lockPanelGO.SetActive(true);
            if (!(bool)this.buyButtonGO)
                return;
            this.buyButtonGO.SetActive(false);
        }
    }

    public void GenerateBuyBallPopUp()
    {
        AudioManager.instance.PlayOneShotSound("ButtonClick");
        // With no internet the click sound still plays, but nothing else happens.
        if (!NetworkManager.internetReachability)
            return;
        // `&&` binds tighter than `||`, so this means: the soft price is covered by soft currency,
        // or the hard price is covered by hard currency. Any other priceType falls through to the
        // else branch.
        if (this.priceType == BallData.currencyType.softCurrency && DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency >= this.ballPriceInSoftCurrence || this.priceType == BallData.currencyType.hardCurrency && DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency >= this.ballPriceInHardCurrency)
        {
            ShopScreen.instance.backButtonShop.SetActive(false);
            // The prefab path depends on the ball type. Basic and Pro each load their own purchase
            // popup.
            if (this.ballType == BallType.Basic)
                this.newGameObject = ObjectGenerator.GenerateUI("UI/Basic Ball Element Purchase pop up");
            else if (this.ballType == BallType.Pro)
                this.newGameObject = ObjectGenerator.GenerateUI("UI/Pro Ball Element Purchase pop up");
            // The popup is parented under the popup canvas. Passing false keeps the prefab's local
            // layout instead of its world position.
            this.newGameObject.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
            PurchaseActions component = this.newGameObject.GetComponent<PurchaseActions>();
            component.SetPurchaseScreenType(true, false);
            component.ballNameInList = this.ballNameInList;
            component.ballDisplayName = this.ballDisplayName;
            // The label is filled from the value copied just above, so these two lines must stay
            // in this order.
            component.ballName.text = component.ballDisplayName;
            component.ballImage.sprite = this.ballImage.sprite;
            try
            {
                component.ballGlow.color = this.ballGlow.color;
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
            component.fullCharge = this.fullCharge;
            component.priceType = this.priceType;
            component.powerFillBar.fillAmount = this.powerFillBar.fillAmount;
            component.control.fillAmount = this.control.fillAmount;
            component.accuracy.fillAmount = this.accuracy.fillAmount;
            component.ballPriceInSoftCurrence = this.ballPriceInSoftCurrence;
            component.ballPriceInHardCurrency = this.ballPriceInHardCurrency;
            try
            {
                component.ballPriceInAnyCurrency = this.ballPriceInAnyCurrency;
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
            // The popup gets a reference back to this shop entry.
            component.currentActiveObject = this.gameObject;
            // AssignData runs last, after every field has been copied into the popup component.
            component.AssignData();
        }
        else
        {
            // The shortfall is price minus balance. For example, a price of 500 with 320 soft
            // currency gives num = 180, which goes to NotEnoughCoins.
            if (this.priceType == BallData.currencyType.softCurrency)
            {
                int num = this.ballPriceInSoftCurrence - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency;
                // The not-enough popup is created once and cached on the gameplay references, and
                // later shortfalls only reactivate it.
                if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
                {
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(true);
                }
                else
                {
                    GameObject go = ObjectGenerator.GenerateUI("UI/NotEnoughCD");
                    go.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp = go;
                }
                if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
                    ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.NotEnoughCoins(num, "Buy");
            }
            else if (this.priceType == BallData.currencyType.hardCurrency)
            {
                // Same as the soft branch, but the hard price is compared with the hard balance,
                // and the result goes to NotEnoughDimond.
                int num = this.ballPriceInHardCurrency - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency;
                if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
                {
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(true);
                }
                else
                {
                    GameObject go = ObjectGenerator.GenerateUI("UI/NotEnoughCD");
                    go.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp = go;
                }
                if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
                    ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.NotEnoughDimond(num, "Buy");
            }
            // This message is logged on every failed check, including a priceType that matches
            // neither branch, in which case no popup is shown.
            Debug.Log("LESS COINS");
        }
    }
}
