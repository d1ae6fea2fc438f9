/*
 * Drives the in-match HUD: names, pictures and levels for player and opponent, the turn highlight
 * and timer fill, where the pin-status object sits, the pause panel, and the pop-ups opened from
 * it. It registers itself with ClassReferencesUIModel in Awake, and its own timer methods also
 * reach it through that reference. Profile details are filled on enable and again in Start, and
 * Start also hides controls while the first-time tutorial runs. Turn changes, timer updates and
 * delayed score-board refreshes are exposed as public methods. Quitting branches between the
 * practice path and the multiplayer path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Data;
using DashboardManager = Com.Quavovel.Bowling.Api.DashboardManager;
using FBData = Com.Quavovel.Bowling.Api.FBData;

namespace Com.Quavovel.Bowling.GameUI
{
    public class GamePlayUI : MonoBehaviour
    {
        #region Variables

        public GameObject maskPanel;
        public GameObject chatButton;
        public GameObject playerHighlited;
        public GameObject playerTimerFrame;

        public GameObject opponentHighlited;
        public GameObject opponentTimerFrame;

        public GameObject pausePanel;
        public GameObject pinStatus;
        public Transform singleModePinPosition;
        public Transform multiplayerModePinPosition;

        public Image playerTimer;
        public Image opponentTimer;
        public RawImage profilePicture;
        public RawImage opponentPicture;

        public Text playerName;
        public Text opponentName;
        public Text playerLevel;
        public Text playerSelectedLevel;
        public Text opponentLevel;
        public Text opponentSelectedLevel;

        public Text quitPlaying;
        public Color selectedColor;
        public Color normalColor;

		public static GamePlayUI instance;

        /// <summary>
        /// Replaced by a newly created quit pop-up on each call to GenerateQuitPopUp.
        /// </summary>
        public GameObject inGamepopUps;
        public Button changeBall;
        public Button playerProfile;
        public Button opponentProfile;
        public Button chatingButton;

        public Button pauseButton;
        public Button pauseButtonArea;

        public GameObject topPanel;

        public GameObject chatPanel;

        #endregion

        #region UnityMethods
        /// <summary>
        /// Unity runs Awake before Start, so this reference is set before Start or any turn or
        /// timer method reads it.
        /// </summary>
        void Awake()
        {
            ClassReferencesUIModel.instance.gamePlayUIScript = this;
        }

        /// <summary>
        /// On first activation this runs before Start, so LoadDetails runs twice. Later re-enables
        /// refresh the details and mark the dashboard screen as gameplay again.
        /// </summary>
        void OnEnable()
        {
            AvatarUIController.instance.Off3DGUI();
            DashboardProfile.Instance.uiscreen = DashboardProfile.UIScreen.GamePlayScreen;
            LoadDetails();
        }

		void Start ()
        {
            // Three cases. If the tutorial is flagged but not started, chat, ball change, pause
            // and the force bar are hidden. If the tutorial has started, ball change and the pause
            // panel are hidden, and the pause button shows only in the three-frame tutorial state.
            // Otherwise nothing is hidden here.
            if (GameManager.CreateFactory().isFTUE
                && !ClassReferencesGamePlayModel.instance.gameControllerScript.isFTUEStarted)
            {
                chatPanel.SetActive(false);
                changeBall.gameObject.SetActive(false);
                pausePanel.SetActive(false);
                pauseButton.gameObject.SetActive(false);
                ClassReferencesUIModel.instance.canvasGamePlayScript.ForceBar.SetActive(false);
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.isFTUEStarted)
            {
                changeBall.gameObject.SetActive(false);
                pausePanel.SetActive(false);
                if (FTUEController.instance.ftueState == FTUEController.FTUE_STATE.Three_Frames)
                {
                    pauseButton.gameObject.SetActive(true);
                }
                else
                {
                    pauseButton.gameObject.SetActive(false);
                }
            }

            PinStatusPosition();

            LoadDetails();

		}

        /// <summary>
        /// Places the pin-status object by game type, then shows the turn effect for the current
        /// user. A disabled jackpot module overrides the first choice: for example, a multiplayer
        /// match with the jackpot disabled still ends at the single-player position.
        /// </summary>
        void PinStatusPosition()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
            {
                pinStatus.transform.localPosition = multiplayerModePinPosition.localPosition;
            }
            else
            {
                pinStatus.transform.localPosition = singleModePinPosition.transform.localPosition;
            }
            // If the current user is neither User_1 nor User_2, no turn effect is shown.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                PinResultEffects.Instance.ShowYourTurnEffect();
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                PinResultEffects.Instance.ShowOpponentTurnEffect();
            }

            if (ClassReferencesData.instance.ballStateZoneData.gameSystem.jackpotModule == Feature.Module.Disable)
            {
                pinStatus.transform.localPosition = singleModePinPosition.transform.localPosition;
            }
        }

        /// <summary>
        /// Fills both profile panels and sets the turn highlight. The player's level is derived
        /// from dashboard XP through LevelManager. A human opponent's level is read directly, and a
        /// bot's level comes from RivalProfile's dummy value.
        /// </summary>
        void LoadDetails()
        {
            // Falls back to the default avatar in Resources when no user texture is loaded.
            profilePicture.texture = FBData.userTexture != null ? FBData.userTexture : Resources.Load("Avatar/DefaultPicture") as Texture;
            playerName.text = PlayerPrefs.GetString("NickName").ToUpper();           ;
            // A chained assignment, so both level texts get the same computed value.
            playerSelectedLevel.text=playerLevel.text = LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP).ToString();
            // The opponent section runs for every non-single-player type: it shows chat and turns
            // off the mask image.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
            {
                DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.SetProfilepic(opponentPicture);

                opponentName.text = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.PlayerName.ToUpper();
                maskPanel.GetComponent<Image>().enabled = false;

                chatButton.SetActive(true);

                // Only MultiPlayer and MultiPlayer_Bot set the opponent level; any other
                // non-single type keeps the existing text.
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
                {
                    opponentSelectedLevel.text= opponentLevel.text = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.Level.ToString();
                }
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
                {
                    opponentSelectedLevel.text = opponentLevel.text = RivalProfile.instance.dummyLevelForBot.ToString();
                }
            }
            else
            {
                maskPanel.GetComponent<Image>().enabled = true;

                chatButton.SetActive(false);
            }

            // Unlike PlayerTurnEffect, this leaves the timer fill and the name colours unchanged.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                playerHighlited.SetActive(true);
                playerTimerFrame.SetActive(true);
                opponentHighlited.SetActive(false);
                opponentTimerFrame.SetActive(false);
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                playerHighlited.SetActive(false);
                playerTimerFrame.SetActive(false);
                opponentHighlited.SetActive(true);
                opponentTimerFrame.SetActive(true);
            }
        }

        #endregion

        #region Clickevents

        /// <summary>
        /// Does nothing during the tutorial. Reuses the stored profile pop-up when there is one;
        /// otherwise it creates one under the pop-up canvas, stores it, and fills it. Jackpot
        /// particles are turned off whenever that component exists.
        /// </summary>
        public void OnPlayerProfile()
        {
            if (GameManager.CreateFactory().isFTUE)
                return;

            AudioManager.instance.PlayOneShotSound("ButtonClick");
            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp != null)
            {
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp.SetActive(true);
                ProfileDetails.instance.PlayerProfileDetails();
            }
            else
            {
                GameObject tempObj = ObjectGenerator.GenerateUI("UI/ProfileDetailsPopUp");
                // Passing false keeps the prefab's local layout relative to the canvas instead of
                // preserving its world position.
                tempObj.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp = tempObj;
                ProfileDetails.instance.PlayerProfileDetails();
            }

            if (JackpotMarginUpdate.instance != null)
            {
                JackpotMarginUpdate.instance.OffParticles();
            }
        }

        public void OnOpponentProfile()
        {
        }

        #endregion

        #region SwitchScores
        /// <summary>
        /// Works only while the game is running. Stopping by name before starting restarts the
        /// one-second delay, so rapid calls collapse into one refresh a second after the last call.
        /// StopCoroutine with a string only stops coroutines started through the string overload,
        /// so both calls must keep using the name.
        /// </summary>
        public void SwitchScores()
        {
			if(GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning){
				StopCoroutine ("WaitAndSwitchScores");
				StartCoroutine ("WaitAndSwitchScores");
			}
        }

        IEnumerator WaitAndSwitchScores()
        {
            yield return new WaitForSeconds(1f);
            SwitchScoreBoard();
        }

        /// <summary>
        /// Acts only once user 1 is past frame 2; at frame 1 or 2 nothing happens. For example, at
        /// frame 3 outside the last frame it only refreshes both rows and totals, while in the last
        /// frame it first switches the board to its second half. Row 0 pairs with user 1's frame
        /// count and row 1 with user 2's.
        /// </summary>
        void SwitchScoreBoard()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1 > 2 && !ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrame())
            {
                ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateNow(0, ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1);
				ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateTotalInScoreBoard(0);

                ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateNow(1, ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2);
                ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateTotalInScoreBoard(1);
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1 > 2 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrame())
            {
                ClassReferencesUIModel.instance.scoreBoardScript.ActiveSecondtHalf();

                ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateNow(0, ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1);
				ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateTotalInScoreBoard(0);

                ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateNow(1, ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2);
				ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateTotalInScoreBoard(1);
            }
        }

        #endregion

        #region Collision

        /// <summary>
        /// Only while the game is running, it refills the player's timer and moves the highlight
        /// and timer frame to the player. It also swaps the name colours and plays the player-turn
        /// effect. The fill goes through the registered reference, which is this object once Awake
        /// has run.
        /// </summary>
        public void PlayerTurnEffect()
        {
			if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
			{
				ClassReferencesUIModel.instance.gamePlayUIScript.playerTimer.fillAmount = 1;

				playerHighlited.SetActive (true);
				playerTimerFrame.SetActive (true);
				opponentHighlited.SetActive (false);
				opponentTimerFrame.SetActive (false);
				playerName.color = selectedColor;
				opponentName.color = normalColor;
				PinResultEffects.Instance.ShowYourTurnEffect();
			}
        }

        /// <summary>
        /// The mirror of PlayerTurnEffect: it refills the opponent timer and moves the highlight,
        /// colours and effect to the opponent.
        /// </summary>
        public void OpponentTurnEffect()
        {
			if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
			{
				ClassReferencesUIModel.instance.gamePlayUIScript.opponentTimer.fillAmount = 1;
				
				opponentHighlited.SetActive (true);
				opponentTimerFrame.SetActive (true);
				playerHighlited.SetActive (false);
				playerTimerFrame.SetActive (false);
				playerName.color = normalColor;
				opponentName.color = selectedColor;
				PinResultEffects.Instance.ShowOpponentTurnEffect();

			}
        }
        #endregion

        /// <summary>
        /// Sends the fill fraction to the timer of the current user. Unity clamps Image.fillAmount
        /// to 0..1, so for example 0.25 shows a quarter-filled timer and 1.5 shows a full one.
        /// </summary>
        public void SetPlayerTurnTime(float thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                ClassReferencesUIModel.instance.gamePlayUIScript.playerTimer.fillAmount = thisValue;
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                ClassReferencesUIModel.instance.gamePlayUIScript.opponentTimer.fillAmount = thisValue;
            }
        }

        public void ButtonGameCustomProgression()
        {

        }

        #region InGamePopups
        /// <summary>
        /// Toggles the pause panel. Opening logs a menu screen name chosen by game type, and
        /// closing goes through CloseSettings, which logs the return to the gameplay screen.
        /// </summary>
        public void OnOptionButton()
        {
            AudioManager.instance.PlayOneShotSound ("ButtonClick");

            if (!pausePanel.activeSelf)
            {
                pausePanel.SetActive(true);

				if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer){
					GoogleAnalyticsV4.instance.LogScreen("MenuButton_Practice");
				}else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot){
					GoogleAnalyticsV4.instance.LogScreen("MenuButton_GamePlay");
				}
            }
            else
            {
				CloseSettings ();
            }
        }

		public void CloseSettings(){
			pausePanel.SetActive(false);
			if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer){
				GoogleAnalyticsV4.instance.LogScreen("PracticeMode GamePlay Screen");
			}else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot){
				GoogleAnalyticsV4.instance.LogScreen("GamePlay Screen");
			}
		}

        /// <summary>
        /// Reactivates the environment and resets the controller for single player. The practice
        /// and running views restart only when a practice-mode script is registered; Unity's bool
        /// conversion treats a destroyed object as false.
        /// </summary>
        public void PlayAgain()
        {
            PlatformEnvironment.instance.ActivateEnvironment();
            ClassReferencesGamePlayModel.instance.gameControllerScript.ResetGameForSignlePlayer();
            if (ClassReferencesUIModel.instance.practiceModeScript)
            {
                ClassReferencesUIModel.instance.uIViewScript.StartPracticeMode();
                ClassReferencesUIModel.instance.uIViewScript.GameRunningView();
            }

            Debug.Log("Play Again");
        }

        /// <summary>
        /// Practice quits directly through the gameplay canvas, while multiplayer and bot matches
        /// open a confirmation pop-up instead. CompleteFTUE runs afterwards whatever the game type.
        /// </summary>
        public void OnQuit()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
            {
                GoogleAnalyticsV4.instance.LogScreen ("Quit Match_PracticeMode");
                ClassReferencesUIModel.instance.canvasGamePlayScript.QuitPlaying();
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                GenerateQuitPopUp();
            }

            ClassReferencesGamePlayModel.instance.gameControllerScript.CompleteFTUE();
        }

        /// <summary>
        /// Assigning transform.parent keeps the world transform, so the scale is reset to one. Both
        /// RectTransform offsets are zeroed so the pop-up's rect matches its anchor area on the
        /// canvas.
        /// </summary>
        void GenerateQuitPopUp()
        {
            inGamepopUps = ObjectGenerator.GenerateUI("UI/QuitMatchPopUp");
            inGamepopUps.transform.parent = ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform;
            inGamepopUps.transform.localScale = Vector3.one;
            inGamepopUps.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            inGamepopUps.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }

        /// <summary>
        /// Creates a new bag pop-up on every click and stores it as the in-game ball pop-up; unlike
        /// the profile pop-up, no stored copy is reused.
        /// </summary>
        public void ChangeBall()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            GameObject tempObj = ObjectGenerator.GenerateUI("UI/My Bag GamePlay");
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.myBallPopUpInGameplay = tempObj;
            tempObj.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);

            if (JackpotMarginUpdate.instance != null)
            {
                JackpotMarginUpdate.instance.OffParticles();
            }
        }
        #endregion
    }
}
