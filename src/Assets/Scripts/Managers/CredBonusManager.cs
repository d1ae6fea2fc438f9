/*
 * Drives the cred bonus UI from a countdown shared through CredBonusCalculations.Instance.
 * ManualStart schedules two loops that run once a second. showTimer writes the remaining time into
 * the labels while the bonus isn't full. CheckingCredBonus compares myTimer with
 * bonusTimeInSeconds, switches the UI to its collectable state and stops every repeating invoke. A
 * claim through OnOKOrClaimClick schedules a local reminder push, clears the full flag and calls
 * Reset, which grants coins, restores the waiting UI and saves the claim time. saveLastOpenedTime
 * then refreshes that time from the server and restarts the loops through ManualStart.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Firebase.Messaging;
using Firebase;
using Player.Global;
using DataValues;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Network;

namespace Com.Quavovel.Bowling.GameUI
{
    public class CredBonusManager : MonoBehaviour
    {
        /// <summary>
        /// saveLastOpenedTime fills this object from the server-time response with
        /// JsonUtility.FromJsonOverwrite. If parsing throws, the exception is only logged and
        /// ServerTime is still read afterwards.
        /// </summary>
        GetLatestServerTime LatestTimeFromServer = new GetLatestServerTime();

        /// <summary>
        /// Awake assigns this, so it points at the most recently awoken component. OnCredBoostClick
        /// reads the collect button and sprites through it.
        /// </summary>
        public static CredBonusManager Instance = null;
        public Text _time;
        public Text winAmountText;
        public Text waitTimerFreeCoins;
        public Text collectText;
        public Text collectInText;
        public Text CoinsNotAvailableText;
        public Text CoinsAvailableText;
        public GameObject hourlyBonusPopUp;
        public GameObject coinImage;
        public GameObject winAmount;
        public GameObject timer;
        public GameObject timerBG;
        public GameObject vfxEffectCoin;
        public GameObject coinsForVFX;
        public GameObject coinsForUI;
        public GameObject freeCoinButtonOnHomeScreen;
        public Sprite credFullSprite;
        public Sprite credEmptySprite;
        public Button collectCoinButton;
        public Sprite disabledSprite;
        public Sprite enabledSprite;
        private bool isLocal = false;
        /// <summary>
        /// Set on a successful claim and cleared when the popup closes after the push-permission
        /// prompt. This keeps the prompt to the first close that follows a claim.
        /// </summary>
        private bool isBonusCollected = false;
        public AnimationClip popUpClose;
        /// <summary>
        /// Holds the particle object spawned by the most recent claim; each new claim replaces it.
        /// </summary>
        private GameObject newGameObject;

        private void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            ManualStart();
        }

        /// <summary>
        /// Can be called again after a claim. The IsInvoking checks stop a second copy of either
        /// loop from being scheduled, which would otherwise run twice a second.
        /// </summary>
        public void ManualStart()
        {

            if (!IsInvoking("showTimer"))
            {
                // A zero delay runs the first update right away, then repeats every second.
                InvokeRepeating("showTimer", 0f, 1f);
            }


            if (!IsInvoking("CheckingCredBonus"))
            {
                InvokeRepeating("CheckingCredBonus", 0f, 1f);
            }
        }

        /// <summary>
        /// Stops both loops, which stay stopped until ManualStart is called again.
        /// </summary>
        public void ReInitilize()
        {
            CancelInvoke("showTimer");
            CancelInvoke("CheckingCredBonus");
        }


        /// <summary>
        /// First refreshes the maxed-out flag in CredBonusCalculations. Then, only while the bonus
        /// isn't full and myTimer is positive, it shows the timer background and writes the
        /// formatted remaining time into the home-screen label and the popup label. In the popup it
        /// also replaces the collect caption with the not-full caption. The full state is handled
        /// by BonusFullActions, not here.
        /// </summary>
        void showTimer()
        {
            CredBonusCalculations.Instance.CheckCredBoostMaxeOutBool();
            if (!CredBonusCalculations.Instance.isCredBoostMaxedOut)
            {
                if ((waitTimerFreeCoins != null) && (CredBonusCalculations.Instance.myTimer > 0))
                {
                    if (CredBonusCalculations.Instance.myTimer < 0)
                    {
                        CredBonusCalculations.Instance.myTimer = 0;
                    }
                    if (CredBonusCalculations.Instance.myTimer >= 0)
                    {
                        if (!timerBG.activeSelf)
                        {
                            timerBG.SetActive(true);
                        }
                        waitTimerFreeCoins.text = CredBonusCalculations.Instance.timeRemainInDayTimeFormat();
                    }
                }
            }

            if (!CredBonusCalculations.Instance.isCredBoostMaxedOut)
            {
                if ((CredBonusCalculations.Instance.myTimer > 0) && (collectText != null) && (_time != null))
                {
                    if (CredBonusCalculations.Instance.myTimer < 0)
                    {
                        CredBonusCalculations.Instance.myTimer = 0;
                    }
                    if (CredBonusCalculations.Instance.myTimer >= 0)
                    {
                        collectText.gameObject.SetActive(false);
                        collectInText.gameObject.SetActive(true);
                        collectInText.text = ClassReferencesData.instance.gameResultProgression.credBoostData.textOnCredNotFull;
                        _time.text = CredBonusCalculations.Instance.timeRemainInDayTimeFormat();
                    }
                }
            }
        }

        /// <summary>
        /// myTimer is truncated to int before the comparison. The UI switches only if the maxed-out
        /// flag is also set, but the loops stop either way.
        /// </summary>
        void CheckingCredBonus()
        {
            if ((int)CredBonusCalculations.Instance.myTimer >= CredBonusCalculations.Instance.bonusTimeInSeconds)
            {
                if (CredBonusCalculations.Instance.isCredBoostMaxedOut)
                {
                    BonusFullActions();
                }
                // With no argument, CancelInvoke stops every pending Invoke on this component,
                // including both loops. The labels stay unchanged until ManualStart runs again
                // after a claim.
                CancelInvoke();
            }
        }


        /// <summary>
        /// Puts the UI into its collectable state. It enables the collect button and the
        /// home-screen claim button, sets the clock text to zero, shows the reward for the player's
        /// level, and replaces the timer with the coin and amount visuals.
        /// </summary>
        void BonusFullActions()
        {
            collectCoinButton.gameObject.GetComponent<Image>().sprite = enabledSprite;
            if (collectCoinButton.interactable == false)
            {
                collectCoinButton.interactable = true;
            }
            _time.text = "00:00:00";
            if (ClassReferencesUIModel.instance.homeScreenScript != null)
            {
                ClassReferencesUIModel.instance.homeScreenScript.claimButton.interactable = true;
            }
            if (winAmountText != null)
            {
                // The reward shown is dailyCredBonus from the level entry that
                // LevelManager.FindPlayerLevel picks from the player's XP. OnOKOrClaimClick
                // reports the same value to analytics, while Reset credits maxAffordableCurrency.
                winAmountText.text = ClassReferencesData.instance.gameResultProgression.progressionData.level[LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP)].dailyCredBonus.ToString();
            }
            if (CredBonusCalculations.Instance.isCredBoostMaxedOut)
            {
                VfxEnable();
            }
            if (winAmount)
            {
                winAmount.SetActive(true);
            }
            if (coinImage)
            {
                coinImage.SetActive(true);
            }
            if (timer)
            {
                timer.SetActive(false);
            }
            if (timerBG)
            {
                timerBG.SetActive(false);
            }
            if (collectInText.gameObject.activeSelf)
            {
                collectInText.SetActive(false);
            }
            collectText.SetActive(true);
            collectText.text = ClassReferencesData.instance.gameResultProgression.credBoostData.textOnCredFull;
            if ((waitTimerFreeCoins != null))
            {
                waitTimerFreeCoins.text = null;
            }
        }

        /// <summary>
        /// Gives the home-screen free coin button the full sprite and shows the available text
        /// instead of the not-available text. Reset reverses both changes.
        /// </summary>
        public void VfxEnable()
        {
            freeCoinButtonOnHomeScreen.GetComponent<Image>().sprite = credFullSprite;
            CoinsAvailableText.gameObject.SetActive(true);
            CoinsNotAvailableText.gameObject.SetActive(false);
        }

        public void VfxDisable()
        {
        }

        /// <summary>
        /// The popup opens only when NetworkManager reports reachability. Offline, the click still
        /// greys the collect button if the bonus isn't full, but nothing opens.
        /// </summary>
        public void OnCredBoostClick()
        {
            if (!CredBonusCalculations.Instance.isCredBoostMaxedOut)
            {
                Instance.collectCoinButton.gameObject.GetComponent<Image>().sprite = Instance.disabledSprite;
            }
            if (NetworkManager.internetReachability)
            {
                VfxDisable();
                AudioManager.instance.PlayOneShotSound("ButtonClick");
                // Registers the popup with DashboardProfile as the open popup, changes which
                // dashboard elements are visible, and locks avatar rotation until
                // OnCloseBonusPopUpButton allows it again.
                DashboardProfile.Instance.deActivateOpenedPopUp = hourlyBonusPopUp.gameObject;
                DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false, false, false);
                if (NetworkManager.internetReachability)
                {
                    hourlyBonusPopUp.SetActive(true);
                }
                AvatarRotation.instance.DontAllowPlayerRotion();
            }
        }

        public void OnCloseBonusPopUpButton()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");
            AvatarRotation.instance.AllowPlayerRotion();
            DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
            EventManager.ParticleDestroyOnClosed();
            if (CredBonusCalculations.Instance.isCredBoostMaxedOut)
            {
                VfxEnable();
            }
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
            {
                if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Home Screen");
            }
            // The push-permission prompt needs three things: the popup-shown pref is 0, the
            // first-bonus permission pref is 1, and a claim has happened since the last close.
            // Setting that permission pref to 0 keeps later closes from showing the prompt.
            if (PlayerPrefs.GetInt(LocalDatabase.instance.is_PushNotificationPopUpShow) == 0 && PlayerPrefs.GetInt(LocalDatabase.instance.is_FirstHourlyBonusPermission) == 1 && isBonusCollected)
            {
                Debug.Log("is_FirstHourlyBonusPermission");
                NetworkManager.instance.ShowSettingForPushNotification(StringConstant.HourlyBonus_NotAllowed);
                PlayerPrefs.SetInt(LocalDatabase.instance.is_FirstHourlyBonusPermission, 0);
                isBonusCollected = false;
            }
            hourlyBonusPopUp.SetActive(false);
        }

        /// <summary>
        /// Closes the popup with its Animator turned off. CancelInvoke drops any pending Invoke of
        /// this same method.
        /// </summary>
        void DisablePopUp()
        {
            DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
            hourlyBonusPopUp.GetComponent<Animator>().enabled = false;
            hourlyBonusPopUp.SetActive(false);
            CancelInvoke("DisablePopUp");
        }

        /// <summary>
        /// A claim goes through only when the bonus is full and the network is reachable; otherwise
        /// the click does nothing.
        /// </summary>
        public void OnOKOrClaimClick()
        {
            if (CredBonusCalculations.Instance.isCredBoostMaxedOut && NetworkManager.internetReachability)
            {
                // Replaces the pending HourlyBonus reminder with a new one due after
                // bonusTimeInMinutes; for example, 60 minutes gives a delay of 3600 seconds. The
                // greeting uses the stored nickname for FB logins and a fixed greeting otherwise.
                NetworkManager.instance.CancelPushNotification("HourlyBonus");

                //To check if the player has FB credentials
                string userName = string.Empty;
                if (PlayerPrefs.GetString("Login_Type") == Com.Quavovel.Bowling.Api.LoginType.FB.ToString())
                {
                    userName = PlayerPrefs.GetString("NickName");
                }
                else
                {
                    userName = "Hey Bowler";
                }

                int bonusTimeInSeconds = ClassReferencesData.instance.gameResultProgression.credBoostData.bonusTimeInMinutes * 60;
                NetworkManager.instance.LocalPushNotification(userName + ClassReferencesData.instance.quavovelData.stringConst.CredBonusMessage, bonusTimeInSeconds, "HourlyBonus", "LOCAL_HOURLY");
                // Clearing the flag here means further clicks on this button do nothing until the
                // flag is set again.
                CredBonusCalculations.Instance.isCredBoostMaxedOut = false;

                DashboardProfile.Instance.ShowDashboardElements(false, false, true, false, false, false, false, false);
                Reset();
                // The particle starts from the RectTransform of the currently selected UI object.
                // If that lookup throws, the exception is logged and the analytics event is
                // skipped too, but the rest of the claim still runs.
                try
                {
                    ParticlesController.instance.CoinCollectParticle(EventSystem.current.currentSelectedGameObject.GetComponent<RectTransform>(), 12f, 0, 0);
                    DashboardManager.Instance.AnalyticsClaimEvent("CREDBOOST", Currency.SOFTCURRENCY.ToString().ToUpper(), ClassReferencesData.instance.gameResultProgression.progressionData.level[LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP)].dailyCredBonus.ToString());
                }
                catch (Exception ex)
                {
                    Debug.Log(ex.Message);
                }

                // Restarts the elapsed count that CheckingCredBonus compares with
                // bonusTimeInSeconds.
                CredBonusCalculations.Instance.myTimer = 0;
                newGameObject = ObjectGenerator.GenerateObject("Particles/Pin Impact");
                AudioManager.instance.PlayOneShotSound("FreeCoinsCollection");
                isBonusCollected = true;
                if (collectCoinButton.interactable == true)
                {
                    collectCoinButton.interactable = false;
                }
            }
        }



        /// <summary>
        /// Each call credits maxAffordableCurrency through DashboardProfile.AddCoins. It then puts
        /// the UI back into its waiting state and ends by saving the claim time.
        /// </summary>
        public void Reset()
        {

            if (collectText.gameObject.activeSelf)
            {
                collectText.gameObject.SetActive(false);
            }
            collectInText.gameObject.SetActive(true);
            collectInText.text = ClassReferencesData.instance.gameResultProgression.credBoostData.textOnCredNotFull;
            DashboardProfile.Instance.AddCoins(CredBonusCalculations.Instance.maxAffordableCurrency, 3f);
            freeCoinButtonOnHomeScreen.GetComponent<Image>().sprite = credEmptySprite;
            CoinsAvailableText.gameObject.SetActive(false);
            CoinsNotAvailableText.gameObject.SetActive(true);
            if (coinImage)
            {
                coinImage.SetActive(false);
            }
            if (winAmount)
            {
                winAmount.SetActive(false);
            }
            if (timer)
            {
                timer.SetActive(true);
            }
            saveLastOpenedTime();
        }

        /// <summary>
        /// First writes the claim mark and a claim time taken from FindLatestServerTime, then saves
        /// and syncs. It then asks for the current server time; on success it overwrites the stored
        /// time with that value and saves and syncs again. Both branches recompute the
        /// CredBonusCalculations values and restart the loops that CheckingCredBonus stopped.
        /// </summary>
        private void saveLastOpenedTime()
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.CredBoostClaim = "YES";
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.CredBonusLastOpen = Convert.ToDateTime(FindLatestServerTime.latestTimeFromServer).ToString("MM-dd-yyyy HH:mm:ss");
            DashboardManager.Instance.dashboardInfo.save(false);
            ApplicationManager.instance.SyncAll();

            DashboardManager.Instance.GetServerTimeSync( (string result) =>
            {
            
                // A result containing Error_In_Download keeps the time written earlier. A null
                // result goes to the parse branch.
                if (result != null && result.Contains("Error_In_Download"))
                {
                    CredBonusCalculations.Instance.SetValues();
                    ManualStart();
                }
                else
                {
                    try
                    {
                        JsonUtility.FromJsonOverwrite(result, LatestTimeFromServer);
                    }
                    catch (Exception ex)
                    {
                        Debug.Log(ex);
                    }

                    DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.CredBonusLastOpen = Convert.ToDateTime(LatestTimeFromServer.ServerTime).ToString("MM-dd-yyyy HH:mm:ss");
                    DashboardManager.Instance.dashboardInfo.save(false);
                    ApplicationManager.instance.SyncAll();
                    CredBonusCalculations.Instance.SetValues();
                    ManualStart();
                }
            });
        }

        /// <summary>
        /// Adds ApplicationManager's time difference, truncated to int, to the elapsed timer and
        /// clamps the result at zero. For example, a timer of 100 with a difference of -250 ends at
        /// 0.
        /// </summary>
        public void IncreaseTimer()
        {
            CredBonusCalculations.Instance.myTimer += (int)ApplicationManager.instance.differenceInTimeForCreditBonus;
            if (CredBonusCalculations.Instance.myTimer < 0)
            {
                CredBonusCalculations.Instance.myTimer = 0;
            }
        }
    }
}
