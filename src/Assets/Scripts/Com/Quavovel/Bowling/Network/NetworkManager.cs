/*
 * Keeps one persistent watcher that polls Unity's reachability each second, flips a shared static
 * flag on each change, and shows a no-internet panel only in non-single-player games. On recovery,
 * the current check area decides the next step: reload the dashboard, clear after a delay, or,
 * mid-game, compare the time away with the ping timeout and either end the match or resume it. It
 * also sends the saved push notification status with the Firebase token to the dashboard once a
 * token exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Firebase;
using Firebase.Messaging;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.Bowling.Network
{
    public class NetworkManager : MonoBehaviour
    {
        /// <summary>
        /// Records where the app was when connection trouble began; HideNoInternetToaster and
        /// CheckAndDeactiveConnecting branch on it.
        /// </summary>
        public enum NetworkCheckArea
        {
            NoCheckArea,
            OnFirstLaunch,
            OnGameLoading,
            OnMenu,
            OnGameRunning,
        }

        /// <summary>
        /// Cached result of the poll loop. Awake sets it true, so a launch without network is
        /// reported at the first one-second tick.
        /// </summary>
        [HideInInspector]
        public static bool internetReachability;
        public GameObject relaunchPanel;
        public GameObject panelNoInternet;
        public Text oopsText;
        bool isPopUpActivated;
        public NetworkCheckArea networkCheckArea;
        public static NetworkManager instance;
        public float internetCheckWaitTime;
        public bool allowCheckForInternetInBackground;
        /// <summary>
        /// Saved push status as text, e.g. a stored 1 becomes "1"; it is rewritten on each
        /// PushNotification call.
        /// </summary>
        public static string access;

        #region overrideMethods

        /// <summary>
        /// The first instance survives scene loads; a later copy hides its panels and then destroys
        /// itself at once.
        /// </summary>
        void Awake()
        {
            DeactiveAllPanel();
            internetReachability = true;
            relaunchPanel.SetActive(false);
            panelNoInternet.SetActive(false);
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(this.gameObject);
            }
            else
            {
                DestroyImmediate(this.gameObject);
            }
        }

        void Start()
        {
            // When the install flag reads 1, the cancel-all notification method is called and the
            // flag is set to 0, so this branch runs only once.
            if (PlayerPrefs.GetInt(LocalDatabase.instance.is_First_Time_Install) == 1)
            {
                CancelAllPushNotification();
                Debug.Log("Only first time ");
                PlayerPrefs.SetInt(LocalDatabase.instance.is_First_Time_Install, 0);
            }

            // Stopping by name first keeps a single poll loop, since StopCoroutine with a string
            // only stops coroutines started by that name.
            StopCoroutine("CheckForInternet");
            StartCoroutine("CheckForInternet");
        }
        #endregion

        public void sendAppLaunchTrackingRequest(string notificationID)
        {
            Debug.Log(notificationID);
            DashboardManager.Instance.sendAppLaunchTrackingRequest(notificationID);
        }

        public void PushNotification(string param)
        {
            Debug.Log("PushNotification");
            // GetInt yields 0 when no status was ever saved.
            access = PlayerPrefs.GetInt("push_notification_status").ToString();
            StartCoroutine(sendPushDataAfterTokenReceive(access));
        }

        private IEnumerator sendPushDataAfterTokenReceive(string access)
        {
            // Waits a frame at a time for a non-empty token; with no token it waits indefinitely.
            while (string.IsNullOrEmpty(FirebaseController.Token))
            {
                yield return null;
            }
            if (FirebaseController.Token != null)
            {
                DashboardManager.Instance.SavePushData(new PushNotificationInfo("NA", access, FirebaseController.Token), (result) => { Debug.Log("Push data saving result is " + result); });
            }
        }

        public void SaveNotificationStatus(string status)
        {
            // int.Parse throws on non-numeric text, so nothing is stored or sent then.
            int noti_status = int.Parse(status);
            PlayerPrefs.SetInt("push_notification_status", noti_status);
            PushNotification(FirebaseController.Token);
        }

        #region ConnectionPopUp
        /// <summary>
        /// While this panel is up, ShowInternetToaster no longer opens the no-internet panel.
        /// </summary>
        public void ReLaunchPanel(string msg)
        {
            oopsText.text = msg;
            panelNoInternet.SetActive(false);
            relaunchPanel.SetActive(true);
        }
        /// <summary>
        /// Reacts only to changes: "0" when reachability drops while the flag is true, "1" when it
        /// returns while the flag is false. E.g. a loss at 3.2 s is reported at the 4 s tick, and
        /// nothing repeats while offline.
        /// </summary>
        IEnumerator CheckForInternet()
        {
            Debug.LogWarning("CheckForInternet");
            while (true)
            {
                yield return new WaitForSeconds(1f);
                Debug.LogWarning(Application.internetReachability);
                if ((Application.internetReachability == NetworkReachability.NotReachable) && internetReachability)
                {
                    ShowInternetStatusByUnityNative("0");
                }
                else if ((Application.internetReachability != NetworkReachability.NotReachable) && !internetReachability)
                {
                    ShowInternetStatusByUnityNative("1");
                }
            }
        }

        public void showInternetStatus(string status)
        {
        }

        public void ShowInternetStatusByUnityNative(string status)
        {
            // Statuses other than "0" and "1" are ignored.
            if (status == "0")
            {
                Debug.LogWarning("Internet not available");
                internetReachability = false;
                ShowInternetToaster();
            }
            else if (status == "1")
            {
                Debug.LogWarning("Internet available now");
                internetReachability = true;
                HideNoInternetToaster();
            }
        }

        public void ShowInternetToaster()
        {
            // All four conditions must hold. If any fails, the flag still reads offline but no
            // panel appears.
            if (!internetReachability &&
                ClassReferencesGamePlayModel.instance != null &&
                ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer &&
                !relaunchPanel.activeSelf
                )
            {
                panelNoInternet.SetActive(true);
            }
        }

        public void HideNoInternetToaster()
        {
            panelNoInternet.SetActive(false);
            // OnFirstLaunch and OnGameLoading reload the dashboard and clear after 3 s, OnMenu
            // clears after 2 s, OnGameRunning checks for a timeout, and NoCheckArea only hides the
            // panel.
            if (networkCheckArea == NetworkCheckArea.OnFirstLaunch)
            {
                GameReadyController.instance.LoadDashBoard();
                StartCoroutine(WaitAndDeactiveConnecting(3f));
            }
            else if (networkCheckArea == NetworkCheckArea.OnGameLoading)
            {
                GameReadyController.instance.LoadDashBoard();
                StartCoroutine(WaitAndDeactiveConnecting(3f));
            }
            else if (networkCheckArea == NetworkCheckArea.OnMenu)
            {
                StartCoroutine(WaitAndDeactiveConnecting(2f));
            }
            else if (networkCheckArea == NetworkCheckArea.OnGameRunning)
            {
                Debug.Log("networkCheckArea " + networkCheckArea);
                DeactiveConnectingOnGameRunning();
            }
        }
        #endregion

        #region ActiveDeactiveConnectingPopUp
        public void DeactiveAllPanel()
        {
        }

        public void DeativeAllPanelOnNetwork()
        {
            // Stops any recovery loop and resets the area, so no later recovery branch fires.
            StopCoroutine("CheckAndDeactiveConnecting");
            DeactiveAllPanel();
            SetNetworkCheckArea(NetworkCheckArea.NoCheckArea);
            isPopUpActivated = false;
        }

        public void ActiveNoInternetPopup(NetworkCheckArea thisNetworkCheckArea)
        {
            DeactiveAllPanel();
            SetNetworkCheckArea(thisNetworkCheckArea);
            isPopUpActivated = true;
            Debug.Log(thisNetworkCheckArea);
        }


        public void ActiveNoInternetPopupOnFirstLaunch()
        {
            DeactiveAllPanel();
            SetNetworkCheckArea(NetworkCheckArea.OnFirstLaunch);
        }

        public void ActiveConnecting()
        {
            DeactiveAllPanel();
        }

        public void ActiveConnectingOnApplicationMinimize(NetworkCheckArea thisNetworkCheckArea)
        {
            DeactiveAllPanel();
            SetNetworkCheckArea(thisNetworkCheckArea);
            isPopUpActivated = true;
            Debug.Log("thisNetworkCheckArea " + thisNetworkCheckArea);
        }

        public void DeactiveConnectingOnApplicationMaximize()
        {
            Debug.Log("Deactive Connecting Maximize");
            StopCoroutine("CheckAndDeactiveConnecting");
            StartCoroutine("CheckAndDeactiveConnecting");
        }

        IEnumerator CheckAndDeactiveConnecting()
        {
            // Tests the flag before waiting, so when already online in OnMenu or OnGameRunning it
            // ends in the same frame. Otherwise it waits 2 s and, if still offline, re-applies the
            // same area. In other areas it keeps looping until stopped.
            while (true)
            {
                if (IsNetworkAvailable() && networkCheckArea == NetworkCheckArea.OnMenu)
                {
                    DeativeAllPanelOnNetwork();
                    break;
                }
                else if (IsNetworkAvailable() && networkCheckArea == NetworkCheckArea.OnGameRunning)
                {
                    DeactiveConnectingOnGameRunning();
                    // Cleared here because only the resume path of DeactiveConnectingOnGameRunning
                    // resets the area.
                    networkCheckArea = NetworkCheckArea.NoCheckArea;
                    break;
                }
                else
                {
                    yield return new WaitForSeconds(2f);
                    if (!IsNetworkAvailable())
                    {
                        ActiveNoInternetPopup(networkCheckArea);
                    }
                }
            }
        }

        IEnumerator WaitAndDeactiveConnecting(float deactiveTime)
        {
            // Cleared at once; the panels are hidden only after the delay.
            isPopUpActivated = false;
            yield return new WaitForSeconds(deactiveTime);
            DeactiveAllPanel();
        }
        #endregion

        /// <summary>
        /// Returns the cached flag, which can lag real connectivity by up to a second.
        /// </summary>
        public bool IsNetworkAvailable()
        {
            return internetReachability;
        }

        void DeactiveConnectingOnGameRunning()
        {
            Debug.Log("Deactive Connecting On GameRunning " + ApplicationManager.instance.differenceInTimeForGamePlay);
            Debug.Log("isSearchingForRival " + ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival);
            Debug.Log("Ping out time " + ClassReferencesGamePlayModel.instance.gameControllerScript.pingTimeout);
            // Compares time away with the ping timeout, unless a rival search is running, which
            // always takes the resume path. E.g. 12 away against a timeout of 10 closes the
            // socket, clears the rematch and loaded flags, marks a timeout and leaves the match; 5
            // away subtracts 5 from the shot time and clears the panels.
            if (!ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival &&
                ApplicationManager.instance.differenceInTimeForGamePlay >= ClassReferencesGamePlayModel.instance.gameControllerScript.pingTimeout
                )
            {
                Debug.Log("Time out timeInterval " + ApplicationManager.instance.differenceInTimeForGamePlay);
                SocketManager.Instance.Socket.CloseConnection();
                SocketManager.isRematch = false;
                GameController.isGameLoaded = false;
                ApplicationManager.instance.timeDifferenceCheckForGamePlay = false;
                CurrentMatchStatus.instance.isTimeOut = true;
                SocketManager.Instance.LeaveCircleByYouAndGameOver();
            }
            else
            {
                Debug.Log("Player Joined Again timeInterval " + ApplicationManager.instance.differenceInTimeForGamePlay);
                ApplicationManager.instance.timeDifferenceCheckForGamePlay = false;
                GameUI.ClassReferencesUIModel.instance.inputManagerScript.ReduceSecondsFromPlayerShotTime(ApplicationManager.instance.differenceInTimeForGamePlay);
                DeativeAllPanelOnNetwork();
            }
        }

        void SetNetworkCheckArea(NetworkCheckArea thisNetworkCheckArea)
        {
            networkCheckArea = thisNetworkCheckArea;
        }


        public void askForNotificationPermission() { }

        public void LocalPushNotification(string message, int delay, string identifier, string pushId) { }

        public void ShowSettingForPushNotification(string settingMsg)
        {
        }

        public void CancelAllPushNotification() { }

        public void CancelPushNotification(string identifier) { }

        public void RateUS() { }

    }
}
