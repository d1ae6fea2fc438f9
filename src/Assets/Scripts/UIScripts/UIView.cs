/*
 * Switches the UI between gameplay, game-over and practice states by calling the gameplay
 * controller, the gameplay canvas, the dashboard and screen objects reached through
 * ClassReferencesUIModel and ClassReferencesGamePlayModel. A practice game starts through
 * PlayPracticeModeButton. It sets single-player mode, readies the game, then calls
 * StartPracticeMode and GameRunningView in that order. PracticeFTUE first picks the first arena
 * entry and the pin set, then follows the same path. GameOverView shows the result screen that
 * fits the game type and closes or destroys the pop-ups left from play.
 */
using UnityEngine;

using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;

namespace Com.Quavovel.Bowling.GameUI
{
	public class UIView : MonoBehaviour
	{
		void Awake()
		{
			ClassReferencesUIModel.instance.uIViewScript = this;
		}

		/* Gameplay */

		public void GameRunningView()
		{
			ClassReferencesGamePlayModel.instance.gameControllerScript.GameRunning();
			ClassReferencesUIModel.instance.canvasGamePlayScript.forceBarTweenPosition.PlayForward();

			// Only the sixth dashboard flag is true here, so the dashboard keeps just that element
			// during play.
			DashboardProfile.Instance.ShowDashboardElements (false, false, false, false, false, true, false, false);

			ClassReferencesUIModel.instance.uIModelnewScript.gamePlayUI.SetActive(true);

			// ControlType_1 needs no extra step here; only ControlType_4 turns on the input
			// manager's controls.
			if (GameController.controlType == GameController.ControlType.ControlType_1)
			{
			}
			else if (GameController.controlType == GameController.ControlType.ControlType_4)
			{
				ClassReferencesUIModel.instance.inputManagerScript.EnableControls(true);
			}
		}

