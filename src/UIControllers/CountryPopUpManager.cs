/*
 * Runs a country-pack pop-up on the dashboard. Opening it hides the slider, switches the dashboard
 * view, registers itself as the open pop-up and flags the stash so the pop-up counts as seen. For
 * each country-pack entry it marks the profile promotion seen, bumps the show counter, syncs, and
 * fills price and ball stats. Buying goes through the store with the stored packID, and completion
 * enables the animator and clears particles. Closing restores the dashboard, re-enables the slider
 * on the arena screen and destroys the pop-up.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;

public class CountryPopUpManager : BallDataModel
{
    //Text
    public Text packTitle_Text;
    public Text info_Text;
    public Text priceWithDiscount;

    //Button
    public Button buy_Button;
    BallData ballDataScript;

    int packID;
    public Animator animator;

    void OnEnable()
    {
        // Requires SliderManager.instance to exist when the pop-up opens; Closebuttun re-enables
        // the slider only on the arena screen.
        SliderManager.instance.OnSLiderDisable();
        DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false, false, false);
        // Stored so the dashboard holds a reference to this pop-up as the currently opened one.
        DashboardProfile.Instance.destroyOpenedPopUp = gameObject;
        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.countryPopHasSeen = true;

        for (int i = 0; i < ClassReferencesData.instance.promotionsData.PromotionalPopUpData.Length; i++)
        {
            if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].typeofPack == Packtype.CountryPack)
            {
                promotionsInfo promoDetails = DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[i];
                promoDetails.HasSeen = "1";
                // Incremented once per matching country-pack entry each time the pop-up is
                // enabled.
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.countryPopHasShow++;

                DashboardManager.Instance.syncPromoDetails(promoDetails, delegate (string result) {
                });

                packID = i;

                FillValues(i);
                // Analytics is optional; the screen is logged only when a GoogleAnalyticsV4
                // instance exists.
                if (GoogleAnalyticsV4.instance != null)
                {
                    GoogleAnalyticsV4.instance.LogScreen("Canada PopUp");
                }
            }
        }
    }

    void FillValues(int packNumber)
    {
        priceWithDiscount.text = ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packNumber].PromoPopCost;
        OnPackshowBallPurchased(ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packNumber].ball_Name);
    }

    public void OnPackshowBallPurchased(string ball_Name)
    {
        BallType ballType = MyBag.instance.GetBallTypeForPromoPack(ball_Name);
        int ballIndex = MyBag.instance.GetBallIndexInList(ballType, ball_Name);

        // Basic maps to ballDatabase[0] and Pro to ballDatabase[1]; each stat is 1-based, so a
        // control of 1 reads fillValue[0].
        if (ballType == BallType.Basic)
        {
            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].stats.power - 1;
            powerFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].stats.control - 1;
            control.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].stats.accuracy - 1;
            accuracy.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];
        }
        else if (ballType == BallType.Pro)
        {
            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].stats.power - 1;
            powerFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].stats.control - 1;
            control.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].stats.accuracy - 1;
            accuracy.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];
        }
    }

    public void OnPromoPopUpPurchasesClick()
    {
        // The product id comes from the entry stored in packID during OnEnable.
        IAPManager.instance.PurchesProduct(ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packID].PromoProductId);
    }

    public void OnPurchasCompleted()
    {
        Debug.LogError("OnPurchasCompleted");
        // Enabling the Animator lets its controller start playing, and particles tied to the
        // pop-up are cleared at the same time.
        animator.enabled = true;
        EventManager.ParticleDestroyOnClosed();
    }

    public void Closebuttun()
    {
        AudioManager.instance.PlayOneShotSound("CloseClip");
        // Mirrors the call in OnEnable with the first two flags swapped.
        DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
        if (DashboardProfile.Instance.uiscreen == DashboardProfile.UIScreen.ArenaScreen)
        {
            if (SliderManager.instance != null)
            {
                SliderManager.instance.OnSliderEnable();
            }
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Arena Screen");
            }
        }
        // Particles are cleared before Destroy, while this object still exists.
        EventManager.ParticleDestroyOnClosed();
        Destroy(gameObject);
    }
}
