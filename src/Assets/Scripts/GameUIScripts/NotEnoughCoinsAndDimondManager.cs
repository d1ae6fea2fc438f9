/*
 * Runs the popup shown when the player lacks coins or diamonds. On enable it sets the dashboard
 * elements (unless the result screen is open) and camera depth, then plays a sound.
 * NotEnoughDimond and NotEnoughCoins switch the shop to the matching tab and write the shortfall
 * into the headers. OnClose puts back the dashboard elements suited to where the player came from
 * and resets camera depth. It then points ShopManager._instance back at the currency panel,
 * destroys the popup's parent object and reopens the PWF main panel when flagged.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Shop;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Data;//Refefernce from Bowling.Data
using Com.Quavovel.Bowling.Multiplayer;//reference form Bowling.Multiplayer
using Com.Quavovel.Bowling.Network;
using Com.Quavovel.Bowling.Api;
using System;


public class NotEnoughCoinsAndDimondManager : MonoBehaviour
{

    public Text topHeader;
    public Text header;

    void OnEnable()
    {

        if (ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf == false)
        {
            DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false,false,false);
        }
        DashboardProfile.Instance.CameraDepthSetting(false, true, false);
        AudioManager.instance.PlayOneShotSound("NotEnoughCoins");
    }

    /// <summary>
    /// Registers itself on ClassReferencesUIModel and starts IAP initialization when the popup is
    /// created.
    /// </summary>
    void Awake()
    {
        ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager = this;
        IAPManager.instance.InitializePurchasing();
    }

    public void NotEnoughDimond(int neededDimond, string message)
    {
        ShopManager._instance.shopClick(ShopItemType.DIAMONDS);
        topHeader.text = "NOT ENOUGH DIAMONDS!".ToUpper();
        // The amount is formatted with thousands separators, e.g. 12500 shows as "12,500" and 0 as
        // "0".
        header.text = ("YOU NEED " + string.Format("{0:#,###0}", neededDimond)) + " MORE DIAMONDS TO " + message + "!".ToUpper();

    }

    public void NotEnoughCoins(int neededCoin, string message)
    {
        ShopManager._instance.shopClick(ShopItemType.CREDS);

        topHeader.text = "NOT ENOUGH COINS!";
        // The whole sentence is uppercased, e.g. 1500 and "buy this" give "YOU NEED 1,500 MORE
        // COINS TO BUY THIS!".
        header.text = ("You need" + " " + string.Format("{0:#,###0}", neededCoin) + " " + "more coins to" + " " + message + "!").ToUpper();
    }

    public void OnClose()
    {
        AudioManager.instance.PlayOneShotSound("CloseClip");

        // Leaving back to the arena re-enables its slider and logs the arena screen.
        if (DashboardProfile.Instance.uiscreen == DashboardProfile.UIScreen.ArenaScreen && SliderManager.instance != null)
        {
            SliderManager.instance.OnSliderEnable();
            if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Arena Screen");
        }


        // Any exception in this chain, such as from reading
        // PurchasedBallElementController.instance, falls to the catch. The catch repeats the
        // checks without the recharge currency and uses the hard-currency layout whenever
        // outOfChargePopUp exists.
        try
        {
            // With an out-of-charge popup present, the ball's recharge currency picks the element
            // set: hard currency sets the fourth flag, soft currency the third.
            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.outOfChargePopUp != null &&
                PurchasedBallElementController.instance.priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, false, false, true, false, false,false,false);
            }
            else if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.outOfChargePopUp != null &&
                PurchasedBallElementController.instance.priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, false, true, false, false, false, false, false);
            }
            else if (ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf == false)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
            }
        }
        catch (Exception)
        {
            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.outOfChargePopUp != null)
            {
                 DashboardProfile.Instance.ShowDashboardElements(false, false, false, true, false, false,false,false);
            }
            else if (ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf == false)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false,false,false);
            }
        }





        DashboardProfile.Instance.CameraDepthSetting(false, false, true);
        if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.currencyPanel)
        {
            // Before the popup's parent is destroyed, ShopManager._instance is pointed at the
            // currency panel's ShopManager when that panel exists, because the shop calls above go
            // through _instance.
            ShopManager._instance = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.currencyPanel.GetComponent<ShopManager>();
        }
        Destroy(gameObject.transform.parent.gameObject);

        // The flag is cleared before the PWF panel is shown, so one set flag reopens the panel
        // once.
        if (SingletonFB<FBToastCanvas>.Instance.isPWFMainPanelActivated)
        {
            SingletonFB<FBToastCanvas>.Instance.isPWFMainPanelActivated = false;
            PWFMainPanel.instance.ShowPannel();
        }

    }
}