		public void GameOverView()
		{
			ClassReferencesUIModel.instance.canvasGamePlayScript.DectiveGamePlay ();

			DashboardProfile.Instance.ShowDashboardElements (false, false, false, false, false, false, true, false);
			DashboardProfile.Instance.ShowDashboardElements (false, false, false, false, false, false, false, false);

			// Multiplayer games replace the gameplay UI with the result screen. Single-player
			// games show the practice result screen on the gameplay canvas and leave the gameplay
			// UI active.
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
			{
				ClassReferencesUIModel.instance.uIModelnewScript.gamePlayUI.SetActive(false);
				ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.SetActive(true);
			}
			else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
			{
				ClassReferencesUIModel.instance.canvasGamePlayScript.practiceResultScreen.SetActive(true);
			}

			if (MyBagGamePlay.instance)
				MyBagGamePlay.instance.Close();

			// Pop-ups are either destroyed or hidden: the popups kept on the object references
			// controller are only deactivated so they can be reused, while the other instances are
			// destroyed.
			if (QuitPopUp.instance)
				Destroy (QuitPopUp.instance.gameObject);
			if (JackpotInfoPopup.instance)
				Destroy (JackpotInfoPopup.instance.gameObject);
			if (GamePlayInfoToast.instance)
				GamePlayInfoToast.instance.DestroyToast();
			
			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp)
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp.SetActive(false);
			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.opponentDetailsPopUp)
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.opponentDetailsPopUp.SetActive(false);
			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen)
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.SetActive(false);
			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp)
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(false);

			ClassReferencesUIModel.instance.uIcontrollerScript.HideGamePlayToast();
		}
		
		public void ResetUIViewForGameRunning()
		{
			Debug.Log("ResetUIViewForGameRunning 1 " + ClassReferencesUIModel.instance.canvasGamePlayScript);
			
			// User_1 gets the pin status and a visible force bar, and User_2 gets the force bar
			// hidden. Both reset the stats messages. Any other user value skips both branches.
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
			{
				ClassReferencesUIModel.instance.uIBoardScript.ShowPinStatus();
				ClassReferencesGamePlayModel.instance.gameControllerScript.ResetStatsMessages();
				
				if (ClassReferencesUIModel.instance.canvasGamePlayScript)
					ClassReferencesUIModel.instance.canvasGamePlayScript.ForceBar.SetActive(true);
			}
			else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
			{
				if (ClassReferencesUIModel.instance.canvasGamePlayScript)
					ClassReferencesUIModel.instance.canvasGamePlayScript.ForceBar.SetActive(false);
				ClassReferencesGamePlayModel.instance.gameControllerScript.ResetStatsMessages();
			}

			// Clears the force bar feedback to 0 before each new turn, whichever user is playing.
			ClassReferencesUIModel.instance.uIcontrollerScript.ShowForceBarFeedback(0.0f);
			
			// The change-ball button is turned on only outside the FTUE; this method never turns
			// it off.
			if (!GameManager.CreateFactory().isFTUE)
			{
				ClassReferencesUIModel.instance.gamePlayUIScript.changeBall.gameObject.SetActive(true);
			}
			
			Debug.Log("ResetUIViewForGameRunning 2 " + ClassReferencesUIModel.instance.canvasGamePlayScript);
		}

		public void RefreshUserProfileData()
		{
			// Clears the stored user id so the profile data is fetched or filled again.
			FBData.userid = string.Empty;
		}
		
		public void RefreshOpponentProfileData()
		{
			DashboardManager.Instance.opponentProfileInfo.userID = string.Empty;
		}

		public void StartPracticeMode()
		{
			// Does nothing unless the game type is already SinglePlayer, which
			// PlayPracticeModeButton sets beforehand.
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
			{
				ClassReferencesGamePlayModel.instance.gameControllerScript.SetCurrentUser();
				// The frame count comes from the practice screen's counter used as an index into
				// noOfFramesList; for example, a counter of 2 picks the third entry. With no
				// practice screen registered, the first entry is used.
				if (!ClassReferencesUIModel.instance.practiceModeScript)
					ClassReferencesGamePlayModel.instance.gameViewScript.SetGameLength(ClassReferencesData.instance.practiceData.noOfFramesList[0]);
				else
					ClassReferencesGamePlayModel.instance.gameViewScript.SetGameLength(ClassReferencesData.instance.practiceData.noOfFramesList[ClassReferencesUIModel.instance.practiceModeScript.counter]);
				
				// The game is started before the recorder and frames are generated, and the
				// gameplay canvas is activated after them.
				ClassReferencesGamePlayModel.instance.gameControllerScript.StartGame();
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GenerateRecorderForUser();
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GenerateFrames();
				
				ClassReferencesUIModel.instance.canvasGamePlayScript.ActiveGamePlay();

				if (CameraAnimation.instance)
					CameraAnimation.instance.PlayFirstCameraAnimation();

			}
		}
		
		public void PracticeFTUE()
		{
			Debug.Log("Practice FTUE Start 1");
			// The FTUE always uses the first arena entry, copying its name, category and type to
			// the arena manager before the practice game starts.
			ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaName = ClassReferencesData.instance.arenaData.arenaField[0].arenaName;
			ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory = ClassReferencesData.instance.arenaData.arenaField[0].arenaCategory;
			ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaType = ClassReferencesData.instance.arenaData.arenaField[0].arenaType;
			ClassReferencesUIModel.instance.uIModelnewScript.practiceModeScreen.SetActive(true);
			Debug.Log("Practice FTUE Start 4");
			
			Gameplay.PinSet.instance.Activate();
			PlayPracticeModeButton();
			Debug.Log("Practice FTUE End");
		}
		
		
		public void PlayPracticeModeButton()
		{
			
			Debug.Log("PlayPracticeModeButton Start");
			if (PlatformEnvironment.instance)
			{
				PlatformEnvironment.instance.ActivateEnvironment();
			}
			Debug.Log("PlayPracticeModeButton Start 3");

			// Must come before StartPracticeMode, whose single-player check would otherwise skip
			// starting the game.
			ClassReferencesGamePlayModel.instance.gameControllerScript.SetSinglePlayerGame();
			AvatarUIController.instance.Off3DGUI();
			ClassReferencesGamePlayModel.instance.gameViewScript.MakeGameReady();
			Debug.Log("PlayPracticeModeButton Start 5");
			ClassReferencesUIModel.instance.uIViewScript.StartPracticeMode();
			ClassReferencesUIModel.instance.uIViewScript.GameRunningView();
			// The practice screen is hidden only after the game view is running, and the
			// no-internet toaster is cleared because practice play goes on without it.
			ClassReferencesUIModel.instance.uIModelnewScript.practiceModeScreen.SetActive(false);

			Network.NetworkManager.instance.HideNoInternetToaster();
			Debug.Log("PlayPracticeModeButton End");
		}
	}
}
