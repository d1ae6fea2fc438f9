/*
 * Shows a popup that offers Facebook login. Enabling it switches the dashboard elements to one
 * layout, and closing it switches them back to the home layout and destroys the popup. The login
 * button runs a chain of nested callbacks: Facebook login, then a sync request, then a Facebook
 * registration request with the LOGIN type. Only when registration answers does it load the
 * returned profile, reset promo and first-time flags, rebuild the arena and shop, mark the
 * Facebook login as done and return to the home screen.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class FacebookPromoPopUp : MonoBehaviour
    {
        #region PUBLIC_VARS
        public Button closeButton;                       // close button for marketing pop-up
        public Button FacebookLoginButton;               //start button for the first login
        #endregion

        // called when object procreation is done
        void OnEnable()
        {
            DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false, false, false);
            // Stopwatch Logs
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("FacebookPromo PopUp");
                
            }
        }
        //===========================================================================BUTTON_FUNCTIONS===========================================================================

        // close the popup
        public void OnCloseButton()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");
            DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
            // Stopwatch Logs
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Home Screen");     // 20th KPI
            }
            Destroy(gameObject);
        }

        public void OnFacebookLoginButton()
        {
            // The loading screen stays up through all three requests and is hidden inside the
            // innermost callback.
            LoadingScreen.instance.ShowLoading("Loading Profile");

            FacebookManager.Instance.sendFacebookLoginRequest(delegate ()
            {
                Debug.Log("Facebook Login completed... now sending for registration to server");
                DashboardManager.Instance.sendSyncDataRequest(delegate (string result) {

                    DashboardManager.Instance.sendFacebookRegistrationRequest(new FacebookRegistration(RequestType.LOGIN), delegate (string result1)
                    {
                        Debug.Log("Facebook registration completed with server...");

                        //====================================================destroy leadboard================================
                        try
                        {
                            // If no leaderboard clone is found, FindChild returns null and reading
                            // .gameObject throws; the catch logs it and the rebuild carries on.
                            Transform tempLeaderBoard = CanvasScreen.instance.gameObject.transform.FindChild("Leaderboard(Clone)");
                            if (tempLeaderBoard.gameObject != null)
                            {
                                Destroy(tempLeaderBoard.gameObject);
                            }
                        }
                        catch (System.Exception e)
                        {
                            Debug.Log(e.ToString());
                        }
                        //====================================================destroy leadboard================================

                        DashboardManager.Instance.dashboardInfo.update(result1);
                        Debug.Log("All local data deleted...");

                        //Refreshing new credentials for Bonus & Jackpot...
                        if (CredBonusCalculations.Instance) CredBonusCalculations.Instance.ReInitilize();
                        if (JackpotManager.Instance) JackpotManager.Instance.Initilize();

                        // Will check wether to show Starter or Crown-Starter again
                        PromoPackManager.firsttimeC = false;
                        PromoPackManager.firsttimeS = false;
                        //..... Reset sliders as well as promoPackView

                        Destroy(ClassReferencesUIModel.instance.arenaManagerScript.gameObject);
                        Destroy(ClassReferencesData.instance.shopScreen);
                        UIModelNew.firsttime = false;
                        ClassReferencesData.isShopGenerated = false;
                        ClassReferencesData.panelsActive = false;
                        SliderManager.firsttimeOpen = false;
                        ClassReferencesUIModel.instance.uIModelnewScript.GenerateArena();
                        ClassReferencesData.instance.GenerateShop();
                        ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.SetActive(true);
                        LoadingScreen.instance.HideLoading();
                        //Send vars for Promo Packs when profile built
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isFacebookLoginDoneOnce = true;
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.sessionCounter = 0;
                        DashboardManager.Instance.dashboardInfo.save(false);
                        DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
                        // Destroy is deferred to the end of the frame, so the loading and camera
                        // calls below still run.
                        Destroy(gameObject);
                        LoadingScreen.instance.HideLoading();
                        // Manage cameras at the position
                        ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);
                    });
                });
            });
        }
    }
}
