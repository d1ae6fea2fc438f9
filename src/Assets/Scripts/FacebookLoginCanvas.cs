/*
 * Popup that shows the first-login diamond reward and lets the player log in with Facebook.
 * OnEnable hides purchase and pack particle effects and adjusts the dashboard, and CloseBttn turns
 * them back on and destroys the popup, so the two work as a pair. OnFacebookClick chains three
 * asynchronous steps: Facebook login, then a data sync, then server registration, each started
 * from the previous step's callback. After registration the server reply is stored, the arena and
 * shop are destroyed and rebuilt, and the profile is saved.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Data;
using UnityEngine;
using UnityEngine.UI;
using System;

public class LoginWithFB : MonoBehaviour
{
    public Text numberOfreward;

    GameObject facebookLoginDonePopUp;

    /// <summary>
    /// Points to the most recently awakened popup of this type, since each Awake overwrites it.
    /// </summary>
    public static LoginWithFB instance;
    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {        
        // While the ball info panel is open, the pending popup to deactivate is cleared.
        if (BuyBalls.instance.infoPanel.activeSelf)
        {
            DashboardProfile.Instance.deActivateOpenedPopUp = null;
        }
        // Unity's bool conversion is false both for null and for a destroyed instance.
        if (PurchaseActions.instance)
        {
            if (PurchaseActions.instance.gameObject.activeSelf)
            {
                PurchaseActions.instance.ballParticleEffect.SetActive(false);
            }
            DashboardProfile.Instance.deActivateOpenedPopUp = null;
        }
        // Only outside the result screen does the popup change the dashboard layout and register
        // itself as the open popup to destroy.
        if (!ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf)
        {
            DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false, false, false);
            DashboardProfile.Instance.destroyOpenedPopUp = gameObject;
        }
        
        // The reward amount comes from the shared game data, not from this popup.
        numberOfreward.text = ClassReferencesData.instance.quavovelData.firstLoginReward.diamond.ToString();

        // A failure in the particle cleanup is only logged, so PackParticlesOff and the rest of
        // OnEnable still run.
        try
        {
            EventManager.ParticleDestroyOnClosed();
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }

        PackParticlesOff();
    }

    /// <summary>
    /// Acts only while the shop's packs panel is open; the flags (false, true) are the reverse of
    /// the (true, false) that PackParticlesOn passes when the popup closes.
    /// </summary>
    private void PackParticlesOff() {
        if (ShopScreen.instance && ShopScreen.instance.isPacksPanelOpen) {
            if (CountryPackManager.instance) {
                CountryPackManager.instance.ManageParticleEffectForCountry(false, true);
            }
            if (StarterPackManager.instance) {
                StarterPackManager.instance.ManageParticleEffectForStarter(false, true);
            }
        }
    }

    /// <summary>
    /// Undoes OnEnable: plays the close sound, restores pack particles and the dashboard layout,
    /// then destroys the popup.
    /// </summary>
    public void CloseBttn()        
    {

        AudioManager.instance.PlayOneShotSound("CloseClip");

        PackParticlesOn();

        if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen(GoogleAnalyticsV4.prevCacheTitleFaceBook);

        // On the result screen the dashboard is left as it is; otherwise the layout depends on
        // whether the ball info panel is still showing.
        if (!ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf)
        {
            if (BuyBalls.instance.infoPanel.activeSelf)
            {
                DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false, false, false);
            }
            else
            {
                DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
            }
        }
        // This runs after the layout above, so while the purchase screen is visible its ball
        // particle comes back and a ball-specific layout is applied last.
        if (PurchaseActions.instance && PurchaseActions.instance.gameObject.activeSelf)
        {
            PurchaseActions.instance.ballParticleEffect.SetActive(true);
            if (BuyBalls.instance.basicBall.activeSelf)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, false, true, false, false, false, false, false);
            }
            else if (BuyBalls.instance.proBall.activeSelf)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, false, false, true, false, false, false, false);
            }
        }
        Destroy(gameObject);
    }

    private void PackParticlesOn() {
        if (ShopScreen.instance && ShopScreen.instance.isPacksPanelOpen) {
            if (CountryPackManager.instance) {
                CountryPackManager.instance.ManageParticleEffectForCountry(true, false);
            }
            if (StarterPackManager.instance) {
                StarterPackManager.instance.ManageParticleEffectForStarter(true, false);
            }
        }
    }

    /// <summary>
    /// Does nothing if the player is already logged in to Facebook.
    /// </summary>
    public void OnFacebookClick()
    {
       
        if (!FacebookManager.Instance.IsFBLoggedIn())
        {
            Debug.Log("sendFacebookLoginRequest");
            // The loading screen is hidden only at the end of the innermost callback, once
            // registration has completed.
            LoadingScreen.instance.ShowLoading("Loading Profile");
            FacebookManager.Instance.sendFacebookLoginRequest(() =>
            {
                Debug.Log("Facebook Login completed... now sending for registration to server");
                // The sync result is not used; the sync only has to finish before registration is
                // sent.
                DashboardManager.Instance.sendSyncDataRequest((string result) =>
                {
                    DashboardManager.Instance.sendFacebookRegistrationRequest(new FacebookRegistration(RequestType.LOGIN), (string result2) =>
                    {
                        Debug.Log("Facebook registration completed with server...");

                        //destoy leaderboard if opend in facebook
                        try
                        {
                            // When no child has that name, FindChild returns null and reading
                            // gameObject throws; the catch logs it and the login flow carries on.
                            Transform leafab = CanvasScreen.instance.gameObject.transform.FindChild("Leaderboard(Clone)");
                            if (leafab.gameObject != null)
                            {
                                Destroy(leafab.gameObject);
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.Log(e);
                        }

                        PromoPackManager.firsttimeC = false;
                        PromoPackManager.firsttimeS = false;

                        // The registration reply is applied first, so the reinitialisation and
                        // rebuilding below read the new profile data.
                        DashboardManager.Instance.dashboardInfo.update(result2);

                        /**
                         * All this screens needs to be reset after a new login
                         * like shopscreen,homescreen,other panels,etc...
                         * */
                        Debug.Log("All local data deleted...");

                        if (CredBonusCalculations.Instance)
                        {
                            CredBonusCalculations.Instance.ReInitilize();
                        }
                        if (JackpotManager.Instance)
                        {
                            JackpotManager.Instance.Initilize();           //reinitilize jackpot arena screen
                        }
                        
                        // Unity delays Destroy until the end of the frame, so the rest of this
                        // callback still runs after this call.
                        if (gameObject!=null)
                        {
                            Destroy(gameObject);
                        }

                        PromoPackManager.firsttimeC = false;
                        PromoPackManager.firsttimeS = false;

                        // The arena and shop are destroyed and their first-time flags reset before
                        // GenerateArena and GenerateShop, so both are rebuilt from scratch for the
                        // new login.
                        Destroy(ClassReferencesUIModel.instance.arenaManagerScript.gameObject);

                        Destroy(ClassReferencesData.instance.shopScreen);
                        UIModelNew.firsttime = false;
                        ClassReferencesData.isShopGenerated = false;
                        ClassReferencesData.panelsActive = false;
                        SliderManager.firsttimeOpen = false;

                        ClassReferencesUIModel.instance.uIModelnewScript.GenerateArena();
                        ClassReferencesData.instance.GenerateShop();

                        ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.SetActive(true);

                        // This flag is saved by the save call below, after the loading screen is
                        // hidden.
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isFacebookLoginDoneOnce = true;

                        LoadingScreen.instance.HideLoading();

                        DashboardManager.Instance.dashboardInfo.save(false);
                        ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);
                    });
                });
            });
        }
    }

    public void OnLoginCompleted() {
    }
}
