/*
 * Runs the bowling game's home screen. Each time it is enabled it refreshes its badges from the
 * profile that DashboardManager holds: the gift inbox count, the shop notification total, the
 * achievement and gear tickers, and the friends-online signal. On Start it decides, once per
 * application run, whether the Facebook promo pop-up is due. A coroutine then waits for the arena
 * to load before sending first-time players into the practice tutorial or their first one-on-one
 * match, and before offering a country pack pop-up. Button handlers move the player to the arena,
 * practice, shop, leaderboard, achievements, gear, settings and gift screens. Most pop-ups are
 * built from UI prefabs on first use and cached in ObjectReferencesControllerScirpt, so later taps
 * reactivate them. The static isHomeScreenActive flag is raised on enable only outside the
 * tutorial and matches, and every path off the screen clears it.
 */
using Com.Quavovel.Bowling;
using com.quavovel.coin.api;
using Com.Quavovel.Bowling.Api;
using com.quavovel.util;
using Com.Quavovel.Bowling.Data;
using com.playsoccer.googleanalytics.imp;
using Facebook.Unity;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Gear;
using Com.Quavovel.Bowling.Network;
using Com.Quavovel.Bowling.Sound;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// Awake registers the instance as ClassReferencesUIModel.instance.homeScreenScript, and
    /// RefreshInboxNotification reaches its badge through that reference rather than through this.
    /// </summary>
    public class HomeScreen : MonoBehaviour
    {
        /// <summary>
        /// UI
        /// </summary>
        public Text firstLoginDiamond;
        //For Practice Leaderboard
        public Text leaderBoardWaitTimer;

        //SHOP BUTTON - NOTIFICATION COUNT
        public Text notificationTextShopButton;

        //TICKER ON ACHIEVEMENT ICON
        public Text achievementIcon_Ticker;
        /// <summary>
        /// Its parent object is the gear ticker badge. OnEnable shows it with fixed text while
        /// gearScreenSeen is false, and OnAvaterCusmotizeButton hides it.
        /// </summary>
        public Text avatarIcon_Ticker;

        //INBOX COUNT ON GIFTSCREEN
        public Text numberOfInboxNotifications;

        /// <summary>
        /// credBonusButtonClicked opens this pop-up only when the network is reachable, and
        /// OnCloseBonusPopUpButton hides it.
        /// </summary>
        public GameObject hourlyBonusPopUp;
        public GameObject settingPopUp;
        public GameObject FbLoginButton;
        //SHOP NOTIFICATION BACKGROUND
        public GameObject notificationBackgroundShopButton;
        public GameObject giftButton;

        public Button claimButton;
        /// <summary>
        /// Holds the Facebook promo pop-up most recently built by ShowFacebookFirstTimeLoginPopUp.
        /// </summary>
        private GameObject newGameObject;

        /// <summary>
        /// Being static, the flag outlives this component, so the Facebook pop-up decision in
        /// Initialize is made only on the first call in an application run, even if the home screen
        /// is rebuilt.
        /// </summary>
        private static bool isFBPopUpShown = false;

        //Players Online.
        public GameObject onlineSignal;

        public Text numberOfFriendsOnline;

        public int numberOfPlayersInInbox;

        private string cacheElaspedTime;

       
        /// <summary>
        /// Static, so other code can read it without a reference. OnDisable clears it, and so does
        /// every handler that navigates away.
        /// </summary>
        public static bool isHomeScreenActive = false;

        GetLatestServerTime LatestTimeFromServer = new GetLatestServerTime();

        //Flags
        public bool fromHomeScreen = false;
        [HideInInspector]
        public bool frombuttonClick = false;
        /// <summary>
        /// Keeps the leaderboard found under the canvas. Once set it keeps its value even when a
        /// later lookup finds nothing.
        /// </summary>
        private GameObject leaderBoardObj;

        void Awake()
        {
            // This must run before OnEnable, because RefreshInboxNotification writes through this
            // registered reference.
            ClassReferencesUIModel.instance.homeScreenScript = this;

            if (LeaderBoradUI.reloadThroughFB)
            {
            }
            // Firebase is called again each time a home screen component wakes.
            FirebaseManager.Instance.CallFirebase();

        }
        void OnEnable()
        {
            // OnEnable runs each time the screen is shown again, so every badge is recomputed from
            // current profile data rather than kept from the last visit.
            RefreshInboxNotification();
            if (!DashboardProfile.Instance.DashBoard.activeSelf)
            {
                // The dashboard may have been hidden by the screen just left, so it is shown again
                // here.
                DashboardProfile.Instance.ShowDashBoard();
            }

            FindLatestServerTime.instance.LatestServerTime();
            AvatarUIController.instance.OnHomeScreenAvatar();

            if (SliderManager.instance != null)
            {
                // The slider may not exist in the scene, so it is only restarted when its
                // singleton is present.
                SliderManager.instance.StartScollingOnEnable();
            }
            CheckForNotificationOnShopButton();
            UpdateAchievementTicker();

            if (!GameManager.CreateFactory().isFTUE)
            {
                Debug.Log("Home DashboardProfile");
                // During the tutorial the dashboard's screen marker is left unchanged.
                DashboardProfile.Instance.uiscreen = DashboardProfile.UIScreen.HomeScreen;
            }
            
            // The flag is cleared first, so it ends up true only when the analytics condition
            // below holds: the player is past FTUE stage 1 and no game is loaded.
            isHomeScreenActive = false;

            // ANALYTICS
             
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1 && !GameController.isGameLoaded)
            {
                if (GoogleAnalyticsV4.instance != null)
                {
                    // Analytics is optional here, so the screen view is logged only when its
                    // instance exists.
                    GoogleAnalyticsV4.instance.LogScreen("Home Screen");
                }
                isHomeScreenActive = true;
               
            }
            if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.gearScreenSeen)
            {
                // Until the gear screen has been opened once, its badge stays visible with a fixed
                // text.
                avatarIcon_Ticker.transform.parent.SetActive(true);
                avatarIcon_Ticker.text = "11";
            }

            // The diamond amount comes from configuration, not from the profile.
            firstLoginDiamond.text = ClassReferencesData.instance.quavovelData.firstLoginReward.diamond.ToString();

            NetworkManager.instance.ShowInternetToaster();
            // Without a Facebook login the online signal is hidden whatever the cached friend list
            // says. With one, the count of online friend IDs drives it.
            if (!FB.IsLoggedIn)
            {
                onlineSignal.SetActive(false);
            }
            else
            {
                RefreshOnlineSignal(FBManager.instance.friendID_Online.Count);
            }

        }

        /// <summary>
        /// Other code can call this with a fresh count. The label is always rewritten, even for
        /// zero: 3 gives "3 Online" with the signal visible, and 0 gives "0 Online" with the signal
        /// hidden.
        /// </summary>
        public void RefreshOnlineSignal(int numberOfOnlineFriends)
        {
            if (numberOfOnlineFriends > 0)
            {
                onlineSignal.SetActive(true);
             
            }
            else
            {
                onlineSignal.SetActive(false);
                
            }

            numberOfFriendsOnline.text = numberOfOnlineFriends + " Online";

        }
        void OnDisable()
        {
            isHomeScreenActive = false;
        }

        /// <summary>
        /// A gift count of 0 hides the badge's parent and resets the text to "0". Any other count
        /// shows the badge with that number, so 4 shows "4".
        /// </summary>
        public void RefreshInboxNotification()
        {
            // Gift
            int giftCount = FBManager.instance.GetRemainingGiftCount();
            if (giftCount == 0)
            {
                ClassReferencesUIModel.instance.homeScreenScript.numberOfInboxNotifications.transform.parent.gameObject.SetActive(false);
                ClassReferencesUIModel.instance.homeScreenScript.numberOfInboxNotifications.text = "0";
            }
            else
            {

                ClassReferencesUIModel.instance.homeScreenScript.numberOfInboxNotifications.transform.parent.gameObject.SetActive(true);
                ClassReferencesUIModel.instance.homeScreenScript.numberOfInboxNotifications.text = giftCount.ToString();
            }
        }

        public void OnHomeScreenEnable()
        {

        }

        // Use this for initialization
        void Start()
        {
            // The pin set is switched off before Initialize and before the shop and
            // push-notification pop-ups are set up.
            PinSet.instance.Deactivate();
            Initialize();
            EventManager.instance.InitializeShopAndPushNotificationPopup();
        }

        /// <summary>
        /// Start calls this, and it is public so other code can call it too. The Facebook check
        /// inside runs only once per run, but the FTUE check and the dashboard refresh run on every
        /// call.
        /// </summary>
        public void Initialize()
        {
            if (!isFBPopUpShown)
            {
                // Facebook PopUp
                if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isFacebookLoginDoneOnce
                    && PlayerPrefs.GetString("Login_Type") != LoginType.FB.ToString() && !GameManager.CreateFactory().isFTUE && !GameManager.CreateFactory().isFTUE_First_Match && this.gameObject.activeSelf && !SevenDayRetentionManager._Instance.isRetentionPopUpEnabled)
                {
                    // The promo is considered only when the player has never logged in with
                    // Facebook, the stored login type is not Facebook, neither FTUE stage is
                    // active, this screen is active and the retention pop-up is off.
                    // CheckForFacebookPromoPopUp then applies its session cadence.
                    CheckForFacebookPromoPopUp();
                }
                else if (PlayerPrefs.GetString("Login_Type") != LoginType.FB.ToString() && !GameManager.CreateFactory().isFTUE && !GameManager.CreateFactory().isFTUE_First_Match && this.gameObject.activeSelf && SevenDayRetentionManager._Instance.isRetentionPopUpEnabled)
                {
                    // When the retention pop-up is on instead, sessionCounter drops by one and is
                    // saved. That shifts the modulus check in CheckForFacebookPromoPopUp: a
                    // counter of 6 with a modulus of 3 becomes 5 and does not match.
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.sessionCounter--;
                    DashboardManager.Instance.dashboardInfo.save(false);
                }

                // The flag is set whichever branch ran, even when neither did, so later Initialize
                // calls skip the whole block.
                isFBPopUpShown = true;
            }

            CheckForFTUE();

            //To Show details on dashboard.
            if (DashboardProfile.Instance != null)
            {
                DashboardProfile.Instance.ApplyDetails();
            }

        }

        /// <summary>
        /// The coroutine is stopped by name before it starts, so at most one waiter runs. Stopping
        /// by name works only because it is also started by its string name.
        /// </summary>
        public void CheckForFTUE()
        {
            StopCoroutine("WaitForArenaLoading");
            StartCoroutine("WaitForArenaLoading");          
        }

        /// <summary>
        /// Polls once per frame, at end of frame, until EventManager.arenaLoaded is true. The
        /// routing below therefore never runs before the arena exists.
        /// </summary>
        IEnumerator WaitForArenaLoading()
        {
            while (!EventManager.arenaLoaded)
            {
                yield return new WaitForEndOfFrame();
            }

            // FTUE takes priority: the practice tutorial opens and the home screen hides.
            // Otherwise, on the first-match stage the one-on-one flow starts at once.
            if (GameManager.CreateFactory().isFTUE)
            {
                ClassReferencesUIModel.instance.uIViewScript.PracticeFTUE();
                transform.gameObject.SetActive(false);
            }
            else if (GameManager.CreateFactory().isFTUE_First_Match)
            {
                Play1On1Button();
                // This is raised after Play1On1Button has already switched to the arena screen.
                EventManager.SkipActionOnOutOfCharge();
            }
            // Raised in every case once the arena has loaded, followed by the country pack check.
            EventManager.OnFTUEChecked();
            CountryPopUp();

            yield return new WaitForEndOfFrame();
        }

        /// <summary>
        /// The shop badge shows the total of basic ball notifications, pro ball notifications and
        /// GetNumberOfPacks, which is 0 or 1. For example 2 + 0 + 1 shows "3". A total of zero or
        /// less hides the badge. The sum is recomputed for each comparison, so the pack count may
        /// be evaluated up to three times.
        /// </summary>
        public void CheckForNotificationOnShopButton()
        {
            if ((DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls + GetNumberOfPacks()) >= 1)
            {
                notificationBackgroundShopButton.SetActive(true);
                notificationTextShopButton.text = (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls + GetNumberOfPacks()).ToString();
            }
            else if ((DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls + GetNumberOfPacks()) == 0)
            {
                notificationBackgroundShopButton.SetActive(false);
            }
            else
            {
                notificationBackgroundShopButton.SetActive(false);
            }

        }

        /// <summary>
        /// Returns only 0 or 1. With exactly one unclaimed pack, it returns 1 when the starter flag
        /// is unshown and the starter object exists, or else when the country flag is unshown and
        /// the country object exists. With more than one, and PromoPackManager present, it returns
        /// 1 when either or both flags are unshown. For example: two unclaimed packs, starter
        /// shown, country unshown gives 1 through the third branch.
        /// </summary>
        public int GetNumberOfPacks()
        {
            int numberOfPacks = 0;
            if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isStarterPackNotificationShown && ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack != null && GetPackChild() == 1)
            {
                numberOfPacks = 1;

            }
            else if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCountryPackNotificationShown && ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPack != null && GetPackChild() == 1)
            {
                numberOfPacks = 1;
            }
            else if (PromoPackManager.instance && GetPackChild() > 1
                && (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isStarterPackNotificationShown && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCountryPackNotificationShown
                  || (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCountryPackNotificationShown && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isStarterPackNotificationShown)))
            {
                numberOfPacks = 1;
            }
            else if (PromoPackManager.instance && GetPackChild() > 1 && !DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isStarterPackNotificationShown
               && !DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isCountryPackNotificationShown)
            {
                numberOfPacks = 1;
            }
            else
            {
                numberOfPacks = 0;
            }
            return numberOfPacks;
        }
            /// <summary>
            /// Counts unclaimed promotions, where HasClaimed equals the string "0". Starter packs
            /// count only once TotalMatches reaches their afterNumberofGames. Country packs count
            /// with no match or country condition. PromotionsInfo is read at the same index as the
            /// configuration entry, so the two arrays must line up. Example: a starter pack after 5
            /// games and a country pack, both unclaimed, with 3 matches played, gives 1.
            /// </summary>
            public int GetPackChild()
            {
                int child = 0;

                for (int i = 0; i < ClassReferencesData.instance.promotionsData.PromotionalPopUpData.Length; i++)
                {

                    if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].typeofPack == Packtype.StarterPack)
                    {
                        if ((DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches >= ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].afterNumberofGames))
                        {


                            promotionsInfo thisPromotion = DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[i];

                            if (thisPromotion.HasClaimed == "0")
                            {
                                child++;
                            }


                        }
                    }

                    else if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].typeofPack == Packtype.CountryPack)
                    {
                        promotionsInfo thisPromotion = DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[i];

                        if (thisPromotion.HasClaimed == "0")
                        {
                            child++;
                        }
                    }

                }
                return child;
            }


            /// <summary>
            /// The pop-up fires only when sessionCounter is positive and an exact multiple of
            /// facebookPromoPopUpModulasValue. With a value of 3 it shows on sessions 3, 6, 9 and
            /// so on, and never at 0.
            /// </summary>
            void CheckForFacebookPromoPopUp()
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.sessionCounter > 0 && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.sessionCounter % ClassReferencesData.instance.gameResultProgression.facebookPromoPopUpModulasValue == 0)
            {
                Debug.LogError("Session Coounter - " + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.sessionCounter + " show FB Pop Up !!!!");
                // FBPopUp
                ShowFacebookFirstTimeLoginPopUp();
                return;
            }
        }

        /// <summary>
        /// Builds a fresh pop-up on each call without reusing an earlier one. It is parented to the
        /// pop-up canvas with worldPositionStays false, so it keeps its prefab layout. Only the
        /// first dashboard element stays shown.
        /// </summary>
        public void ShowFacebookFirstTimeLoginPopUp()
        {
            newGameObject = ObjectGenerator.GenerateUI("UI/FacebookPopUp");
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.fbPromoPopUp = newGameObject;
            newGameObject.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
            DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false, false, false);
        }

        /// <summary>
        /// Resets the arena cards and request data, switches the cameras to the arena, and sets
        /// Regular mode before hiding the home screen. The FTUE coroutine also uses it to start the
        /// first match.
        /// </summary>
        public void Play1On1Button()
        {
            ClassReferencesUIModel.instance.arenaManagerScript.ResetAllCard();
            AudioManager.instance.PlayOneShotSound(SoundAsset.SoundNames.ButtonClick.ToString());
            FBManager.instance.playWithFriendHubServer = false;
            ClassReferencesUIModel.instance.arenaManagerScript.ResetSendingRequestData();
            ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.ArenaScreen);
            GameManager.CreateFactory().gameMode = GameModel.GameMode.Regular;
            // Takes the second child of the arena screen as its camera and raises its depth to 1,
            // so the arena screen needs at least two children with a Camera at index 1.
            ClassReferencesUIModel.instance.uIModelnewScript.arenaScreen.transform.GetChild(1).GetComponent<Camera>().depth = 1;
            AvatarUIController.instance.OnArenaSelectionScreen();
            DashboardProfile.Instance.uiscreen = DashboardProfile.UIScreen.ArenaScreen;
            ClassReferencesUIModel.instance.arenaManagerScript.DeactiveOnEnable();

            transform.gameObject.SetActive(false);
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
            {
                GoogleAnalyticsV4.instance.LogScreen("Arena Screen");
            }
            isHomeScreenActive = false;
        }

        /// <summary>
        /// Runs only until countryPopHasSeen is set. An entry qualifies when it is a country pack
        /// whose level requirement is met and whose countryCode equals the device's. It also needs
        /// countryPopHasShow to be at most numberOfOccurences, sessionCounterForPacks to be a
        /// multiple of afterNumberofSessions, and the matching promotion to be unclaimed. With
        /// afterNumberofSessions 2, sessions 0, 2 and 4 qualify. This method does not change
        /// countryPopHasShow.
        /// </summary>
        void CountryPopUp()
        {
            if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.countryPopHasSeen)
            {
                for (int i = 0; i < ClassReferencesData.instance.promotionsData.PromotionalPopUpData.Length; i++)
                {
                    if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].typeofPack == Packtype.CountryPack && (LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP) >= ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].levelRequired) && ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].countryCode == MSystemInfo.CountryCode)
                    {
                        Debug.Log("Country Code" + MSystemInfo.CountryCode);
                        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.countryPopHasShow <= ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].numberOfOccurences && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.sessionCounterForPacks % ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].afterNumberofSessions == 0)
                        {
                            promotionsInfo thisPromotion = DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[i];

                            if (thisPromotion.HasClaimed == "0")
                            {
                                // A cached pop-up is reactivated, so several matching entries all
                                // reach the same single object.
                                if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPackPopUp != null)
                                {
                                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPackPopUp.SetActive(true);
                                }
                                else
                                {
                                    GameObject countryPack = ObjectGenerator.GenerateUI("UI/CountryPackPopUp");

                                    countryPack.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                                    // As the first sibling it is drawn before, and so underneath,
                                    // the other pop-ups on the canvas.
                                    countryPack.transform.SetAsFirstSibling();
									ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPackPopUp = countryPack;
                                }
                            }
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Selects the first configured arena as the practice arena and opens the practice screen.
        /// Unlike StartPractice, it leaves the home screen active.
        /// </summary>
        public void PracticeModeButton()
        {
            AudioManager.instance.PlayOneShotSound(SoundAsset.SoundNames.ButtonClick.ToString());
            GameManager.CreateFactory().gameMode = GameModel.GameMode.Regular;
            ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaName = ClassReferencesData.instance.arenaData.arenaField[0].arenaName;
            ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory = ClassReferencesData.instance.arenaData.arenaField[0].arenaCategory;
            ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaType = ClassReferencesData.instance.arenaData.arenaField[0].arenaType;

            ClassReferencesUIModel.instance.uIModelnewScript.practiceModeScreen.SetActive(true);
           
            isHomeScreenActive = false;
            Debug.Log("Practice Mode Button");
        }


        
        public void MiniGameModeButton() { }

        /// <summary>
        /// Hands off to uIViewScript.PlayPracticeModeButton and then hides the home screen.
        /// </summary>
        public void StartPractice()
        {
            AudioManager.instance.PlayOneShotSound(SoundAsset.SoundNames.ButtonClick.ToString());
            GameManager.CreateFactory().gameMode = GameModel.GameMode.Regular;
            ClassReferencesUIModel.instance.uIViewScript.PlayPracticeModeButton();
            transform.gameObject.SetActive(false);
            isHomeScreenActive = false;
        }

        /// <summary>
        /// Logs the tap when analytics exists. FBManager's login status check decides what happens
        /// next.
        /// </summary>
        public void PlayWithFriend()
        {

            Debug.Log("PlayWithFriend");
            if(GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Tap on play with friends");
            }
            FBManager.instance.CheckFacebookLoginStatus();
        }

        //Profile Details Button
        public void OnPlayerProfileButton()
        {
            // Feedback
            AudioManager.instance.PlayOneShotSound(SoundAsset.SoundNames.ButtonClick.ToString());

            // The profile pop-up is reused if cached, or else built and cached. Either way its
            // details are filled only after it is active and parented.
            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp != null)
            {
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp.SetActive(true);
                ProfileDetails.instance.PlayerProfileDetails();
            }
            else
            {
                GameObject playerDetailsPopUp = ObjectGenerator.GenerateUI("UI/ProfileDetailsPopUp");
                playerDetailsPopUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp = playerDetailsPopUp;
                ProfileDetails.instance.PlayerProfileDetails();

            }
        }
        /// <summary>
        /// The order matters: OnShopButton ends by selecting the ball tab, so the coins tab must be
        /// chosen afterwards or it would be overridden.
        /// </summary>
        public void OnConisButton()
        {
            frombuttonClick = true;
            OnShopButton();
            ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen>().OnCoinsClick();
        }
        //Achievements Button
        public void AchievementsButton()
        {
            // Stops avatar rotation and the bonus effects before the achievements screen opens
            // over the home screen.
            AvatarRotation.instance.DontAllowPlayerRotion();
            CredBonusManager.Instance.VfxDisable();
            AudioManager.instance.PlayOneShotSound(SoundAsset.SoundNames.ButtonClick.ToString());

            // Whether the screen is reused or newly built, it is activated and told to show
            // achievements in the same way.
            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen != null)
            {
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.SetActive(true);
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.GetComponent<AchievementUIManager>().setAchievementScreen(true);
            }
            else
            {
                GameObject achievementScreen = ObjectGenerator.GenerateUI("UI/Achievements");
                achievementScreen.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen = achievementScreen;
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.SetActive(true);
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.GetComponent<AchievementUIManager>().setAchievementScreen(true);
            }
           
            // Tells the dashboard the achievements screen is the currently open pop-up.
            DashboardProfile.Instance.destroyOpenedPopUp = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.gameObject;
            DashboardProfile.Instance.CameraDepthSetting(false, true, false);


            DashboardProfile.Instance.ShowDashboardElements(false, false, false, false, false, false, false, true);
            ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.PopUpsWithNoAlpha);
        }

        /// <summary>
        /// Same order as OnConisButton, with the diamonds tab chosen after OnShopButton selects
        /// balls.
        /// </summary>
        public void OnDimondButton()
        {
            frombuttonClick = true;
            OnShopButton();
            ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen>().OnDiamondsClick();
        }

        /// <summary>
        /// Switches the cameras and hides the home screen before the leaderboard is found or built.
        /// </summary>
        public void OnLeaderBoardButton()
        {
            ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.LeaderboardScreen);
            ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.SetActive(false);

            AudioManager.instance.PlayOneShotSound(SoundAsset.SoundNames.ButtonClick.ToString());
            if (CredBonusManager.Instance)
            {
                CredBonusManager.Instance.VfxDisable();
            }
            DashboardProfile.Instance.ShowDashboardElements(false, false, false, false, false, true, false, false);

            try
            {
                // An instantiated leaderboard carries Unity's "(Clone)" suffix, so this finds one
                // built earlier under the canvas and reuses it.
                Transform findLeaderBoardObj = CanvasScreen.instance.gameObject.transform.FindChild("Leaderboard(Clone)");

                if (findLeaderBoardObj != null)
                {
                    leaderBoardObj = findLeaderBoardObj.gameObject;
                }
                

                if(  leaderBoardObj != null)
                {
                    ClassReferencesUIModel.instance.leaderBoardUI = leaderBoardObj.GetComponent<LeaderBoradUI>();
                    ClassReferencesUIModel.instance.leaderBoardUI.gameObject.SetActive(true);
                    
                }
                else
                {
                    // A new leaderboard is built only when no existing one is found and none was
                    // kept in leaderBoardObj.
                    GameObject leaderBoard = ObjectGenerator.GenerateObject("UI/Leaderboard");
                    leaderBoard.transform.SetParent(CanvasScreen.instance.gameObject.transform, false);
                    ClassReferencesUIModel.instance.leaderBoardUI = leaderBoard.GetComponent<LeaderBoradUI>();
                }
            }
            catch(Exception e)
            {
                // Any exception from the lookup or creation is only logged.
                Debug.Log(e);
            }

            // Runs after the try block whichever branch ran.
            ClassReferencesUIModel.instance.leaderBoardUI.isFistSound = true;
            isHomeScreenActive = false;

        }
        /// <summary>
        /// HOURLY BONUS 
        /// </summary>
        public void OnBonusCollectionButton()
        {
            // Adds a fixed 2500 soft currency to the local profile, refreshes the dashboard
            // display, then saves.
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency += 2500;

            if(DashboardProfile.Instance != null)
            {
                DashboardProfile.Instance.ApplyDetails();
            }

            DashboardManager.Instance.dashboardInfo.save(false);
        }
        /// <summary>
        /// Reverses the effect of opening the bonus pop-up: it shows the dashboard again, hides the
        /// pop-up, restores avatar rotation and raises the particle-cleanup event.
        /// </summary>
        public void OnCloseBonusPopUpButton()
        {
            DashboardProfile.Instance.ShowDashBoard();
            hourlyBonusPopUp.SetActive(false);
            AvatarRotation.instance.AllowPlayerRotion();
            EventManager.ParticleDestroyOnClosed();
        }
        public void credBonusButtonClicked()
        {
            AudioManager.instance.PlayOneShotSound(SoundAsset.SoundNames.ButtonClick.ToString());
            // Without network reachability the tap only plays the click sound.
            if (NetworkManager.internetReachability)
            {
                hourlyBonusPopUp.SetActive(true);
            }
        }

        /// <summary>
        /// Opens the play-with-friends panel on its inbox tab only when FBManager already holds
        /// that panel. Otherwise only the analytics event is sent.
        /// </summary>
        public void OnGiftButton()
        {
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Tap on play with friends");
            }
            if (FBManager.instance.pwfScreen != null)
            {
                FBManager.instance.pwfScreen.SetActive(true);
                FBManager.instance.pwfScreen.GetComponent<PWFMainPanel>().OnInboxButtonClick();
                DashboardProfile.Instance.ShowDashboardElements(false, false, false, false, false, true, false, false);
                FBManager.instance.ResetScrolls();
            }
        }
        public void OnAvaterCusmotizeButton()
        {

            AudioManager.instance.PlayOneShotSound(SoundAsset.SoundNames.ButtonClick.ToString());
            // A new gear canvas is generated on every tap before the home screen hides.
            ObjectGenerator.GenerateObject("UILocal/GEARScreenCanvas");

            transform.gameObject.SetActive(false);
            GearManager._instance.ongearOpen();
            // The seen flag is set in the profile but not saved in this method. The ticker is
            // hidden right away.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.gearScreenSeen = true;
            avatarIcon_Ticker.transform.parent.SetActive(false);

        }
        /// <summary>
        /// Adjusts the camera depths, stops the bonus effects and freezes avatar rotation while the
        /// settings pop-up is open.
        /// </summary>
        public void OnSettingButton()
        {
            DashboardProfile.Instance.CameraDepthSetting(true, false, false);
            AudioManager.instance.PlayOneShotSound(SoundAsset.SoundNames.ButtonClick.ToString());
            CredBonusManager.Instance.VfxDisable();
            settingPopUp.SetActive(true);
            AvatarRotation.instance.DontAllowPlayerRotion();
        }

        public void OnRewardButton()
        {
           
            
        }
        /// <summary>
        /// Opens the full shop on the ball upgrade screen. Ball, purchase and pack notifications
        /// are refreshed only for the singletons that exist, then the ball tab is selected.
        /// </summary>
        public void OnShopButton()
        {
            ClassReferencesData.instance.shopScreen.SetActive(true);
            ClassReferencesUIModel.instance.uIcontrollerScript.FullShopScreen();
            ClassReferencesUIModel.instance.uIcontrollerScript.ShowBallUpgradeScreen(true, false, false);
            DashboardProfile.Instance.CameraDepthSetting(false, false, true);
            if (BallNotifications.instance)
            {
                BallNotifications.instance.NotificationForShop();
            }
            if (BuyBalls.instance)
            {
                BuyBalls.instance.NotificationsForBalls();
            }
            if (PacksNotification.instance)
            {
                PacksNotification.instance.NotificationForPacks();
            }
            ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen>().OnBallClick();
            if (!frombuttonClick)
            {
            }
            isHomeScreenActive = false;
        }

        /// <summary>
        /// Counts achievements with more stars achieved than claimed. Each counts once however
        /// large the gap, so Claimed 1 with StarAchieved 3 adds 1. A zero count hides the badge.
        /// </summary>
        public void UpdateAchievementTicker()
        {
            achievementStatusData myAchievementStatusData = DashboardManager.Instance.dashboardInfo.UserProfileData.AchievementStatusData;

            int count = myAchievementStatusData.AchievementStatus.Count;
            int tickCount = 0;

            List<achievementStatusData.achievementStatus> aStatus = myAchievementStatusData.AchievementStatus;

            for (int i = 0; i < count; i++)
            {
                if (aStatus[i].Claimed < aStatus[i].StarAchieved)
                {
                    tickCount++;

                }
            }

            if (tickCount > 0)
            {
                achievementIcon_Ticker.transform.parent.SetActive(true);
                achievementIcon_Ticker.text = "" + tickCount;

            }
            else
            {
                achievementIcon_Ticker.transform.parent.SetActive(false);

            }

            if (AchievementController.Instance.unclaimedAchievement > tickCount)
            {

            }
        }



       
    }
}
