/*
 * Fills a country-pack promotion panel and starts its purchase. When enabled it scans the
 * promotional pop-up table for country-pack entries, marks the matching profile promotion as seen
 * and syncs it, then stores that entry's index in packID and shows its price and ball stat bars.
 * The buy handler reads packID to pick the product id, so it depends on OnEnable having run first.
 * The stat bars and thisIndex are fields inherited from BallDataModel.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Base_References;
using Com.Quavovel.Bowling.Game_Logic;

public class CountryPackManager : BallDataModel
{
    /// <summary>
    /// Set in Awake; the most recently awakened instance replaces any earlier one.
    /// </summary>
    public static CountryPackManager instance;

    //Text
    public Text packTitle_Text;
    public Text diamond_Text;
    public Text coin_Text;
    public Text priceWithDiscount;
    public Text priceWithOutDiscount;

    BallData ballData;

    //Button
    public Button buy_Button;

    System.Collections.Hashtable activePromotions;
    BallData ballDataScript;

    int packID;

    bool isFirst;
    public GameObject particleEffect;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // PromotionsInfo is read at the same index i, so the profile's promotion list must line up
        // entry for entry with PromotionalPopUpData. If several entries are country packs, the
        // last one decides packID and the shown values.
        for (int i = 0; i < ClassReferencesData.instance.promotionsData.PromotionalPopUpData.Length; i++)
        {
            if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].typeofPack == Packtype.CountryPack)
            {
                promotionsInfo promoDetaisl = DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[i];
                promoDetaisl.HasSeen = "1";

                // The sync result is ignored; HasSeen was already set locally before the call.
                DashboardManager.Instance.syncPromoDetails(promoDetaisl, delegate (string result) {
                });

                packID = i;
                FillValues(i);
            }
        }
    }

    /// <summary>
    /// Shows the particle object when isParticleOn is true and hides it otherwise.
    /// </summary>
    public void ManageParticleEffectForCountry(bool isParticleOn, bool isParticleOff)
    {
        if (isParticleOn == true)
        {
            particleEffect.SetActive(true);
        }
        else
        {
            particleEffect.SetActive(false);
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

        // Basic reads ballDatabase[0] and Pro reads ballDatabase[1]; any other type leaves the
        // bars as they were.
        if (ballType == BallType.Basic)
        {
            // Stats are 1-based while fillValue is 0-based, so 1 is subtracted: a power of 3 reads
            // fillValue[2].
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
        // Uses packID from the last OnEnable; if no country pack was found it keeps its earlier
        // value, which is 0 on a fresh instance.
        IAPManager.instance.PurchesProduct(ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packID].PromoProductId);
    }
}
