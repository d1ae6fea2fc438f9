/*
 * Builds one arena card for each entry in the shared arena data and adds each card to the slider
 * so it can be laid out and scrolled. When a card reports a selection, the chosen arena's settings
 * are stored in the inherited ArenaModel properties. The arena screen is brought forward or pushed
 * back by changing its camera depth, the target frame rate and whether the slider reacts to touch.
 * A second flow lets the player pick an arena for a friend challenge:
 * ShowArenaSelectionToSendPlayRequest marks a request as pending, SendPlayRequest sends it over
 * the socket, and BackToHomeScreen cancels it if it was never sent.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Global;
using Com.Quavovel.Bowling.Tutorials;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// Arena Manager. It generates arena cards as per the size of the data field and keeps the selected arena's properties.
    /// </summary>
    public class ArenaManager : ArenaModel
    {
        public GameObject contents;
        public int currentSelectedArenaId;
        public Camera arenaUICamera;
        public GameObject FriendProfile;
        public RawImage profilePic;
        public Text playerName;
        public SliderManager  sliderManager;
        public ScrollRect scrollOfArena;

        /// <summary>
        /// Cards in creation order, so the list index equals each card's arenaId; DirectPlayOnArena
        /// and ResetAllCard rely on that.
        /// </summary>
        public  List<ArenaDataUpdate> arenaDataUpdateObjects;

        private int currentArenaCounter;

        #region MultiPlayer New Chnages Start
        /// <summary>
        /// Holds the friend's user id while a challenge is being prepared, and the arena id once
        /// one is chosen.
        /// </summary>
        public FBToastCanvas.PlayRequest currentSendingRequest;
		/// <summary>
		/// True from ShowArenaSelectionToSendPlayRequest until ResetSendingRequestData;
		/// BackToHomeScreen checks it to cancel a pending challenge.
		/// </summary>
		public bool sendinPlayRequestToFriend;
        /// <summary>
        /// Friend list entry that started the challenge; it is told when the request is sent or
        /// canceled, and the reference is cleared on reset.
        /// </summary>
        public Com.Quavovel.Bowling.Api.PWFOnlinePlayerPanelElement PWFOnlinePlayerPanelElementScript;
        #endregion


        void Awake()
        {
            // Registers this instance so other scripts, and this one in
            // ShowArenaSelectionToSendPlayRequest, can reach it through ClassReferencesUIModel.
            ClassReferencesUIModel.instance.arenaManagerScript = this;
        }

        /// <summary>
        /// Brings the arena screen forward: the arena camera (second child of arenaScreen) goes to
        /// depth 1, the gameplay frame rate is used, the slider takes touch input again, every card
        /// is refreshed through the event and the dashboard is shown.
        /// </summary>
        public void DeactiveOnEnable()
        {
            Debug.Log("FPS_GamePlay");
            ClassReferencesUIModel.instance.uIModelnewScript.arenaScreen.transform.GetChild(1).GetComponent<Camera>().depth = 1;
            Application.targetFrameRate = ApplicationManager.instance.FPS_GamePlay;
            SliderManager.instance.OnSliderEnable();
            EventManager.UpdateAllArenaCard();
            DashboardProfile.Instance.ShowDashBoard();

        }

        /// <summary>
        /// Used whenever the arena screen is left: menu frame rate, slider touch input off, and
        /// GameController.isGameLoaded cleared.
        /// </summary>
        private void DisableSliderInOtherScreen()
        {
            Debug.Log("FPS_Menu");
            Application.targetFrameRate = ApplicationManager.instance.FPS_Menu;
            SliderManager.instance.OnSLiderDisable();
            GameController.isGameLoaded = false;
        }



        /// <summary>
        /// Start runs after every Awake, so SliderManager.instance is already set when the cards
        /// are added to its LevelThumbnails.
        /// </summary>
        void Start()
        {
            GenerateArena(ClassReferencesData.instance.arenaData.arenaField.Count,ClassReferencesData.instance.arenaData.arenaField);
        }

        /// <summary>
        /// The popup is created from the UI/ProfileDetailsPopUp resource only the first time,
        /// parented under the popup canvas and cached; later calls reactivate the cached object.
        /// Both paths then fill it with the player's details.
        /// </summary>
        public void OnPlayerProfile()
        {
            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp != null)
            {
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp.SetActive(true);
                ProfileDetails.instance.PlayerProfileDetails();
            }
            else
            {
               GameObject tmp= ObjectGenerator.GenerateUI("UI/ProfileDetailsPopUp");
                tmp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);

                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp = tmp;
                ProfileDetails.instance.PlayerProfileDetails();
            }
        }

        /// <summary>
        /// Clears the card list, then for each of the first arenaNumber entries picks the Legacy or
        /// Modern prefab by rule engine, names it, gives it index i as arenaId, parents it under
        /// contents and appends it to both lists. Only the first card plays its scale tween.
        /// OnArenaLoaded fires once after the loop, even when arenaNumber is 0.
        /// </summary>
        private void GenerateArena(int arenaNumber, List<ArenaData.ArenaField> currentArenaField)
        {
            arenaDataUpdateObjects.Clear();

            for (int i = 0; i < arenaNumber; i++)
            {
                GameObject tmpArenaBg;

                if (currentArenaField[i].ruleEngine== BallStatsZone.RuleEngine.Legacy)
                {
                    tmpArenaBg = ObjectGenerator.GenerateUI("UI/Arena Legacy");
                }
                else
                {
                    tmpArenaBg = ObjectGenerator.GenerateUI("UI/Arena Modern");
                }
                
                // offset carries the previous card's x, so with a prefab x of 5 the cards land at
                // 5, 10, 15; SliderManager.StartScroll later sets the final layout.
                tmpArenaBg.transform.position = new Vector3(tmpArenaBg.transform.position.x + offset, tmpArenaBg.transform.position.y, tmpArenaBg.transform.position.z);
                // Gives names such as "Arena 00" and "Arena 01".
                tmpArenaBg.name = "Arena 0" + i;

                currentArenaCounter++;

                ArenaDataUpdate arenaManager = tmpArenaBg.GetComponent<ArenaDataUpdate>();
                arenaManager.ruleEngine = currentArenaField[i].ruleEngine;

                offset = tmpArenaBg.transform.position.x;
                arenaManager.arenaId = i;

                // With worldPositionStays false, the position set above is kept as the local
                // position under contents.
                tmpArenaBg.transform.SetParent(contents.transform, false);

                SliderManager.instance.LevelThumbnails.Add(tmpArenaBg);
                if (i == 0)
                {
                    arenaManager.arenaTweenScale.PlayForward();
                }
                arenaDataUpdateObjects.Add(arenaManager);
            }
            EventManager.OnArenaLoaded();
        }

        /// <summary>
        /// Copies the chosen arena's values into the ArenaModel properties (entryFree goes to
        /// selectedArenaEntryFee). It then prepares the match: the AI's first-match condition is
        /// set from Id, the game length from frameNo, the find-rival screen opens, and the arena
        /// camera drops to depth -3 with slider input off.
        /// </summary>
        public void OnArenaSelect(int Id, string arenaName, ArenaCategory.Category arenaCategory, ArenaCategory.ArenaType arenaType, int frameNo, int entryFree, int finalEntryFee,
            int winningAmount, int jackpotAmount, int JackpotWinAmount, int oldJackpotAmount, int jackpotWinMargin)
        {
            selectedArenaId = Id;
			selectedArenaName = arenaName;

            selectedArenaCategory = arenaCategory;

            selectedArenaFrame = frameNo;

            selectedArenaEntryFee = entryFree;
            selectedArenaFinalEntryFee = finalEntryFee;
            selectedArenaWinningAmount = winningAmount;
            selectedArenaJackpotAmount = jackpotAmount;
            selectedArenaJackpotWinAmount = JackpotWinAmount;
            selectedArenaOldJackpotAmount = oldJackpotAmount;
            selectedArenaJackpotWinMargin = jackpotWinMargin;
            selectedArenaType = arenaType;

            AIAlgorithm.instance.SetFirstMatchCondition(Id);

            ClassReferencesGamePlayModel.instance.gameViewScript.SetGameLength(selectedArenaFrame);

			// Show FIND OPPONENT new screen
            ClassReferencesUIModel.instance.uIcontrollerScript.ButtonPlayMultiplayer();

            ClassReferencesUIModel.instance.uIModelnewScript.findRivalScreen.SetActive(true);
            ClassReferencesUIModel.instance.uIModelnewScript.arenaScreen.transform.GetChild(1).GetComponent<Camera>().depth = -3;
            DisableSliderInOtherScreen();
        }

        /// <summary>
        /// Restores every card, plays the close sound, shows the home screen and lowers the arena
        /// camera. A challenge that was never sent is canceled, so the friend panel is shown again.
        /// </summary>
        public void BackToHomeScreen() // Arena Back to Home Screen
        {
            ResetAllCard();

            AudioManager.instance.PlayOneShotSound("CloseClip");
            // Show Home Screen
            ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);

			ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.SetActive(true);
            ClassReferencesUIModel.instance.uIModelnewScript.arenaScreen.transform.GetChild(1).GetComponent<Camera>().depth = -3;
			DisableSliderInOtherScreen();

            if (sendinPlayRequestToFriend)
            {
                CancelSendingPlayRequest();
            }
        }

		public void DirectPlayOnArena(int thisArenaId)
		{
			Debug.Log("DirectPlayOnArena");
			// An id outside 0..Count-1 throws, because the list is indexed directly.
			arenaDataUpdateObjects[thisArenaId].OnSelectedArenaByDirectPlay();
		}


        #region MULTI PLAYER NEW CHANGES 
        /// <summary>
        /// Only the friend's userId is copied from the incoming request; the name and picture are
        /// looked up from it. The arena screen is then shown in regular game mode with the home
        /// screen and the friend panel hidden, and the screen is logged to analytics when that
        /// service exists.
        /// </summary>
        public void ShowArenaSelectionToSendPlayRequest(FBToastCanvas.PlayRequest thisPlayRequest)
        {
            Debug.Log("ShowArenaSelectionToSendPlayRequest 1");
			sendinPlayRequestToFriend = true;
            currentSendingRequest.userId = thisPlayRequest.userId;
            Debug.Log("ShowArenaSelectionToSendPlayRequest 2");

            playerName.text = FBManager.instance.GetFriendName_UsingApp(currentSendingRequest.userId);
            Debug.Log("ShowArenaSelectionToSendPlayRequest 3");

            profilePic.texture= FBManager.instance.GetFriendProfilePic_UsingApp(currentSendingRequest.userId);
            Debug.Log("ShowArenaSelectionToSendPlayRequest 4");

            FriendProfile.SetActive(true);
            ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.ArenaScreen);


            GameManager.CreateFactory().gameMode = GameModel.GameMode.Regular;
            ClassReferencesUIModel.instance.uIModelnewScript.arenaScreen.transform.GetChild(1).GetComponent<Camera>().depth = 1;
            AvatarUIController.instance.OnArenaSelectionScreen();

            DashboardProfile.Instance.uiscreen = DashboardProfile.UIScreen.ArenaScreen;




			ClassReferencesUIModel.instance.arenaManagerScript.DeactiveOnEnable();

			ClassReferencesUIModel.instance.homeScreenScript.gameObject.SetActive(false);
			HomeScreen.isHomeScreenActive = false;

			Debug.Log("ShowArenaSelectionToSendPlayRequest 3");

            if (PWFMainPanel.instance)
            {
                PWFMainPanel.instance.HidePannel();
            }

            // Send play request screen to analytics
			if (GoogleAnalyticsV4.instance != null)
			{
                GoogleAnalyticsV4.instance.LogScreen ("Play request arena selection");   
			}   
        }

        /// <summary>
        /// RequestCanceled must be called before ResetSendingRequestData, because the reset clears
        /// PWFOnlinePlayerPanelElementScript.
        /// </summary>
        private void CancelSendingPlayRequest()
        {
            PWFOnlinePlayerPanelElementScript.RequestCanceled();
            ResetSendingRequestData();
            if (PWFMainPanel.instance)
            {
                PWFMainPanel.instance.ShowPannel();
            }
        }

        /// <summary>
        /// Builds a Preference from the player's own id, the friend's id and the arena id as text,
        /// wraps it, turns it into JSON and sends it as Friend_Challenge through the socket. The
        /// pending state is then cleared and the friend panel shown again.
        /// </summary>
        public void SendPlayRequest(int thisArenaId)
        {
            currentSendingRequest.arenaId = thisArenaId;
            Gameplay.SendDataToFriend.Preference preObj = new Gameplay.SendDataToFriend.Preference(FBData.userid, currentSendingRequest.userId, currentSendingRequest.arenaId.ToString());
            Gameplay.SendDataToFriend sentObj = new Gameplay.SendDataToFriend(preObj);
            string data = JsonUtility.ToJson(sentObj);
            SocketManager.Instance.sendMessage("MonitorDns", "Friend_Challenge", data);
            Debug.Log("[Data" + data);
            if (PWFOnlinePlayerPanelElementScript)
            {
                PWFOnlinePlayerPanelElementScript.RequesSent();
            }
            ResetSendingRequestData();
            PWFMainPanel.instance.ShowPannel();
        }

        /// <summary>
        /// Ends the challenge flow: drops the panel element reference, clears the flag and the
        /// friend id, and hides the friend header.
        /// </summary>
        public void ResetSendingRequestData()
        {
            PWFOnlinePlayerPanelElementScript = null;
            sendinPlayRequestToFriend = false;
            currentSendingRequest.userId = string.Empty;
            FriendProfile.SetActive(false);
        }

        #endregion
        /// <summary>
        /// Calls ShowPlayArea on every card, then re-enables the slider object and horizontal
        /// scrolling so the cards can be browsed again.
        /// </summary>
        public void ResetAllCard()
        {
            for (int i = 0; i < arenaDataUpdateObjects.Count; i++)
            {
                arenaDataUpdateObjects[i].GetComponent<ArenaDataUpdate>().ShowPlayArea();
            }

            ClassReferencesUIModel.instance.arenaManagerScript.sliderManager.gameObject.SetActive(true);
            ClassReferencesUIModel.instance.arenaManagerScript.scrollOfArena.horizontal = true;
        }
    }
}
