/*
 * Runs the starter-pack offer panel: rewards, prices, discount, ball stats, a countdown and the
 * purchase flow. The first time an unseen starter-pack entry is enabled, it saves the current time
 * through PacksTimer, replaces the pending local push notification with a fresh one and saves the
 * profile. Every enable then marks the entry seen, syncs it and records its index in packID. Start
 * begins a one-second countdown only if PacksTimer has not finished. Buying shows a loading
 * overlay that OnPurchasCompleted hides before enabling the animator, showing shop particles and
 * cancelling the reminder notification.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Base_References;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Network;

public class StarterPackManager : BallDataModel
{
    public static StarterPackManager instance;

    //Text
    public Text packTitle_Text;
    public Text diamond_Text;
    public Text coin_Text;
    public Text priceWithDiscount;
    public Text priceWithOutDiscount;

    //Button
    public Button buy_Button;
    public Text timer_Text;

    System.Collections.Hashtable activePromotions;
    BallData ballDataScript;

    int packID;
    public Text off_percent;
    public GameObject particleEffect;
    public Animator animator;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        for (int i = 0; i < ClassReferencesData.instance.promotionsData.PromotionalPopUpData.Length; i++)
        {
            if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].typeofPack == Packtype.StarterPack)
            {
                promotionsInfo promoDetaisl = DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[i];

                // Only the first view, while HasSeen is still "0", cancels any pending
                // "StarterPack" notification and schedules a new one after StarterPackTime, so
                // later enables leave the schedule alone.
                if (promoDetaisl.HasSeen == "0")//if not seen
                {
                    NetworkManager.instance.CancelPushNotification("StarterPack");
                    PacksTimer.Instance.SaveCurrentTimeToServer();
                    int starterTime = ClassReferencesData.instance.gameResultProgression.pushNotification.StarterPackTime;
                    NetworkManager.instance.LocalPushNotification(ClassReferencesData.instance.quavovelData.stringConst.StarterPackMessage, starterTime, "StarterPack", "LOCAL_STARTERPACK");

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isPackTimerOn = true;
                    // Saved immediately so isPackTimerOn is kept in the stored profile.
                    DashboardManager.Instance.dashboardInfo.save(false);
                }
                // Set after the check above, so the first-view branch runs at most once per entry.
                promoDetaisl.HasSeen = "1";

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
    public void ManageParticleEffectForStarter(bool isParticleOn, bool isParticleOff)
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

    void Start()
    {
        // Start runs once per object, so if the timer has already finished the text is never
        // updated; otherwise it refreshes every second from now on.
        if (PacksTimer.Instance.isPacksTimeFinished == false)
        {
            InvokeRepeating("ShowPaackTimer", 0.0f, 1f);
        }
    }

    void ShowPaackTimer()
    {
        timer_Text.text = PacksTimer.Instance.timeRemainInDayTimeFormat();
    }

    void FillValues(int packNumber)
    {
        // Values are copied as strings straight from the promotion entry, with no formatting.
        diamond_Text.text = ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packNumber].Diamonds;
        coin_Text.text = ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packNumber].Coins;
        priceWithDiscount.text = ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packNumber].PromoPopCost;
        priceWithOutDiscount.text = ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packNumber].priceWithoutDiscount;
        off_percent.text = ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packNumber].saving_Percentage;

        OnPackshowBallPurchased(ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packNumber].ball_Name);
    }

    public void OnPackshowBallPurchased(string ball_Name)
    {
        BallType ballType = MyBag.instance.GetBallTypeForPromoPack(ball_Name);
        int ballIndex = MyBag.instance.GetBallIndexInList(ballType, ball_Name);

        // Basic uses database 0 and Pro uses database 1; any other type leaves name, image and
        // bars unchanged.
        if (ballType == BallType.Basic)
        {
            ballName.text = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].ballDisplayName;
            // Name and stats come from ballData but the sprite comes from ballDataReferences, so
            // both tables must keep their balls in the same category and order.
            ballImage.sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase[0].ballInfoList[ballIndex].ballSprite;
            // Stats are 1-based: a power of 2 reads fillValue[1].
            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].stats.power - 1;
            powerFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].stats.control - 1;
            control.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

            thisIndex = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndex].stats.accuracy - 1;
            accuracy.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];
        }
        else if (ballType == BallType.Pro)
        {
            ballName.text = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndex].ballDisplayName;
            ballImage.sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase[1].ballInfoList[ballIndex].ballSprite;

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
        AudioManager.instance.PlayOneShotSound("ButtonClick");
        IAPManager.instance.PurchesProduct(ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packID].PromoProductId);
        // The overlay stays up until OnPurchasCompleted hides it.
        LoadingScreen.instance.ShowLoading("Connecting to itunes");
    }

    public void OnPurchasCompleted()
    {
        Debug.LogError("OnPurchasCompleted");
        LoadingScreen.instance.HideLoading();
        animator.enabled = true;
        ParticlesController.instance.StarterPackCloseEffact("Shop");
        // The pack has been bought, so the starter-pack reminder set in OnEnable is cancelled.
        NetworkManager.instance.CancelPushNotification("StarterPack");
    }
}
