/*
 * Drives the leaderboard screen. It parses leaderboard JSON into allleaderboadData (weekly and
 * all-time boards) and lastWeekLeaderBoardData, then fills a scrolling list of LeaderboardDetails
 * rows for the chosen board; tournamentTypeIndex 0 to 4 selects league, friends, country, world or
 * championship data. A tab press goes through OnButtonsClick or OnIntializeLeaderboard to
 * LeaderboardController, which applies that tab's layout and starts InitiatePlayerInfoPrefabs.
 * That coroutine counts rows, fills the pinned user row, prize tabs and countdown through
 * InitiatePanelValues, reuses or creates row objects and sizes the scroll content.
 * OnScrollValueChanged then moves or hides the pinned row as the list scrolls, using
 * GetCurrentUserRank, which reads tournamentTypeIndex and the static inScriptWeektrue. The
 * last-week popup repeats the same build-and-pin path with its own parallel fields, and both paths
 * read data that the Save methods must already have filled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using System.Collections.Generic;
using System;
using Com.Quavovel.Bowling.Api;
using UnityEngine.SceneManagement;
using System.Text;
using UnityEngine.EventSystems;
using Facebook.Unity;
namespace Com.Quavovel.Bowling.GameUI
{
    public class LeaderBoradUI : MonoBehaviour, IScrollHandler
    {

        /// <summary>
        /// Assigned the Weekly block when the Leagues tab is opened; no other tab changes it.
        /// </summary>
        public AllLeaderBoardData.allWeeklyLeaderBoard currentTournament;
        /// <summary>
        /// Overwritten in place by SaveLeaderBoardDashboard. Besides the Weekly and AllTime boards
        /// it carries startTime and tournamentRemainingTime_InSecond, which the countdown in
        /// showTimer reads.
        /// </summary>
        public AllLeaderBoardData allleaderboadData = new AllLeaderBoardData();

        /// <summary>
        /// The last week leader board data.
        /// </summary>
        public LastWeekleaderBoardData lastWeekLeaderBoardData = new LastWeekleaderBoardData();

        /// <summary>
        /// timerText gets a per-tab heading in LeaderboardController; rewardText and fbInfotext are
        /// only filled on the friends tab when there is no Facebook login.
        /// </summary>
        public Text weeklyTimeCounter, allTimeCounter, rewardText, fbInfotext, timerText;
        /// <summary>
        /// scorllContent parents the rows of the current list; its child count decides how many
        /// rows are reused before new ones are generated.
        /// </summary>
        public GameObject scorllContent, lastweekContent;

        /// <summary>
        /// Static, so every instance shares it: true for the weekly view and false after
        /// OnAlltimeButton. GetCurrentUserRank and OnScrollValueChanged read it to choose weekly or
        /// all-time ranks and the row offset.
        /// </summary>
        private static bool inScriptWeektrue = true;

        /// <summary>
        /// Set to true when the last-week popup is opened.
        /// </summary>
        [HideInInspector]
        public static bool lastWeekTrue;

        private bool isLoadded;
        /// <summary>
        /// Parsed from the profile's elapsedTime in InitiatePanelValues; if parsing throws, the
        /// previous value stays, which is a zero span before the first success.
        /// </summary>
        private System.TimeSpan tSpan;
        /// <summary>
        /// Rows visible at once: 6 for the weekly layout and 7 for the friends and all-time
        /// layouts. A user rank above it pins the user row at the bottom after a build, and
        /// OnScrollValueChanged subtracts it to find when the user's own row scrolls into view.
        /// </summary>
        private static int maxItemInScreen = 6;
        private static int maxitemINLastweekScreen = 6;

        /// <summary>
        /// Y positions for the pinned user row: the upper one once the user's own row has scrolled
        /// off the top, the lower one while it is still below the view. The upper value becomes
        /// 576.17 in the seven-row layouts and goes back to 504.6 on each tab change.
        /// </summary>
        private float userProfileUpperHeight = 504.6f, userProfileDownHeight = -36f;
        /// <summary>
        /// Fixed counterparts for the last-week popup, whose layout never switches to seven rows.
        /// </summary>
        private const float userProfileDownHeight_LastWeek = -304.12f, userProfileUpperHeight_LastWeek = 208.3f;

        /// <summary>
        /// 0 league, 1 friends, 2 country, 3 world, 4 championship. It is chosen from the button
        /// name and is also used directly as the index into the configured tournamentTypeInfo list.
        /// </summary>
        public int tournamentTypeIndex;
        /// <summary>
        /// 0 after OnWeeklyButton, 1 after OnAlltimeButton.
        /// </summary>
        private int timeSelector;
        /// <summary>
        /// All switched off by MakeOffAllSelected before the pressed button's child at index 2 is
        /// switched on.
        /// </summary>
        public GameObject[] selected;
        public GameObject weeklyButton, allTimeButton;

        public Transform allTimeWeekTimeButtonParent, timerparent, facebookBtn, timerParentBoth, backPanel, highestEarns;

        /// <summary>
        /// One entry per prize slot. showPrizeTab reads Info.prize, coin and diamond at the same
        /// indexes, so each of them needs at least this many entries.
        /// </summary>
        public PrizeTab[] prizeTab;

        /// <summary>
        /// False until the first leaderboard fetch made from OnEnable returns. While it is false,
        /// OnEnable shows the loading screen and leaves choosing the league tab to the fetch
        /// callback.
        /// </summary>
        private bool firstime;
        /// <summary>
        /// When true, OnButtonsClick plays the click sound; OnBackButton clears it.
        /// </summary>
        public bool isFistSound;
        public Transform loadingScreen;

        /// <summary>
        /// profileprefab and lwProfilePrefab hold the row object currently being filled inside the
        /// two list-building loops.
        /// </summary>
        private GameObject LBgameObject, LWLBgameOBject, profileprefab, lwProfilePrefab;
        /// <summary>
        /// Set after the first build of each list. Until then, or while there are fewer children
        /// than rows, the loops may generate new row objects.
        /// </summary>
        private bool prefabinit, LWprefabinit;
        /// <summary>
        /// The user's own entry, kept outside the list and pinned at the top or bottom while their
        /// row is off screen.
        /// </summary>
        public LeaderboardDetails userPrefabProfile;
        [HideInInspector]
        public LeaderboardDetails lWuserPrefabProfile;

        /// <summary>
        /// The tab buttons passed to LeaderboardController must be named exactly as its case
        /// labels: Leagues, Friends, Country, World, Playoffes. Any other name skips every layout
        /// change, and the build then runs with the previous tournamentTypeIndex.
        /// </summary>
        public Button leagueButton, friendsbtn, championShipbtn, infoBtn;

        public Transform rankPanel, fbtextContainer, elementcontianerScroller, notPartOfText, weeklybtn, lastTimeResultbtn;
        public GameObject qualifyforPlayOffes;

        public int numberOfActiveBallsByDefault;

        private List<string> idofFriends = new List<string>();

        private string data, s;
        /// <summary>
        /// Toggle for OnButtunClick: 0 means the next press shows all-time, 1 means it returns to
        /// weekly.
        /// </summary>
        private int value;
        /// <summary>
        /// Counted up by one in each showTimer call and subtracted from
        /// tournamentRemainingTime_InSecond.
        /// </summary>
        private double timeElapsedInSecond;

        /// <summary>
        /// Prize icons indexed by prize tab position: diamond is used for HARDCURRENCY prizes and
        /// coin for every other currency.
        /// </summary>
        public Sprite[] coin, diamond;
        public Sprite userBar, playerBar;
        /// <summary>
        /// Hidden at the start of each list build if it is set.
        /// </summary>
        private GameObject qualifyText;

        /// <summary>
        /// QualifierText_Failure becomes the league info text when the weekly league block is null.
        /// The newline inside some of these strings is part of the displayed text.
        /// </summary>
        public static string QualifierText_Success = "Play well this season (week) and win great prizes for ending the week in the first, top 5, 10, and 25 positions." +
            "  Also, finish in the top 25 and move onto next week's Championship for even better prizes!";

        public static string QualifierText_Failure = "QUALIFY FOR THE PLAYOFF'S BY FINISHING" + "\n" + " IN THE TOP 25 IN YOUR LEAGUE!";

        public static string ChampionshipText_Success = "Welcome to this weeks Championship!  You'll earn great prizes for ending the week in the first, top 5, 10 and 25 positions." +
            "  Climb the rankings by winning more cred!";

        public static string ChampionshipText_Failure = "YOU HAVE YET TO QUALIFY FOR THE CHAMPIONSHIP. PLAY IN THE SEASON TOURNAMENT THIS WEEK AND PLACE IN THE TOP 25 TO PLAY HERE";

        public static string playOffsEmptyText = "FINISH IN THE TOP 25 IN YOUR LEAGUE TO" + "\n" + " QUALIFY FOR PLAYOFFS! ";
        public static string leagueEmptyText = "YOU ARE NOT PART OF" + "\n" + " THIS LEADERBOARD";
        /// <summary>
        /// Cached by ShowLastWeekLBPopUp from the popup it shows or creates, then read by the
        /// last-week build and its scroll handler.
        /// </summary>
        private GameObject lastWeekRewardPopUp;
        private Transform lastWeekLBContentParent;
        private Transform notParttextLW;
        /// <summary>
        /// Cleared in Awake and OnBackButton. OnClickFaceBookLogin sets it as soon as it is called,
        /// before any login callback runs.
        /// </summary>
        public static bool reloadThroughFB = false;

        /// <summary>
        /// Values start at 1, so a number clamped to 1, 2, 3 or 4 casts straight to st, nd, rd or
        /// th in designRange.
        /// </summary>
        public enum number_Prefix
        {
            st=1,nd,rd,th
        }
        void Awake()
        {
            // Registers this component in the shared reference holder, so
            // ClassReferencesUIModel.instance must exist before this Awake runs.
            ClassReferencesUIModel.instance.leaderBoardUI=this;
            reloadThroughFB = false;
        }
        void OnApplicationPause(bool pauseStatus)
        {
            // Only on resume (pauseStatus false) are both boards requested again. The callbacks
            // just log, and no list is rebuilt here.
            if (!pauseStatus)
            {
                DashboardManager.Instance.GetLatWeekLeaderBoardDashboard((string result) =>
                {
                    Debug.Log("get board  successfully..");
                });
                DashboardManager.Instance.GetLeaderBoardDashboard((string result) =>
                {
                    Debug.Log("get board  successfully..");
                });
            }
        }
        public void OnScroll(PointerEventData data)
        {
            // Only logs; the pinned-row logic runs in OnScrollValueChanged.
            Debug.Log("scrollenabled");
        }
        public void DeactivateChildFromLeaderboard()
        {
        }
        public void ActivateChildFromLeaderboard()
        {
            // Switches on every row under scorllContent, including surplus rows that a shorter
            // build left hidden.
            for (int length =  0; length< scorllContent.transform.childCount; length++)
            {
                scorllContent.transform.GetChild(length).gameObject.SetActive(true);
            }
        }
        void OnEnable()
        {
                // The loading screen appears only before the first successful fetch; later enables
                // reuse the data already held.
                if (!firstime)
                {
                    loadingScreen.SetActive(true);
                }
            // The catch covers only exceptions thrown while the requests are issued. It does not
            // cover exceptions thrown inside the callbacks if those callbacks run after these
            // calls return.
            try
            {
                DashboardManager.Instance.GetLatWeekLeaderBoardDashboard((string result) =>
                {
                    Debug.Log("get board  successfully..");
                });
                DashboardManager.Instance.GetLeaderBoardDashboard((string result) =>
                {
                    Debug.Log("get board  successfully..");
                    // On the first fetch the league tab is selected only when the weekly league
                    // has rows. In either case the loading screen closes and firstime is set, so
                    // later fetches skip this branch.
                    if (!firstime)
                    {
                        if (allleaderboadData.Weekly.league.segmentSpecificData.Length > 0)
                        {
                            OnButtonsClick(leagueButton);
                        }
                       }
                    loadingScreen.SetActive(false);
                    firstime = true;
                });
            }
            catch (Exception)
            {

            }

            // On later enables the league tab is selected again at once, from the data already
            // held, without waiting for the new fetch.
            if (firstime)
            {
                OnButtonsClick(leagueButton);
            }
            // startTime restarts from the dashboard's ServerTime string on each enable.
            allleaderboadData.startTime = System.Convert.ToDateTime(DashboardManager.Instance.dashboardInfo.ServerTime);
          
            // The countdown resumes only once the list has been built. The IsInvoking check keeps
            // a second one-second repeat from stacking on a repeat that is already running.
            if (prefabinit)
            {
                countTimer();
                if (!IsInvoking("showTimer"))
                {
                    InvokeRepeating("showTimer", 0, 1f);
                }
            }

        }
        // Use this for initialization
        void Start()
        {
            isLoadded = false;
            allleaderboadData.startTime = System.Convert.ToDateTime(DashboardManager.Instance.dashboardInfo.ServerTime);
            // WaitAndInitializeLeaderboard builds the league tab, then deactivates this object
            // after the frame ends.
            StartCoroutine(WaitAndInitializeLeaderboard());
        }
        IEnumerator WaitAndInitializeLeaderboard()
        {
            // Builds the league tab while the object is still active, because the build coroutine
            // starts only on an active object. The object is hidden only after WaitForEndOfFrame.
            OnIntializeLeaderboard(leagueButton);
            yield return new WaitForEndOfFrame();
             OnInializationClose();
        }
        public void OnButtunClick()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            // value alternates between 0 and 1: a press with 0 switches to all-time and the next
            // press returns to weekly. Both branches log through LogError.
            if (value == 0)
            {
                OnAlltimeButton();
                Debug.LogError("Value " + value);
                value = 1;
            }
            else
            {
                OnWeeklyButton();
                Debug.LogError("Value 2  " + value);
                value = 0;
            }

            
            
        }
        void countTimer()
        {
            // Both values are read from the same ServerTime field, so timeElapsedInSecond restarts
            // from their difference, which is zero unless that field changes between the two
            // reads.
            allleaderboadData.startTime = System.Convert.ToDateTime(DashboardManager.Instance.dashboardInfo.ServerTime);
            timeElapsedInSecond = (System.Convert.ToDateTime(DashboardManager.Instance.dashboardInfo.ServerTime) - allleaderboadData.startTime).TotalSeconds;

        }
        void showTimer()
        {
            // Runs once a second through InvokeRepeating. Example:
            // tournamentRemainingTime_InSecond 90061 with 0 elapsed becomes 1 elapsed and 90060
            // left, which TimeSpan splits into 1 day, 1 hour, 1 minute and 0 seconds, giving "1D
            // 1H 1M 0S ".
            timeElapsedInSecond += 1;
            double time = allleaderboadData.tournamentRemainingTime_InSecond - timeElapsedInSecond;
            TimeSpan t = System.TimeSpan.FromSeconds(time);
            StringBuilder stringBuilder = new StringBuilder();
            weeklyTimeCounter.text = stringBuilder.Append(t.Days).Append("D ").
                Append(t.Hours).Append("H ").
                Append(t.Minutes).Append("M ").
                Append(t.Seconds).Append("S ").ToString();
            // After the countdown string is built, both counters are set to the home screen's
            // leaderBoardWaitTimer text, so that text is what ends up shown.
            allTimeCounter.text = ClassReferencesUIModel.instance.homeScreenScript.leaderBoardWaitTimer.text;
            weeklyTimeCounter.text = ClassReferencesUIModel.instance.homeScreenScript.leaderBoardWaitTimer.text;
            allTimeCounter.text = ClassReferencesUIModel.instance.homeScreenScript.leaderBoardWaitTimer.text;
        }
        public void SaveLeaderBoardDashboard(string leaderboardDashboard)
        {
            try
            {
                // FromJsonOverwrite writes into the existing object, so fields absent from the
                // JSON keep their previous values. Malformed JSON is only logged.
                JsonUtility.FromJsonOverwrite(leaderboardDashboard, allleaderboadData);
            }
            catch (Exception ex)
            {
                Debug.Log(ex.Message);
            }
        }
        public void SaveLastWeekLeaderBoardDashboard(string leaderboardDashboard)
        {
            try
            {
                // Same in-place overwrite, applied to the last-week data read by the popup.
                JsonUtility.FromJsonOverwrite(leaderboardDashboard, lastWeekLeaderBoardData);
            }
            catch (Exception ex)
            {
                Debug.Log(ex.Message);
            }
        }

        void FillMyRankInDB()
        {
            // Copies the current weekly championship, country, league and world ranks into the
            // user stash. The friends rank is not copied, and nothing is saved here.
            UserStash userStash = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash;
            userStash.currentChampionshipRank = allleaderboadData.Weekly.championship.userSpecificData.rank;
            userStash.currentcountryrank = allleaderboadData.Weekly.country.userSpecificData.rank;
            userStash.currentLeagueRank = allleaderboadData.Weekly.league.userSpecificData.rank;
            userStash.currentWorldRank = allleaderboadData.Weekly.world.userSpecificData.rank;

        }
        public void OnIntializeLeaderboard(Button button)
        {
            // Same steps as OnButtonsClick, without the click sound or the log; Start uses it for
            // the first build.
            inScriptWeektrue = true;
            // StopAllCoroutines cancels any build on this component that is still waiting before a
            // new build starts.
            StopAllCoroutines();
            MakeOffAllSelected();
            LeaderboardController(button);
        }
        public void OnButtonsClick(Button button)
        {
            if (isFistSound)
            {
                Debug.Log("First time OnButtonsClick");
                AudioManager.instance.PlayOneShotSound("ButtonClick");
            }
            inScriptWeektrue = true;
            StopAllCoroutines();
            MakeOffAllSelected();
            LeaderboardController(button);
            Debug.Log("ButtonName" + button.name);
        }
        /// <summary>
        /// Applies one tab's layout, sets tournamentTypeIndex and starts the list build. Each
        /// branch sets the timers, info button and last-week button itself, because the previous
        /// tab may have changed them.
        /// </summary>
        private void LeaderboardController(Button button)
        {


            // Any exception, such as a tab button with fewer than three children, is swallowed,
            // leaving the layout partly applied and no build started.
            try
            {
                // Child 2 of the pressed button is switched on after MakeOffAllSelected has turned
                // off every entry in selected.
                button.gameObject.transform.GetChild(2).gameObject.SetActive(true);

                // Reset to the six-row values first, because the friends tab and the all-time view
                // raise them and they would otherwise carry over.
                maxItemInScreen = 6;
                userProfileUpperHeight = 504.6f;

                switch (button.name)
                {
                    // League and championship hide the weekly/all-time toggle, show the last-week
                    // button and use the single-timer parent with the same row-area values as
                    // OnWeeklyButton.
                    case "Leagues":

                        currentTournament = allleaderboadData.Weekly;
                        timerText.text = "COMPETITION ENDS IN:";

                        tournamentTypeIndex = 0;
                        timerparent.SetActive(true);
                        timerParentBoth.SetActive(false);
                        infoBtn.interactable = true;
                        
                        infoBtn.transform.parent.transform.GetComponent<Button>().interactable = true;
                        infoBtn.SetActive(true);
                        highestEarns.transform.SetActive(false);
                        weeklybtn.SetActive(false);
                        lastTimeResultbtn.SetActive(true);
                        elementcontianerScroller.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 3f);
                        elementcontianerScroller.GetComponent<RectTransform>().anchoredPosition = new Vector2(-0.5f, -1);
                        scorllContent.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-250, 263.5f);
                        backPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(-0.6f, 151.8f);
                        backPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -229.4f);
                        break;
                    // Friends, country and world call OnWeeklyButton, which starts its own build,
                    // so together with the call at the end of this method the list is built twice.
                    // The second pass reuses the rows made by the first.
                    case "Friends":
                        timerText.text = "WEEK ENDS IN :";
                        
                        tournamentTypeIndex = 1;
                        infoBtn.interactable = false;
                        infoBtn.SetActive(false);
                        timerparent.SetActive(true);
                        timerParentBoth.SetActive(false);
                        OnWeeklyButton();
                        // Without a Facebook login, the prompt showing the first-login diamond
                        // reward appears. MakeOffAllSelected has already hidden facebookBtn, so
                        // other tabs leave it hidden.
                        if (!FB.IsLoggedIn)
                        {
                            facebookBtn.SetActive(true);

                            rewardText.text = ClassReferencesData.instance.quavovelData.firstLoginReward.diamond.ToString();
                            fbInfotext.text = "WIN " + ClassReferencesData.instance.quavovelData.firstLoginReward.diamond.ToString() + " DIAMONDS!\nCOMPARE SCORES WITH FRIENDS!\nPLAY ACROSS MULTIPLE DEVICES!";
                            fbtextContainer.SetActive(true);
                        }

                        highestEarns.transform.SetActive(false);
                        elementcontianerScroller.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 84.5f);
                        elementcontianerScroller.GetComponent<RectTransform>().anchoredPosition = new Vector2(-0.5f, 39.7f);
                        backPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 77.5f);
                        backPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.5f, -191.4f);
                        weeklybtn.SetActive(true);
                        lastTimeResultbtn.SetActive(false);
                        rankPanel.SetActive(false);
                        userPrefabProfile.SetActive(false);
                        break;
                    // Country and world show the dual-timer parent instead of the single one.
                    case "Country":
                        timerText.text = "WEEK ENDS IN :";
                        tournamentTypeIndex = 2;
                        timerparent.SetActive(false);
                        timerParentBoth.SetActive(true);
                        infoBtn.interactable = true;
                        infoBtn.transform.parent.transform.GetComponent<Button>().interactable = true;
                        infoBtn.SetActive(true);
                        OnWeeklyButton();
                        weeklybtn.SetActive(true);
                        lastTimeResultbtn.SetActive(true);
                        break;
                    case "World":
                        timerText.text = "WEEK ENDS IN :";
                        tournamentTypeIndex = 3;
                        timerparent.SetActive(false);
                        timerParentBoth.SetActive(true);
                        infoBtn.interactable = true;
                        infoBtn.transform.parent.transform.GetComponent<Button>().interactable = true;
                        infoBtn.SetActive(true);
                        OnWeeklyButton();
                        rankPanel.SetActive(true);
                        weeklybtn.SetActive(true);
                        lastTimeResultbtn.SetActive(true);
                        break;
                    case "Playoffes":

                        // Index 4 reads the weekly championship board.
                        timerText.text = "COMPETITION ENDS IN:";
                        infoBtn.interactable = true;
                        infoBtn.transform.parent.transform.GetComponent<Button>().interactable = true;
                        infoBtn.SetActive(true);
                        tournamentTypeIndex = 4;
                        timerparent.SetActive(true);
                        timerParentBoth.SetActive(false);
                        highestEarns.transform.SetActive(false);
                        weeklybtn.SetActive(false);
                        lastTimeResultbtn.SetActive(true);
                        elementcontianerScroller.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 3f);
                        elementcontianerScroller.GetComponent<RectTransform>().anchoredPosition = new Vector2(-0.5f, -1);
                        scorllContent.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-250, 263.5f);
                        backPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(-0.6f, 151.8f);
                        backPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -229.4f);
                        break;
                }

                // Unity cannot start a coroutine on an inactive object, so the build is skipped
                // while the screen is hidden.
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(InitiatePlayerInfoPrefabs(tournamentTypeIndex, true));
                }
            }
            catch (Exception)
            {

            }

        }
        public void OnWeeklyButton()
        {
            // Switches to weekly; the toggle's label then names the other view, ALL TIME.
            timeSelector = 0;

            weeklybtn.transform.GetChild(0).transform.GetComponent<Text>().text = "ALL TIME";
            inScriptWeektrue = true;
            maxItemInScreen = 6;
            userProfileUpperHeight = 504.6f;
            // The build runs up to its first yield inside this call, so the rows are filled before
            // the layout lines below run.
            StartCoroutine(InitiatePlayerInfoPrefabs(tournamentTypeIndex, true));
            infoBtn.interactable = true;
            infoBtn.transform.parent.transform.GetComponent<Button>().interactable = true;
            elementcontianerScroller.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 3f);
            elementcontianerScroller.GetComponent<RectTransform>().anchoredPosition = new Vector2(-0.5f, -1);
            scorllContent.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-250, 263.5f);
            backPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(-0.6f, 151.8f);
            backPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -229.4f);
            highestEarns.transform.SetActive(false);
            // Country and world keep the toggle and the last-week button and switch to the
            // dual-timer parent.
            if (tournamentTypeIndex == 2 || tournamentTypeIndex == 3)
            {
                weeklybtn.SetActive(true);
                lastTimeResultbtn.SetActive(true);
                timerparent.SetActive(false);
                timerParentBoth.SetActive(true);
                weeklybtn.SetActive(true);
                lastTimeResultbtn.SetActive(true);
            }
            else if (tournamentTypeIndex == 1)
            {
                timerparent.SetActive(true);
                timerParentBoth.SetActive(false);
                infoBtn.interactable = false;
                maxItemInScreen = 7;
                userProfileUpperHeight = 576.17f;
                infoBtn.transform.parent.transform.GetComponent<Button>().interactable = false;
                highestEarns.transform.SetActive(false);
                elementcontianerScroller.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 84.5f);
                elementcontianerScroller.GetComponent<RectTransform>().anchoredPosition = new Vector2(-0.5f, 39.7f);
                backPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 77.5f);
                backPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.5f, -191.4f);
                weeklybtn.SetActive(true);
                lastTimeResultbtn.SetActive(false);
                rankPanel.SetActive(false);
                userPrefabProfile.SetActive(false);
            }
        }
        public void OnAlltimeButton()
        {
            // Switches to all-time: seven rows, no timers, and highestEarns shown. Clearing the
            // static inScriptWeektrue makes the rank lookups read the AllTime boards.
            timeSelector = 1;
            weeklybtn.transform.GetChild(0).transform.GetComponent<Text>().text = "WEEKLY";
            inScriptWeektrue = false;
            maxItemInScreen = 7;
            userProfileUpperHeight = 576.17f;
            StartCoroutine(InitiatePlayerInfoPrefabs(tournamentTypeIndex, false));
            timerparent.SetActive(false);
            timerParentBoth.SetActive(false);
            infoBtn.interactable = false;
            elementcontianerScroller.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 84.5f);
            elementcontianerScroller.GetComponent<RectTransform>().anchoredPosition = new Vector2(-0.5f, 39.7f);
            backPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 77.5f);
            backPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.5f, -191.4f);
            highestEarns.transform.SetActive(true);
            weeklybtn.SetActive(true);
            lastTimeResultbtn.SetActive(false);
        }
        public void OnClickFaceBookLogin()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");

            // Runs only when there is no login yet. Facebook login, data sync and server
            // registration run in sequence, each one starting from the previous step's callback.
            if (!FacebookManager.Instance.IsFBLoggedIn())
            {
                Debug.Log("sendFacebookLoginRequest");
                LoadingScreen.instance.ShowLoading("Loading Profile");
                FacebookManager.Instance.sendFacebookLoginRequest(() =>
                {

                    Debug.Log("Facebook Login completed... now sending for registration to server");
                    DashboardManager.Instance.sendSyncDataRequest((string a) =>
                    {
                        DashboardManager.Instance.sendFacebookRegistrationRequest(new FacebookRegistration(RequestType.LOGIN), (string result) =>
                        {
                            Debug.Log("Facebook registration completed with server...");

                            try
                            {
                                // Removes an existing Leaderboard(Clone) under the canvas. When
                                // there is none, FindChild returns null and the .gameObject access
                                // throws, which the catch logs. Destroy is deferred to the end of
                                // the frame, so the rest of this callback still runs.
                                var leadberboardObj = CanvasScreen.instance.gameObject.transform.FindChild("Leaderboard(Clone)");

                                if (leadberboardObj.gameObject != null)
                                {
                                    Destroy(leadberboardObj.gameObject);
                                }

                            }
                            catch (Exception ex)
                            {
                                Debug.Log(ex);
                            }

                            // The registration response replaces the dashboard data before the
                            // arena and shop are rebuilt.
                            DashboardManager.Instance.dashboardInfo.update(result);

                            Debug.Log("All local data deleted...");
                            PromoPackManager.firsttimeC = false;
                            PromoPackManager.firsttimeS = false;
                            if (CredBonusCalculations.Instance)
                            {
                                CredBonusCalculations.Instance.ReInitilize();
                            }

                            if (JackpotManager.Instance)
                            {
                                JackpotManager.Instance.Initilize();
                            }
                            PromoPackManager.firsttimeC = false;
                            PromoPackManager.firsttimeS = false;
                            // The arena and shop objects are destroyed and their first-time flags
                            // cleared before GenerateArena and GenerateShop build them again.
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

                            // The once-flag is set on the stash before save(false) writes it.
                            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isFacebookLoginDoneOnce = true;
                            LoadingScreen.instance.HideLoading();

                            DashboardManager.Instance.dashboardInfo.save(false);

                            ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);
                        });
                    });

                });
            }
            // Set whether or not a login was started, and before any callback has run.
            reloadThroughFB = true;
        }

        public void OnLoginCompleted()
        {
            // Hides the login prompt, fetches the boards again and then reopens the friends tab.
            facebookBtn.SetActive(false);
            fbtextContainer.SetActive(false);
            try
            {
                DashboardManager.Instance.GetLeaderBoardDashboard((string result) =>
                {
                    Debug.Log("get board  successfully..");
                    DashboardProfile.Instance.ShowDashboardElements(false, false, false, false, false, true, false, false);
                    // The friends tab is selected only inside the fetch callback, so its build
                    // reads the refreshed data.
                    OnButtonsClick(friendsbtn);
                });
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }

        private void MakeOffAllSelected()
        {
            try
            {
                // Turns off every selected entry and turns the rank panel back on; tabs that hide
                // the rank panel do so afterwards in LeaderboardController. A null entry throws
                // and is logged, which stops the loop at that entry.
                for (int i = 0; i < selected.Length; i++)
                {
                    selected[i].transform.SetActive(false);
                }
                rankPanel.gameObject.SetActive(true);
                facebookBtn.gameObject.SetActive(false);
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }
        private void showUserSpecificPrefab(bool show)
        {
            userPrefabProfile.SetActive(show);
        }
        public void OnBackButton()
        {
            // Returns to the home screen. SetActive(false) below runs OnDisable at once, which
            // cancels the showTimer repeat, and the lines after it still execute.
            ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);
            isFistSound = false;
            ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.SetActive(true);
            AudioManager.instance.PlayOneShotSound("CloseClip");
            DashboardProfile.Instance.ShowDashBoard();
            ClassReferencesUIModel.instance.homeScreenScript.OnHomeScreenEnable();
            reloadThroughFB = false;
            this.transform.gameObject.SetActive(false);
            // Resets the opponent profile from the OpponentInfo text asset in Resources.
            DashboardManager.Instance.opponentProfileInfo.update(Resources.Load<TextAsset>("OpponentInfo").text);
            try
            {
                // The cred boost effect is switched on only when the bonus instance exists and its
                // boost is maxed out; any exception is logged.
                if (CredBonusCalculations.Instance)
                {
                    if (CredBonusCalculations.Instance.isCredBoostMaxedOut)
                    {
                        CredBonusManager.Instance.VfxEnable();
                    }

                }
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
            DeactivateChildFromLeaderboard();
        }
        public void OnInializationClose()
        {
            // Hides the screen after the first build.
            this.transform.gameObject.SetActive(false);
            DeactivateChildFromLeaderboard();
        }
        /// <summary>
        /// Row count for the last-week popup. Index 1 (friends), any unlisted index and a null
        /// array all give 0.
        /// </summary>
        void GetNoOfProfileLastWeek(int tournamentTypeIndex, out int NoOfProfile)
        {
            {
                NoOfProfile = 0;
                if (tournamentTypeIndex == 0)
                {
                    if (lastWeekLeaderBoardData.league.segmentSpecificData != null)
                    {
                        NoOfProfile = lastWeekLeaderBoardData.league.segmentSpecificData.Length;
                    }
                }
                else if (tournamentTypeIndex == 1)
                {

                }
                else if (tournamentTypeIndex == 2)
                {
                    if (lastWeekLeaderBoardData.country.segmentSpecificData != null)
                    {
                        NoOfProfile = lastWeekLeaderBoardData.country.segmentSpecificData.Length;
                    }

                }
                else if (tournamentTypeIndex == 3)
                {
                    if (lastWeekLeaderBoardData.world.segmentSpecificData != null)
                    {
                        NoOfProfile = lastWeekLeaderBoardData.world.segmentSpecificData.Length;
                    }
                }
                else if (tournamentTypeIndex == 4)
                {
                    if (lastWeekLeaderBoardData.championship.segmentSpecificData != null)
                    {
                        NoOfProfile = lastWeekLeaderBoardData.championship.segmentSpecificData.Length;
                    }
                }

            }

        }
        public void ShowLastWeekLBPopUp()
        {
            lastWeekTrue = true;
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            // Reuses the popup cached on ObjectReferencesControllerScirpt. Otherwise it creates
            // the popup from UI/LastWeekLeaderBoardPopUp, parents it under canvasPopUp without
            // keeping world position, and caches it for the next open.
            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.lastweekLeaderBoardPopUp != null)
            {
                lastWeekRewardPopUp = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.lastweekLeaderBoardPopUp;
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.lastweekLeaderBoardPopUp.SetActive(true);
            }
            else
            {
                lastWeekRewardPopUp = ObjectGenerator.GenerateUI("UI/LastWeekLeaderBoardPopUp");
                lastWeekRewardPopUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);

                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.lastweekLeaderBoardPopUp = lastWeekRewardPopUp;
            }
            // The references used by the last-week build and its scroll handler are refreshed from
            // the popup on each open.
            lastWeekLBContentParent = lastWeekRewardPopUp.GetComponent<LastWeekLeaderBoardPopUp>().contentParent;
            notParttextLW = lastWeekRewardPopUp.GetComponent<LastWeekLeaderBoardPopUp>().notparttext;
            lWuserPrefabProfile = lastWeekRewardPopUp.GetComponent<LastWeekLeaderBoardPopUp>().userPrefabProfile;
            // Scrolling the ScrollRect two parents above contentParent calls
            // OnScrollValueChangedlast.
            lastWeekRewardPopUp.GetComponent<LastWeekLeaderBoardPopUp>().contentParent.parent.parent.GetComponent<ScrollRect>().onValueChanged.AddListener(delegate { OnScrollValueChangedlast(); });


            // Builds for the current tournamentTypeIndex, so the popup shows last week's data for
            // the board that is open.
            StartCoroutine(InitiateLastWeekPlayerInfoPrefabs(tournamentTypeIndex));
        }
        IEnumerator InitiateLastWeekPlayerInfoPrefabs(int tournamentTypeIndex)
        {
            // The content rect is stored for the scroll handler before any rows are counted.
            scrollContentRect_LastWeek = lastWeekRewardPopUp.GetComponent<LastWeekLeaderBoardPopUp>().contentParent.GetComponent<RectTransform>();
            int NoOfProfile = 0;
            GetNoOfProfileLastWeek(tournamentTypeIndex, out NoOfProfile);
            // Fills the popup's pinned row with the user's last-week entry before the rows are
            // placed.
            InitiateLastWeekPanelValues(tournamentTypeIndex);


            // Child count is read once before the loop, so rows created inside the loop do not
            // change the reuse checks.
            int childCount = lastWeekLBContentParent.transform.childCount;
            // With no rows, the not-part text shows and the pinned row hides; otherwise the
            // reverse.
            if (NoOfProfile < 1)
            {
                notParttextLW.gameObject.SetActive(true);
                lWuserPrefabProfile.SetActive(false);
            }
            else
            {
                notParttextLW.SetActive(false);
                lWuserPrefabProfile.SetActive(true);
            }
            lWuserPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(lWuserPrefabProfile.transform.GetComponent<RectTransform>().anchoredPosition.x, lWuserPrefabProfile.transform.GetComponent<RectTransform>().anchoredPosition.y);
            // Row reuse: on the first build, or when there are fewer children than rows, indexes
            // past the existing children get new objects from UI/LastWeekLeaderBoardElements, and
            // the rest reuse child i. Example: 4 children and 6 rows reuse children 0 to 3 and
            // create rows for indexes 4 and 5.
            for (int i = 0; i < NoOfProfile; ++i)
            {
                if (!LWprefabinit || childCount < NoOfProfile)
                {
                    if (i > childCount - 1)
                    {
                        lwProfilePrefab = ObjectGenerator.GenerateUI("UI/LastWeekLeaderBoardElements");
                    }
                    else
                    {
                        lwProfilePrefab = lastWeekLBContentParent.transform.GetChild(i).gameObject;

                    }
                }
                else
                {
                    lwProfilePrefab = lastWeekLBContentParent.transform.GetChild(i).gameObject;

                }




                LeaderboardDetails lbInfo = lwProfilePrefab.GetComponent<LeaderboardDetails>();


                if (lbInfo != null)
                {
                    // Index 1 never reaches this switch, because its row count is 0. Each other
                    // row gets its index, the board entry at that index and that entry's rank.
                    switch (tournamentTypeIndex)
                    {
                        case 0:
                            lbInfo.SetValues(i, lastWeekLeaderBoardData.league.segmentSpecificData[i], lastWeekLeaderBoardData.league.segmentSpecificData[i].rank);
                            break;
                        case 1:
                            break;
                        case 2:
                            lbInfo.SetValues(i, lastWeekLeaderBoardData.country.segmentSpecificData[i], lastWeekLeaderBoardData.country.segmentSpecificData[i].rank);
                            break;
                        case 3:
                            lbInfo.SetValues(i, lastWeekLeaderBoardData.world.segmentSpecificData[i], lastWeekLeaderBoardData.world.segmentSpecificData[i].rank);
                            break;
                        case 4:
                            lbInfo.SetValues(i, lastWeekLeaderBoardData.championship.segmentSpecificData[i], lastWeekLeaderBoardData.championship.segmentSpecificData[i].rank);
                            break;
                    }
                }
                // SetParent appends a new row after the existing children. Since rows 0 to i-1
                // already exist, the new row lands at index i, which GetChild(i) then activates.
                lbInfo.transform.SetParent(lastWeekLBContentParent.transform, false);
                lastWeekLBContentParent.transform.GetChild(i).gameObject.SetActive(true);
            }

            // Children beyond the row count are hidden, not destroyed: 8 children and 5 rows hide
            // children 5 to 7 for later reuse.
            if (NoOfProfile < childCount)
            {
                for (int i = NoOfProfile; i < childCount; ++i)
                {
                    lastWeekLBContentParent.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            if (!LWprefabinit)
            {
                LWprefabinit = true;
            }
            // Content height is rows times 86.313; 10 rows give 863.13.
            eachContentWidth_LastWeek = 86.313f;
            scrollContentRect_LastWeek.sizeDelta = new Vector2(scrollContentRect_LastWeek.sizeDelta.x, eachContentWidth_LastWeek * NoOfProfile);

           

         // Resets the scroll tracker, waits one frame, then unlocks and runs the scroll check once
         // for the starting position.
         lastScrollContentNo_LastWeek = 0;
            yield return 0;
            scrollLastWeek_Lock = false;
            OnScrollValueChangedlast();
            int playerrank = 1;
            // The rank is read back from the pinned row's text. On parse failure int.TryParse
            // writes 0, which falls to the last branch and hides the row. Rank 1 hides it, a rank
            // above 6 pins it at the bottom, and ranks 2 to 6 hide it.
            int.TryParse(lWuserPrefabProfile.playerRank.text.ToString(), out playerrank);
            if (playerrank == 1)
            {
                lWuserPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1, userProfileUpperHeight_LastWeek);
                lWuserPrefabProfile.SetActive(false);
            }
            else if (playerrank > maxitemINLastweekScreen)
            {
                lWuserPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1, userProfileDownHeight_LastWeek);
            }
            else
            {
                lWuserPrefabProfile.SetActive(false);
            }
            // Checks the empty case again after the scroll check, which may have shown the pinned
            // row.
            if (NoOfProfile < 1)
            {
                notParttextLW.gameObject.SetActive(true);
                lWuserPrefabProfile.SetActive(false);
            }
            
        }

        IEnumerator InitiatePlayerInfoPrefabs(int tournamentTypeIndex, bool weektrue)
        {
            // Hides the qualify text if one is referenced. GetNoOfProfile then counts rows and
            // also shows or hides the pinned row by the user's rank.
            if (qualifyText != null)
            {
                qualifyText.SetActive(false);
            }
            scrollContentRect_ThisWeek = scorllContent.transform.GetComponent<RectTransform>();
            int NoOfProfile = 0;
            GetNoOfProfile(weektrue, tournamentTypeIndex, out NoOfProfile);
            // Fills the pinned row, prize tabs and countdown before the rows are placed.
            InitiatePanelValues(tournamentTypeIndex, weektrue);


            int childCount = scorllContent.transform.childCount;
            // Type info for the open tab, used here for the empty-board message.
            LeaderBoardTypeInfo tInfo = getTournamentItemsData<LeaderBoardTypeInfo>(tournamentDataRetType.tournamentTypeInfo, tournamentTypeIndex);

            // The not-part text stays hidden on the friends tab even when it has no rows. For
            // league and championship its text comes from the configured empty-board message in
            // upper case; country and world keep whatever text it already had.
            if (NoOfProfile > 0 || tournamentTypeIndex == 1)
            {
                notPartOfText.SetActive(false);
            }
            else
            {
                notPartOfText.SetActive(true);
                if (tournamentTypeIndex == 4)
                {
                    notPartOfText.GetComponent<Text>().text = tInfo.leaderBoardInfoForEmpty.ToUpper();
                }
                else if (tournamentTypeIndex == 0)
                {
                    notPartOfText.GetComponent<Text>().text = tInfo.leaderBoardInfoForEmpty.ToUpper();
                }
            }

            // Same reuse rule as the last-week build, generating UI/LeaderboardElements for
            // indexes past the existing children.
            for (int i = 0; i < NoOfProfile; ++i)
            {
                if (!prefabinit || childCount < NoOfProfile)
                {
                    if (i > childCount - 1)
                    {
                        profileprefab = ObjectGenerator.GenerateUI("UI/LeaderboardElements");
                    }
                    else
                    {
                        profileprefab = scorllContent.transform.GetChild(i).gameObject;

                    }
                }
                else
                {
                    profileprefab = scorllContent.transform.GetChild(i).gameObject;

                }
                LeaderboardDetails lbInfo = profileprefab.GetComponent<LeaderboardDetails>();

                
                // Parenting and activation happen only when the row has a LeaderboardDetails
                // component.
                if (lbInfo != null)
                {
                    // Each branch also sets the rank panel: shown for weekly league, country,
                    // world and championship, hidden for friends and for every all-time board.
                    switch (tournamentTypeIndex)
                    {
                        case 0:
                            lbInfo.SetValues(i, allleaderboadData.Weekly.league.segmentSpecificData[i], allleaderboadData.Weekly.league.segmentSpecificData[i].rank);
                            rankPanel.SetActive(true);
                            break;
                        case 1:
                            if (weektrue)
                            {
                                lbInfo.SetValues(i, allleaderboadData.Weekly.friends.segmentSpecificData[i], allleaderboadData.Weekly.friends.segmentSpecificData[i].rank);
                                rankPanel.SetActive(false);
                            }
                            else
                            {
                                lbInfo.SetValues(i, allleaderboadData.AllTime.friends.segmentSpecificData[i], allleaderboadData.AllTime.friends.segmentSpecificData[i].rank);
                                rankPanel.SetActive(false);
                            }
                            break;
                        case 2:
                            if (weektrue)
                            {
                                lbInfo.SetValues(i, allleaderboadData.Weekly.country.segmentSpecificData[i], allleaderboadData.Weekly.country.segmentSpecificData[i].rank);
                                rankPanel.SetActive(true);
                            }
                            else
                            {
                                lbInfo.SetValues(i, allleaderboadData.AllTime.country.segmentSpecificData[i], allleaderboadData.AllTime.country.segmentSpecificData[i].rank);
                                rankPanel.SetActive(false);
                            }
                            break;
                        case 3:
                            if (weektrue)
                            {
                                lbInfo.SetValues(i, allleaderboadData.Weekly.world.segmentSpecificData[i], allleaderboadData.Weekly.world.segmentSpecificData[i].rank);
                                rankPanel.SetActive(true);
                            }
                            else
                            {
                                lbInfo.SetValues(i, allleaderboadData.AllTime.world.segmentSpecificData[i], allleaderboadData.AllTime.world.segmentSpecificData[i].rank);
                                rankPanel.SetActive(false);
                            }
                            break;
                        case 4:
                            lbInfo.SetValues(i, allleaderboadData.Weekly.championship.segmentSpecificData[i], allleaderboadData.Weekly.championship.segmentSpecificData[i].rank);
                            rankPanel.SetActive(true);
                            break;
                    }
                    lbInfo.transform.SetParent(scorllContent.transform, false);
                    scorllContent.transform.GetChild(i).gameObject.SetActive(true);
                }
            }

            // Surplus children left from an earlier, longer list are hidden rather than destroyed.
            if (NoOfProfile < childCount)
            {
                for (int i = NoOfProfile; i < childCount; ++i)
                {
                    scorllContent.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            if (!prefabinit)
            {
                prefabinit = true;
            }
            // Content height is rows times 89.458786; 25 rows give about 2236.47.
            eachContentWidth_ThisWeek = 89.458786f;
            scrollContentRect_ThisWeek.sizeDelta = new Vector2(scrollContentRect_ThisWeek.sizeDelta.x, eachContentWidth_ThisWeek * NoOfProfile);
            Debug.Log("Size x" + scrollContentRect_ThisWeek.sizeDelta.y);
            // Resets the scroll tracker and runs the scroll check once for the current position
            // before the pinned row is placed.
            lastScrollContentNo_ThisWeek = 0;
            int playerrank = 1;
            // Rank read back from the pinned row's text; a parse failure gives 0, which hides the
            // row. Rank 1 hides it, a rank above maxItemInScreen pins it at the bottom, and any
            // other rank, which falls within the first maxItemInScreen rows, hides it.
            int.TryParse(userPrefabProfile.playerRank.text.ToString(), out playerrank);
            scrollThisWeek_Lock = false;
            OnScrollValueChanged();

            if (playerrank == 1)
            {
                userPrefabProfile.SetActive(false);
            }
            else if (playerrank > maxItemInScreen)
            {
                userPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(userPrefabProfile.transform.GetComponent<RectTransform>().anchoredPosition.x, userProfileDownHeight);
            }
            else
            {
                userPrefabProfile.SetActive(false);
            }
            // The two-second wait is the last step; a new tab press ends it through
            // StopAllCoroutines.
            yield return new WaitForSeconds(2);
        }
        void OnDisable()
        {
            // Stops the countdown whenever the screen is hidden; OnEnable restarts it once the
            // list has been built.
            if (IsInvoking("showTimer"))
            {
                CancelInvoke("showTimer");
            }
        }
        void InitiateLastWeekPanelValues(int tournamentTypeIndex)
        {

            // Puts the user's own last-week entry into the popup's pinned row; index 1 leaves that
            // row unchanged.
            switch (tournamentTypeIndex)
            {
                case 0:
                    lWuserPrefabProfile.SetValues(0, lastWeekLeaderBoardData.league.userSpecificData, lastWeekLeaderBoardData.league.userSpecificData.rank);

                    break;
                case 1:
                    break;
                case 2:
                    lWuserPrefabProfile.SetValues(0, lastWeekLeaderBoardData.country.userSpecificData, lastWeekLeaderBoardData.country.userSpecificData.rank);

                    break;
                case 3:
                    lWuserPrefabProfile.SetValues(0, lastWeekLeaderBoardData.world.userSpecificData, lastWeekLeaderBoardData.world.userSpecificData.rank);

                    break;
                case 4:
                    lWuserPrefabProfile.SetValues(0, lastWeekLeaderBoardData.championship.userSpecificData, lastWeekLeaderBoardData.championship.userSpecificData.rank);
                    break;
            }
        }
        void InitiatePanelValues(int tournamentTypeIndex, bool weektrue)
        {
            // Cancels any running countdown, so the InvokeRepeating at the end leaves exactly one
            // repeat.
            if (IsInvoking("showTimer")) { CancelInvoke("showTimer"); }


            // Puts the user's own entry into the pinned row. Friends, country and world use the
            // AllTime boards when weektrue is false.
            switch (tournamentTypeIndex)
            {
                case 0:
                    userPrefabProfile.SetValues(0, allleaderboadData.Weekly.league.userSpecificData, allleaderboadData.Weekly.league.userSpecificData.rank);

                    break;
                case 1:
                    if (weektrue)
                    {
                        userPrefabProfile.SetValues(0, allleaderboadData.Weekly.friends.userSpecificData, allleaderboadData.Weekly.friends.userSpecificData.rank);
                    }
                    else
                    {
                        userPrefabProfile.SetValues(0, allleaderboadData.AllTime.friends.userSpecificData, allleaderboadData.AllTime.friends.userSpecificData.rank);
                    }
                    break;
                case 2:
                    if (weektrue)
                    {
                        userPrefabProfile.SetValues(0, allleaderboadData.Weekly.country.userSpecificData, allleaderboadData.Weekly.country.userSpecificData.rank);
                    }
                    else
                    {
                        userPrefabProfile.SetValues(0, allleaderboadData.AllTime.country.userSpecificData, allleaderboadData.AllTime.country.userSpecificData.rank);
                    }

                    break;
                case 3:
                    if (weektrue)
                    {
                        userPrefabProfile.SetValues(0, allleaderboadData.Weekly.world.userSpecificData, allleaderboadData.Weekly.world.userSpecificData.rank);
                    }
                    else
                    {
                        userPrefabProfile.SetValues(0, allleaderboadData.AllTime.world.userSpecificData, allleaderboadData.AllTime.world.userSpecificData.rank);
                    }
                    break;
                case 4:
                    userPrefabProfile.SetValues(0, allleaderboadData.Weekly.championship.userSpecificData, allleaderboadData.Weekly.championship.userSpecificData.rank);
                    break;
            }


            // Prize tabs come from the configured type info at tournamentTypeIndex.
            LeaderBoardTypeInfo Info = getTournamentItemsData<LeaderBoardTypeInfo>(tournamentDataRetType.tournamentTypeInfo, tournamentTypeIndex);
            showPrizeTab(Info);
            try
            {
                // elapsedTime is parsed as a TimeSpan string; if parsing fails, the previous tSpan
                // is used.
                tSpan = System.TimeSpan.Parse(DashboardManager.Instance.dashboardInfo.UserProfileData.elapsedTime);
            }
            catch (Exception)
            {
            }

            // 604800 seconds is 7 days. Example: an elapsedTime of 2.00:00:00 (172800 s) leaves
            // 432000 s, shown as 5D 0H 0M 0S.
            double totalSec = 604800;
            double time = totalSec - tSpan.TotalSeconds;

            // The remaining time is stored only on the first build; later builds keep counting
            // down from that stored value with the running timeElapsedInSecond.
            if (!prefabinit)
            {
                allleaderboadData.tournamentRemainingTime_InSecond = time;
                countTimer();
            }
            // A delay of 0 updates the counters at once, then once every second.
            InvokeRepeating("showTimer", 0, 1f);
        }

        void showPrizeTab(LeaderBoardTypeInfo Info)
        {
             // Loops over prizeTab, so Info.prize, diamond and coin each need at least that many
             // entries.
             int count = prizeTab.Length;
            for (int i = 0; i < count; ++i)
            {
                string prizeAmount = Info.prize[i].winAmount.ToString();
                // LINEAR ranges print as ordinals: 2 to 5 gives 2ND - 5TH after ToUpper. Other
                // range types print as a top percentage: maxRange 10 gives TOP 10%.
                string positionRange = Info.prize[i].PositionRangeType == PositionRangeType.LINEAR ? designRange(Info.prize[i].minRange, Info.prize[i].maxRange) : "Top " + Info.prize[i].maxRange + "%";
                // #,###0 adds group separators and keeps at least one digit, so 12500 shows as
                // 12,500 where the separator is a comma, and 0 shows as 0.
                prizeTab[i].prizeAmount.text = string.Format("{0:#,###0}", Info.prize[i].winAmount);
                prizeTab[i].position.text = positionRange.ToUpper();
                if (Info.prize[i].winBag == Currency.HARDCURRENCY)
                {
                    prizeTab[i].prizeIcon.sprite = diamond[i];
                }
                else
                {
                    prizeTab[i].prizeIcon.sprite = coin[i];
                }


            }
        }
        /// <summary>
        /// Ordinal suffixes come from number_Prefix with the number clamped to 4: 3 and 3 give 3rd;
        /// 4 and 10 give 4th - 10th; 11 and 11 give 11th. A 0 has no enum member, so its suffix
        /// prints as 0.
        /// </summary>
        string designRange(int min,int max)
        {
            string result = string.Empty;
            string text = string.Empty;
            int n = 0;
            if (min == max)
            {
                // If the range is a single number
                n = Mathf.Min(4, max);
                number_Prefix prefixNo = (number_Prefix)n;
                
                text = prefixNo.ToString();
                result = max + text;
            }
            else
            {
                result = min + ((number_Prefix)Mathf.Min(4,min)).ToString() + " - " + max +((number_Prefix)Mathf.Min(4,max)).ToString();
            }

            return result;
        }
        public T getTournamentItemsData<T>(tournamentDataRetType typeTournament, int index = -1)
        {

            // The default index -1 suits only the NoOfProfileToShow_Leaderboard request; the
            // tournamentTypeInfo request uses the index directly to read the list.
            return ReturnTournamentItemsData<T>(typeTournament, index);
        }

        public T ReturnTournamentItemsData<T>(tournamentDataRetType typeTournament, int index)
        {
            // Any other request type, or a failed conversion (which is logged), returns
            // default(T): null for a class, 0 for an int.
            T result = default(T);
            if (typeTournament == tournamentDataRetType.NoOfProfileToShow_Leaderboard)
            {
                // The profile limit comes from the weekly tournament items data and is converted
                // to the requested T, such as int.
                int maxProfileSize = ClassReferencesData.instance.leaderBoardData.tournamentData.weekly.tournamentItemsData.NoOfProfileToShow_Leaderboard;
                try
                {
                    result = (T)Convert.ChangeType(maxProfileSize, typeof(T));
                }
                catch (Exception ex)
                {
                    Debug.LogError("Some problem in converting generic method from NoOfProfile+ " + ex.Data);
                }
            }
            else
            {
                if (typeTournament == tournamentDataRetType.tournamentTypeInfo)
                {
                    // The type info at index is converted to T; the callers here ask for
                    // LeaderBoardTypeInfo.
                    LeaderBoardTypeInfo tInfo = ClassReferencesData.instance.leaderBoardData.tournamentData.weekly.tournamentTypeInfo[index];
                    try
                    {
                        result = (T)Convert.ChangeType(tInfo, typeof(T));
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError("Some problem in converting generic method from tInfo+ " + ex.Data);
                    }
                }
            }
            return result;
        }


        public void onInfoButtonClicked()
        {

            AudioManager.instance.PlayOneShotSound("ButtonClick");
         

           
            // The popup is held in a local with the same name as the qualifyText field, so the
            // field is not changed here. Each click creates a new popup under CanvasScreen.
            GameObject qualifyText = ObjectGenerator.GenerateUI("UI/LeaderBoardInfoPopUp");
            qualifyText.transform.SetParent(CanvasScreen.instance.gameObject.transform, false);
            LeaderBoardInfoPopUP qualifyScript = qualifyText.GetComponent<LeaderBoardInfoPopUP>();
            LeaderBoardTypeInfo tInfo = getTournamentItemsData<LeaderBoardTypeInfo>(tournamentDataRetType.tournamentTypeInfo, tournamentTypeIndex);
            // Country, world and a championship with rows use the two-line panel. League uses the
            // three-line panel, an empty championship uses the one-line panel with the empty-board
            // text, and any other tab fills only bodyText1.
            if (tournamentTypeIndex == 2)
            {
                qualifyScript.threeDotPanel.SetActive(false); qualifyScript.oneDotPanel.SetActive(false);
                qualifyScript.twoDotPanel.SetActive(true);
                qualifyScript.bodyText4.text = tInfo.leaderBoardPopUpInfo1;
                qualifyScript.bodyText5.text = tInfo.leaderBoardPopUpInfo2;
            }
           else if (tournamentTypeIndex == 0)
            {
                
                    // With no weekly league block, the fallback QualifierText_Failure goes to
                    // bodyText1 and the panels stay in the active state the prefab gives them.
                    if (allleaderboadData.Weekly.league != null)
                    {
                        qualifyScript.twoDotPanel.SetActive(false); qualifyScript.oneDotPanel.SetActive(false);
                        qualifyScript.threeDotPanel.SetActive(true);
                        qualifyScript.bodyText1.text = tInfo.leaderBoardPopUpInfo1;
                        qualifyScript.bodyText2.text = tInfo.leaderBoardPopUpInfo2;
                        qualifyScript.bodyText3.text = tInfo.leaderBoardPopUpInfo3;
                    }
                    else
                    {
                        qualifyScript.bodyText1.text = QualifierText_Failure;
                    }

               
            }
            else if (tournamentTypeIndex == 4)
            {
                if (allleaderboadData.Weekly.championship.segmentSpecificData.Length > 0)
                {
                    qualifyScript.threeDotPanel.SetActive(false); qualifyScript.oneDotPanel.SetActive(false);
                    qualifyScript.twoDotPanel.SetActive(true);
                    qualifyScript.bodyText4.text = tInfo.leaderBoardPopUpInfo1;
                    qualifyScript.bodyText5.text = tInfo.leaderBoardPopUpInfo2;
                    Debug.Log("hello in if");
                }
                else
                {
                    qualifyScript.threeDotPanel.SetActive(false);
                    qualifyScript.twoDotPanel.SetActive(false);
                    qualifyScript.oneDotPanel.SetActive(true);
                    qualifyScript.bodyText6ForEmptyInfo.text = tInfo.leaderBoardInfoForEmpty;
                }

            }
            else if(tournamentTypeIndex == 3)
            {
                qualifyScript.threeDotPanel.SetActive(false); qualifyScript.oneDotPanel.SetActive(false);
                qualifyScript.twoDotPanel.SetActive(true);
                qualifyScript.bodyText4.text = tInfo.leaderBoardPopUpInfo1;
                qualifyScript.bodyText5.text = tInfo.leaderBoardPopUpInfo2;
            }
            else
            {
                qualifyScript.bodyText1.text = tInfo.leaderBoardPopUpInfo1;
            }

                // The heading maps configured type names, checked in order: a name containing
                // conference shows WORLD, qualifier shows SEASON, final shows CHAMPIONSHIP. So
                // Conference Final gives WORLD INFO. The mapped name is written back into tInfo.
                string tournyname = tInfo.leaderBoardtype.ToLower();
            if (tournyname.Contains("conference"))
            {
                tInfo.leaderBoardtype = "world";
            }
            else if (tournyname.Contains("qualifier"))
            {
                tInfo.leaderBoardtype = "season";
            }
            else if (tournyname.Contains("final"))
            {
                tInfo.leaderBoardtype = "championship";
            }
            qualifyScript.headText.text = tInfo.leaderBoardtype.ToUpper() + " INFO";

        }
        public int GetCurrentUserRank()
        {
            // Picks the user's rank for the open tab, using the AllTime boards for friends,
            // country and world when inScriptWeektrue is false. The championship branch requires
            // non-null last-week championship rows but reads the weekly rank. When no branch
            // matches, userRank keeps its last value.
            if (tournamentTypeIndex == 0)
            {
                userRank = allleaderboadData.Weekly.league.userSpecificData.rank;
            }
            else if (tournamentTypeIndex == 1)
            {
                if (inScriptWeektrue)
                {
                    userRank = allleaderboadData.Weekly.friends.userSpecificData.rank;

                }
                else
                {
                    userRank = allleaderboadData.AllTime.friends.userSpecificData.rank;

                }
            }
            else if (tournamentTypeIndex == 2)
            {
                if (inScriptWeektrue)
                {
                    userRank = allleaderboadData.Weekly.country.userSpecificData.rank;

                }
                else
                {
                    userRank = allleaderboadData.AllTime.country.userSpecificData.rank;

                }

            }
            else if (tournamentTypeIndex == 3)
            {
                if (inScriptWeektrue)
                {
                    userRank = allleaderboadData.Weekly.world.userSpecificData.rank;

                }
                else
                {
                    userRank = allleaderboadData.AllTime.world.userSpecificData.rank;

                }
            }
            else if ((tournamentTypeIndex == 4) && (lastWeekLeaderBoardData.championship.segmentSpecificData != null))
            {
                userRank = allleaderboadData.Weekly.championship.userSpecificData.rank;

            }
            // Both paths add 3, so a rank of 12 returns 15, which OnScrollValueChanged compares
            // with row indexes.
            if (!inScriptWeektrue)
            {

                return userRank + 3;
            }
            else
            {
                return userRank + 3;
            }
        }
        public int GetCurrentUserRank_lastweek()
        {

            // Same lookup for the last-week data. Friends and any unmatched case keep the previous
            // lastUserRank, and both inScriptWeektrue branches read the same rank. Returns the
            // rank plus 3, so rank 8 gives 11.
            if (tournamentTypeIndex == 0)
            {
                lastUserRank = lastWeekLeaderBoardData.league.userSpecificData.rank;

            }
            else if (tournamentTypeIndex == 1)
            {
            }
            else if (tournamentTypeIndex == 2)
            {
                if (inScriptWeektrue)
                {
                    lastUserRank = lastWeekLeaderBoardData.country.userSpecificData.rank;

                }
                else
                {
                    lastUserRank = lastWeekLeaderBoardData.country.userSpecificData.rank;

                }


            }
            else if (tournamentTypeIndex == 3)
            {
                if (inScriptWeektrue)
                {
                    lastUserRank = lastWeekLeaderBoardData.world.userSpecificData.rank;

                }
                else
                {
                    lastUserRank = lastWeekLeaderBoardData.world.userSpecificData.rank;

                }
            }
            else if ((tournamentTypeIndex == 4) && (lastWeekLeaderBoardData.championship.segmentSpecificData != null))
            {
                lastUserRank = lastWeekLeaderBoardData.championship.userSpecificData.rank;

            }
            return lastUserRank + 3;
        }
        void GetNoOfProfile(bool weektrue, int tournamentTypeIndex, out int NoOfProfile)
        {
            {

                // Counts the rows of the open board and, when its array is non-null, shows the
                // pinned user row only for a rank above 0. A null array leaves the pinned row as
                // it was for league, country and world, while friends and championship hide it.
                NoOfProfile = 0;
                if (tournamentTypeIndex == 0)
                {
                    if (allleaderboadData.Weekly.league.segmentSpecificData != null)
                    {
                        NoOfProfile = allleaderboadData.Weekly.league.segmentSpecificData.Length;
                        if (allleaderboadData.Weekly.league.userSpecificData.rank > 0)
                        {
                            showUserSpecificPrefab(true);
                        }
                        else
                        {
                            showUserSpecificPrefab(false);
                        }
                    }
                }
                else if (tournamentTypeIndex == 1)
                {
                    if (weektrue)
                    {
                        if (allleaderboadData.Weekly.friends.segmentSpecificData != null)
                        {
                            NoOfProfile = allleaderboadData.Weekly.friends.segmentSpecificData.Length;
                            if (allleaderboadData.Weekly.friends.userSpecificData.rank > 0)
                            {
                                showUserSpecificPrefab(true);
                            }
                            else
                            {
                                showUserSpecificPrefab(false);
                            }
                        }
                        else
                        {
                            showUserSpecificPrefab(false);
                        }
                    }
                    else
                    {
                        if (allleaderboadData.AllTime.friends.segmentSpecificData != null)
                        {
                            NoOfProfile = allleaderboadData.AllTime.friends.segmentSpecificData.Length;
                            if (allleaderboadData.AllTime.friends.userSpecificData.rank > 0)
                            {
                                showUserSpecificPrefab(true);
                            }
                            else
                            {
                                showUserSpecificPrefab(false);
                            }
                        }
                        else
                        {
                            showUserSpecificPrefab(false);
                        }
                    }

                }
                else if (tournamentTypeIndex == 2)
                {
                    if (weektrue)
                    {
                        if (allleaderboadData.Weekly.country.segmentSpecificData != null)
                        {
                            NoOfProfile = allleaderboadData.Weekly.country.segmentSpecificData.Length;
                            if (allleaderboadData.Weekly.country.userSpecificData.rank > 0)
                            {
                                showUserSpecificPrefab(true);
                            }
                            else
                            {
                                showUserSpecificPrefab(false);
                            }
                        }
                    }
                    else
                    {
                        if (allleaderboadData.AllTime.country.segmentSpecificData != null)
                        {
                            NoOfProfile = allleaderboadData.AllTime.country.segmentSpecificData.Length;
                            if (allleaderboadData.AllTime.country.userSpecificData.rank > 0)
                            {
                                showUserSpecificPrefab(true);
                            }
                            else
                            {
                                showUserSpecificPrefab(false);
                            }
                        }
                    }


                }
                else if (tournamentTypeIndex == 3)
                {
                    if (weektrue)
                    {
                        if (allleaderboadData.Weekly.world.segmentSpecificData != null)
                        {
                            NoOfProfile = allleaderboadData.Weekly.world.segmentSpecificData.Length;
                            if (allleaderboadData.Weekly.world.userSpecificData.rank > 0)
                            {
                                showUserSpecificPrefab(true);
                            }
                            else
                            {
                                showUserSpecificPrefab(false);
                            }
                        }
                    }
                    else
                    {
                        if (allleaderboadData.AllTime.world.segmentSpecificData != null)
                        {
                            NoOfProfile = allleaderboadData.AllTime.world.segmentSpecificData.Length;
                            if (allleaderboadData.AllTime.world.userSpecificData.rank > 0)
                            {
                                showUserSpecificPrefab(true);
                            }
                            else
                            {
                                showUserSpecificPrefab(false);
                            }
                        }
                    }
                }
                else if (tournamentTypeIndex == 4)
                {
                    if (allleaderboadData.Weekly.championship.segmentSpecificData != null)
                    {
                        NoOfProfile = allleaderboadData.Weekly.championship.segmentSpecificData.Length;
                        if (allleaderboadData.Weekly.championship.userSpecificData.rank > 0)
                        {
                            showUserSpecificPrefab(true);
                        }
                        else
                        {
                            showUserSpecificPrefab(false);
                        }
                    }
                    else
                    {
                        showUserSpecificPrefab(false);
                    }
                }
            }
        }
        /// <summary>
        /// The lock flags stop each scroll handler from acting when it is re-entered; each handler
        /// calls itself once after every index change.
        /// </summary>
        bool scrollThisWeek_Lock = false, scrollLastWeek_Lock = false;
        /// <summary>
        /// The last row index each handler acted on; reset to 0 after each build so the next check
        /// compares against the top.
        /// </summary>
        int lastScrollContentNo_ThisWeek = 0, lastScrollContentNo_LastWeek = 0;
        RectTransform scrollContentRect_ThisWeek, scrollContentRect_LastWeek;
        /// <summary>
        /// Row heights in content units, used both to size the content and to turn its y offset
        /// into a row index.
        /// </summary>
        float eachContentWidth_ThisWeek = 89.458786f, eachContentWidth_LastWeek = 86.313f;
        /// <summary>
        /// userRank and lastUserRank keep their values between lookups when no branch matches.
        /// </summary>
        int userRank, lastUserRank, scrollContentNo;

        public void OnScrollValueChanged()
        {

            if (scrollThisWeek_Lock)
            {
                return;
            }
            scrollThisWeek_Lock = true;
            if (inScriptWeektrue)
            {
                if (tournamentTypeIndex != 1)
                {
                    // Row index from the content's y offset, with 37 added first on weekly boards
                    // other than friends. Example: y 500 gives (500 + 37) / 89.458786 = 6.003, so
                    // index 6; without the offset, 500 / 89.458786 = 5.59, so index 5.
                    scrollContentNo = (int)((scrollContentRect_ThisWeek.anchoredPosition.y + 37) / eachContentWidth_ThisWeek);
                }
                else
                {
                    scrollContentNo = (int)(scrollContentRect_ThisWeek.anchoredPosition.y / eachContentWidth_ThisWeek);
                }
            }
            else
            {
                scrollContentNo = (int)(scrollContentRect_ThisWeek.anchoredPosition.y / eachContentWidth_ThisWeek);
            }

            if (scrollContentNo != lastScrollContentNo_ThisWeek)
            {
                lastScrollContentNo_ThisWeek = scrollContentNo;
                // With R from GetCurrentUserRank (rank plus 3) and M rows on screen: index R - M
                // hides the pinned row at the bottom, R - M - 1 shows it there, R pins it at the
                // top, and R - 1 hides it. Example: rank 12, M 6, R 15 gives 8 shown at the
                // bottom, 9 hidden, 14 hidden, 15 at the top. Only exact matches act, so a jump
                // from 7 to 10 between calls changes nothing.
                if (scrollContentNo == GetCurrentUserRank() - maxItemInScreen)
                {
                    userPrefabProfile.SetActive(false);
                    userPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(userPrefabProfile.transform.GetComponent<RectTransform>().anchoredPosition.x, userProfileDownHeight);
                }
                else if (scrollContentNo == GetCurrentUserRank() - maxItemInScreen - 1)
                {
                    userPrefabProfile.SetActive(true);
                    userPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(userPrefabProfile.transform.GetComponent<RectTransform>().anchoredPosition.x, userProfileDownHeight);
                }
                if (scrollContentNo == GetCurrentUserRank())
                {
                    // R is at least 4 for any rank of 1 or more, so the row is shown here for
                    // every positive rank; a rank of 0 gives R 3 and leaves visibility as it was.
                    if (GetCurrentUserRank() > 3)
                    {
                        userPrefabProfile.SetActive(true);
                    }
                    userPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(userPrefabProfile.transform.GetComponent<RectTransform>().anchoredPosition.x, userProfileUpperHeight);
                }
                else if (scrollContentNo == GetCurrentUserRank() - 1)
                {
                    userPrefabProfile.SetActive(false);
                    userPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(userPrefabProfile.transform.GetComponent<RectTransform>().anchoredPosition.x, userProfileDownHeight);
                }
                // Unlocks, writes the same position back and calls itself once. The second call
                // computes the same index, finds it equal to lastScrollContentNo_ThisWeek and
                // returns, so the recursion goes only one level deep.
                scrollThisWeek_Lock = false;
                scrollContentRect_ThisWeek.anchoredPosition = new Vector2(scrollContentRect_ThisWeek.anchoredPosition.x, scrollContentRect_ThisWeek.anchoredPosition.y);
                OnScrollValueChanged();
            }
            // Unlocks on the no-change path as well.
            scrollThisWeek_Lock = false;
        }
        public void OnScrollValueChangedlast()
        {
            if (scrollLastWeek_Lock)
            {
                return;
            }
            scrollLastWeek_Lock = true;


            // The last-week index uses an offset of 38 and a row height of 86.313: y 300 gives 338
            // / 86.313 = 3.92, so index 3.
            int scrollContentNo = (int)((scrollContentRect_LastWeek.anchoredPosition.y + 38) / eachContentWidth_LastWeek);

            if (scrollContentNo != lastScrollContentNo_LastWeek)
            {
                lastScrollContentNo_LastWeek = scrollContentNo;
                // Same four exact-index checks as OnScrollValueChanged, with six rows and a fixed
                // x of -1; here reaching the user's index always shows the row. Example: last-week
                // rank 20 gives R 23, so index 16 shows it at the bottom, 17 hides it, 22 hides it
                // and 23 pins it at the top.
                if (scrollContentNo == GetCurrentUserRank_lastweek() - maxitemINLastweekScreen)
                {
                    lWuserPrefabProfile.SetActive(false);
                    lWuserPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1, userProfileDownHeight_LastWeek);
                    Debug.LogError("Here " );
                }
                else if (scrollContentNo == GetCurrentUserRank_lastweek() - maxitemINLastweekScreen - 1)
                {
                    lWuserPrefabProfile.SetActive(true);
                    lWuserPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1, userProfileDownHeight_LastWeek);
                    Debug.LogError("Here ");

                }
                if (scrollContentNo == GetCurrentUserRank_lastweek())
                {
                    lWuserPrefabProfile.SetActive(true);
                    lWuserPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1, userProfileUpperHeight_LastWeek);
                }
                else if (scrollContentNo == GetCurrentUserRank_lastweek() - 1)
                {
                    lWuserPrefabProfile.SetActive(false);
                    lWuserPrefabProfile.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1, userProfileDownHeight_LastWeek);
                }


                // Same one-level re-entry as in the this-week handler.
                scrollLastWeek_Lock = false;
                scrollContentRect_LastWeek.anchoredPosition = new Vector2(scrollContentRect_LastWeek.anchoredPosition.x, scrollContentRect_LastWeek.anchoredPosition.y);
                OnScrollValueChangedlast();
            }
            scrollLastWeek_Lock = false;
        }
    }
}
