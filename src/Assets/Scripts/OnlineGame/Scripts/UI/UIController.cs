/*
 * Routes UI button presses and gameplay callbacks to shared singletons that hold the game, board,
 * input, shop and audio scripts. Awake registers this instance in ClassReferencesUIModel, and
 * other scripts reach it through that holder. ShowGameMessage maps a shot result string to a board
 * display and adds to per-user counters in CurrentMatchStatus. PlayGame and PlayWithBot run the
 * same match setup, and only the opponent differs. The shop methods need GenerateShopScreen to run
 * first. They then cache each panel on ObjectReferencesControllerScirpt, find it again by its
 * clone name, or generate it from a resource path.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI {
	public class UIController : MonoBehaviour {
		/// <summary>
		/// Guards ButtonGameCustom and ButtonGameCustom_2 against building a second panel. Because
		/// Unity compares a destroyed object equal to null, a destroyed panel is built again on the
		/// next press.
		/// </summary>
		private GameObject gameCustom;
		/// <summary>
		/// Last ball panel found by name in the shop. The else branch of the two ball methods
		/// declares a local with the same name, so a newly generated panel is not stored here, only
		/// on ObjectReferencesControllerScirpt.
		/// </summary>
		private GameObject ballPanel;
		private GameObject currencyPanel;
		private GameObject packsPanel;

		void Awake () {
			// Registering in Awake makes ClassReferencesUIModel.instance.uIcontrollerScript usable
			// from other scripts' Start. fullShopScreen and ButtonGoHome call back through that
			// reference.
			ClassReferencesUIModel.instance.uIcontrollerScript = this;
		}

		public void ShowGameMessage (string message) {
			// Cases match exact strings, and "Gutter\nBall" includes a newline. Any other string
			// is shown as plain text followed by ShowShot. "Time Out" updates no counter.
			switch (message) {
				case "Strike":
					ClassReferencesUIModel.instance.uIBoardScript.ShowStrike ();

					// The current user is read again in the else-if. A user that is neither User_1
					// nor User_2 gets the board display but no counter.
					if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
						CurrentMatchStatus.instance.totalStrike_User_1 += 1;

						// Only User_1 strikes outside SinglePlayer games count toward
						// achievements. User_2 strikes only add to the match counter.
						if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () != GameModel.GameType.SinglePlayer) {
							AchievementController.Instance.ScoreStrikes();
						}
					} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_2) {
						CurrentMatchStatus.instance.totalStrike_User_2 += 1;
					}
				break;

				case "Spare":
					ClassReferencesUIModel.instance.uIBoardScript.ShowSpare ();

					if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
						CurrentMatchStatus.instance.totalSpare_User_1 += 1;
					} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_2) {
						CurrentMatchStatus.instance.totalSpare_User_2 += 1;
					}
				break;

				case "Miss":
					ClassReferencesUIModel.instance.uIBoardScript.ShowMiss ();

					if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
						CurrentMatchStatus.instance.totalMiss_User_1 += 1;
					} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_2) {
						CurrentMatchStatus.instance.totalMiss_User_2 += 1;
					}
				break;

				case "Time Out":
					ClassReferencesUIModel.instance.uIBoardScript.ShowTimeOut ();
				break;

				case "Gutter\nBall":
					ClassReferencesUIModel.instance.uIBoardScript.ShowGutterBall ();

					if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
						CurrentMatchStatus.instance.totalGutter_User_1 += 1;
					} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_2) {
						CurrentMatchStatus.instance.totalGutter_User_2 += 1;
					}
				break;

				default:
					ClassReferencesUIModel.instance.uIBoardScript.ShowMessage (message);
					ClassReferencesUIModel.instance.uIBoardScript.ShowShot ();
				break;
			}
		}

		public void HideGameMessage () {
			ClassReferencesUIModel.instance.uIBoardScript.HideMessage ();
		}

		public void ButtonReadyToPlay () {
			ClassReferencesUIModel.instance.inputManagerScript.OnReadyToPlay ();
		}

		public void SwipeControl () {
			//	Control Panel - Swipe
		}

		public void GestureControl () {
			//	Control Panel - Gesture
		}

		public void ButtonGameCustom () {
			if (gameCustom == null)
				gameCustom = ObjectGenerator.GenerateUI("UI/Panel - Custom UI");
		}

		/// <summary>
		/// Shares gameCustom with ButtonGameCustom, so once either panel exists, neither method
		/// does anything.
		/// </summary>
		public void ButtonGameCustom_2 () {
			if (gameCustom == null) {
				gameCustom = ObjectGenerator.GenerateUI("UI/Panel - Custom Balls");

				//	Custom Balls Controller
				ClassReferencesUIModel.instance.uIModelnewScript.gamePlayUI.SetActive (false);
				// The gameplay UI is hidden and the gameplay canvas turned off only when the panel
				// is newly generated. PlayWithBot turns gamePlayUI back on.
				ClassReferencesUIModel.instance.canvasGamePlayScript.DectiveGamePlay ();
			}
		}

		public void ButtonGuest () {
		}

		public void OnFacebookShare () {
			FBShare.FbShareCall();
		}

		public void ButtonPlayMultiplayer () {
			Debug.Log ("Button Play Multiplayer");
			ClassReferencesUIModel.instance.uIViewScript.RefreshOpponentProfileData ();

			// Opens the multiplayer socket only when the friend hub server is not in use. The
			// arena id is copied in both cases.
			if (!FBManager.instance.playWithFriendHubServer) {
				SocketManager.Instance.createSocketConnection ("MultiplayerHubDns");
			}
			ServerDataController.instance.arenaId = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaId;
		}

		/// <summary>
		/// Order matters: the environment and frames come first, then the canvas. Next comes
		/// MakeGameReady, which rematches skip, then the running view and StartGame. Recorders for
		/// both players are created after the game has started.
		/// </summary>
		public void PlayGame () {
			//	Change Environment
			PlatformEnvironment.instance.ActivateEnvironment ();

			//	Start Game
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GenerateFrames ();
			ClassReferencesUIModel.instance.canvasGamePlayScript.ActiveGamePlay ();


			if (!SocketManager.isRematch)
				ClassReferencesGamePlayModel.instance.gameViewScript.MakeGameReady ();
			ClassReferencesUIModel.instance.uIViewScript.GameRunningView ();
			ClassReferencesGamePlayModel.instance.gameControllerScript.StartGame ();

			//	Generate Avatar
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GenerateRecorderForUser ();
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GenerateRecorderForOpponent ();

			Debug.Log ("Play with Player");
			// CameraAnimation may not exist in the scene, and Unity's object-to-bool test skips
			// the animation in that case.
			if (CameraAnimation.instance)
				CameraAnimation.instance.PlayFirstCameraAnimation ();

			ClassReferencesUIModel.instance.uIModelnewScript.findRivalScreen.SetActive (false);
		}

		/// <summary>
		/// Follows PlayGame's steps, but also turns gamePlayUI on, and it creates an AI bot in
		/// place of the opponent's recorder.
		/// </summary>
		public void PlayWithBot () {
			//	Change Environment
			PlatformEnvironment.instance.ActivateEnvironment ();

			//	Start Game
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GenerateFrames ();

			ClassReferencesUIModel.instance.uIModelnewScript.gamePlayUI.SetActive(true);
			ClassReferencesUIModel.instance.canvasGamePlayScript.ActiveGamePlay ();

			//	Set Normal Game
			if (!SocketManager.isRematch)
				ClassReferencesGamePlayModel.instance.gameViewScript.MakeGameReady ();
			ClassReferencesUIModel.instance.uIViewScript.GameRunningView ();
			ClassReferencesGamePlayModel.instance.gameControllerScript.StartGame ();

			//	Generate Avatar
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GenerateRecorderForUser ();
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.CreateAIAndGenerateBot ();

			if (CameraAnimation.instance)
				CameraAnimation.instance.PlayFirstCameraAnimation ();

			ClassReferencesUIModel.instance.uIModelnewScript.findRivalScreen.SetActive (false);
		}

		/// <summary>
		/// Hides the toast through the registered reference and plays the close sound. Arena cards
		/// are refreshed and the game is reset to ready with User_1 current. The dashboard info is
		/// saved with false before ReloadGame runs last.
		/// </summary>
		public void ButtonGoHome () {
			ClassReferencesUIModel.instance.uIcontrollerScript.HideGamePlayToast ();
			AudioManager.instance.PlayOneShotSound ("CloseClip");
			EventManager.UpdateAllArenaCard ();

			ClassReferencesGamePlayModel.instance.gameControllerScript.GameReady ();
			ClassReferencesGamePlayModel.instance.gameControllerScript.SetCurrentUser_1 ();

			DashboardManager.Instance.dashboardInfo.save (false);

			ClassReferencesGamePlayModel.instance.gameControllerScript.ReloadGame ();
		}

		public void ButtonTransmission () {
			// Ignored unless it is User_1's turn and the input manager allows placing the ball.
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1 && ClassReferencesUIModel.instance.inputManagerScript.userCanSetBall) {
				if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetTransmissionType () == GameModel.TransmissionType.Automatic) {
					ClassReferencesGamePlayModel.instance.gameControllerScript.SetMannualTransmission ();
					// Switching from automatic to manual also stops the avatar moving through
					// Bots. Switching back to automatic does not restart it.
					Bots.instance.StopAvatarMovement ();
				} else {
					ClassReferencesGamePlayModel.instance.gameControllerScript.SetAutomaticTransmission ();
				}
			}
		}

		public void ResetThrowPositionAndDirection () {
			ClassReferencesGamePlayModel.instance.bowlingAvatarScript.ResetAvatarAndShotDirection ();
		}

		public void ShowStats () {
		}

		public void CloseStats () {
		}

		public void ButtonSlowMotion () {
			// Keeps the spin area's active state in step with the slow motion flag, so each press
			// flips both.
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionEffect) {
				ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionEffect = false;
				Platform.instance.spinArea.SetActive (false);
			} else {
				ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionEffect = true;
				Platform.instance.spinArea.SetActive (true);
			}
		}

		public void ShowForceBarFeedback (float thisValue) {
			// Input is on a 0–100 scale: 75 becomes a fill of 0.75. Image.fillAmount clamps to
			// 0–1, so 130 shows a full bar.
			thisValue /= 100f;
			ClassReferencesUIModel.instance.canvasGamePlayScript.forceBarFill.fillAmount = thisValue;
		}

		public void ShowGreenAndYellowZoneOnForceBar (float minValue, float maxValue) {
		}

		public void OnMenuBtnforSinglePlayer () {
			AudioManager.instance.backgroundMusic.Pause ();
			// Pauses the music and the game together. OnResumeSinglePlayer undoes both.
			ClassReferencesGamePlayModel.instance.gameControllerScript.GamePause ();
		}

		public void OnResumeSinglePlayer () {
			AudioManager.instance.backgroundMusic.Play ();
			ClassReferencesGamePlayModel.instance.gameControllerScript.GameRunning ();
		}

		public void ButtonGameCustomProgression () {
		}

		/// <summary>
		/// The three flags are passed unchanged to BuyBalls, which picks the sub-screen. The panel
		/// lookup runs only when no panel is cached and ClassReferencesData.panelsActive is set.
		/// </summary>
		public void ShowBallUpgradeScreen (bool showBasicBallScreen, bool showProBallScreen, bool showMyBagScreen) {
			GenerateShopScreen ();

			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.buyBallPanel == null && ClassReferencesData.panelsActive) {
				if (ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen> ().ballBtnPanel.transform.childCount > 0) {
					// Transform.FindChild looks by name among the shop's ball button panel
					// children, so only a child named exactly "BuyBallPanel(Clone)" is reused.
					Transform foundBallPanel = ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen> ().ballBtnPanel.transform.FindChild ("BuyBallPanel(Clone)");
					ballPanel = foundBallPanel != null ? foundBallPanel.gameObject : null;

					if (ballPanel != null) {
						ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.buyBallPanel = ballPanel;
					}
				}
			}

			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.buyBallPanel != null) {
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.buyBallPanel.SetActive(true);
			} else {
				GameObject ballPanel = ObjectGenerator.GenerateUI("UI/BuyBallPanel");
				// The search goes through ClassReferencesData's shop screen, but parenting uses
				// ShopScreen.instance. SetAsFirstSibling puts the panel first in its container.
				ballPanel.transform.SetParent (ShopScreen.instance.ballBtnPanel.transform, false);
				ballPanel.transform.SetAsFirstSibling ();
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.buyBallPanel = ballPanel;
			}

			BuyBalls.instance.ShowBallUpgradeScreen (showBasicBallScreen, showProBallScreen, showMyBagScreen);
		}

		/// <summary>
		/// Runs the same panel lookup and creation as ShowBallUpgradeScreen. Only the BuyBalls
		/// entry point called at the end differs.
		/// </summary>
		public void OnIntializeShowBallUpgradeScreen (bool showBasicBallScreen, bool showProBallScreen, bool showMyBagScreen) {
			GenerateShopScreen ();

			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.buyBallPanel == null && ClassReferencesData.panelsActive) {
				if (ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen> ().ballBtnPanel.transform.childCount > 0) {
					Transform foundBallPanel = ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen> ().ballBtnPanel.transform.FindChild ("BuyBallPanel(Clone)");
					ballPanel = foundBallPanel != null ? foundBallPanel.gameObject : null;

					if (ballPanel != null) {
						ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.buyBallPanel = ballPanel;
					}
				}
			}

			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.buyBallPanel != null) {
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.buyBallPanel.SetActive(true);
			} else {
				GameObject ballPanel = ObjectGenerator.GenerateUI("UI/BuyBallPanel");
				ballPanel.transform.SetParent (ShopScreen.instance.ballBtnPanel.transform, false);
				ballPanel.transform.SetAsFirstSibling ();
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.buyBallPanel = ballPanel;
			}

			BuyBalls.instance.OnIntializeShowBallUpgradeScreen (showBasicBallScreen, showProBallScreen, showMyBagScreen);
		}

		/// <summary>
		/// Reactivates the stored shop screen or generates one. With false, SetParent keeps the
		/// prefab's local layout under the canvas instead of its world position.
		/// </summary>
		public void GenerateShopScreen () {
			if (ClassReferencesData.instance.shopScreen != null)
				ClassReferencesData.instance.shopScreen.SetActive (true);
			else {
				GameObject shopScreen = ObjectGenerator.GenerateObject ("UI/ShopScreen");
				shopScreen.transform.SetParent (CanvasScreen.instance.gameObject.transform, false);
				ClassReferencesData.instance.shopScreen = shopScreen;
			}
		}

		/// <summary>
		/// Unlike the ball methods, this does not call GenerateShopScreen. When no shop screen is
		/// stored, a newly generated panel is left unparented.
		/// </summary>
		public void ShowCurrencyScreen () {
			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.currencyPanel == null && ClassReferencesData.panelsActive) {
				if (ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen> ().currencyBtnPanel.transform.childCount > 0) {
					Transform foundCurrencyPanel = ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen> ().currencyBtnPanel.transform.FindChild ("CurrencyPanel(Clone)");
					currencyPanel = foundCurrencyPanel != null ? foundCurrencyPanel.gameObject : null;

					if (currencyPanel != null) {
						ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.currencyPanel = currencyPanel;
					}
				}
			}

			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.currencyPanel != null) {
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.currencyPanel.SetActive(true);

				if (ClassReferencesData.instance.shopScreen != null) {
					// A reused panel is reparented and moved to first sibling on every call, not
					// only when it is created.
					ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.currencyPanel.transform.SetParent (ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen> ().currencyBtnPanel.transform, false);
					ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.currencyPanel.transform.SetAsFirstSibling ();
				}

				// Purchasing is initialized in both branches, so every call reaches IAPManager.
				IAPManager.instance.InitializePurchasing ();
			} else {
				GameObject currencyPanel = ObjectGenerator.GenerateUI("UI/CurrencyPanel");
				// A new panel also triggers the shop click for CREDS before it is parented.
				ShopManager._instance.shopClick(ShopItemType.CREDS);

				if (ClassReferencesData.instance.shopScreen != null) {
					currencyPanel.transform.SetParent (ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen> ().currencyBtnPanel.transform, false);
					currencyPanel.transform.SetAsFirstSibling ();
				}

				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.currencyPanel = currencyPanel;

				IAPManager.instance.InitializePurchasing ();
			}
		}

		/// <summary>
		/// Needs ClassReferencesData.instance.shopScreen set for both the lookup and the else
		/// branch. Unlike the other panels, it is not moved to first sibling.
		/// </summary>
		public void ShowPacksScreen () {
			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.packsPanel == null && ClassReferencesData.panelsActive) {
				if (ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen> ().packsbtnPanel.transform.childCount > 0) {
					Transform foundPacksPanel = ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen> ().packsbtnPanel.transform.FindChild ("PacksPanel(Clone)");
					packsPanel = foundPacksPanel != null ? foundPacksPanel.gameObject : null;

					if (packsPanel != null) {
						ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.packsPanel = packsPanel;
					}
				}
			}
			
			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.packsPanel != null) {
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.packsPanel.SetActive(true);
			} else {
				GameObject packsPanel = ObjectGenerator.GenerateUI("UI/PacksPanel");
				packsPanel.transform.SetParent (ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen> ().packsbtnPanel.transform, false);
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.packsPanel = packsPanel;
			}
		}

		public void FullShopScreen () {
			// A coroutine started by name can be stopped by that name. Repeated calls restart the
			// sequence instead of running two copies at once.
			StopCoroutine ("fullShopScreen");
			StartCoroutine ("fullShopScreen");
		}

		/// <summary>
		/// Builds the shop one step per frame: first the screen, then the ball panel with only the
		/// basic flag set, then currency and packs. BallEnableMode fires after all of them exist.
		/// </summary>
		IEnumerator fullShopScreen ()
		{
			ClassReferencesUIModel.instance.uIcontrollerScript.GenerateShopScreen ();
			yield return new WaitForEndOfFrame ();

			ClassReferencesUIModel.instance.uIcontrollerScript.ShowBallUpgradeScreen (true, false, false);
			yield return new WaitForEndOfFrame ();

			ClassReferencesUIModel.instance.uIcontrollerScript.ShowCurrencyScreen ();
			yield return new WaitForEndOfFrame ();

			ClassReferencesUIModel.instance.uIcontrollerScript.ShowPacksScreen ();
			yield return new WaitForEndOfFrame ();

			EventManager.BallEnableMode ();
		}

		public void ShowGamePlayToast (string toastMessage) {
			if (!ClassReferencesUIModel.instance.gamePlayToastScript) {
				GameObject gamePlayToast = ObjectGenerator.GenerateUI("UI/Gameplay Toast");
				gamePlayToast.transform.SetParent (CanvasScreen.instance.gameObject.transform, false);
				// As the last sibling, the toast is drawn above the canvas's other children.
				gamePlayToast.transform.SetAsLastSibling ();

				ClassReferencesUIModel.instance.gamePlayToastScript = gamePlayToast.GetComponent<GameplayToast>();
			}
			// The toast is reactivated on each call because HideGamePlayToast only reverses the
			// tween and leaves the object active.
			ClassReferencesUIModel.instance.gamePlayToastScript.gameObject.SetActive (true);

			ClassReferencesUIModel.instance.gamePlayToastScript.toastMessage.text = toastMessage;
			ClassReferencesUIModel.instance.gamePlayToastScript.toastTween.PlayForward ();
		}

		public void HideGamePlayToast () {
			// Does nothing if no toast has been created yet.
			if (ClassReferencesUIModel.instance.gamePlayToastScript)
				ClassReferencesUIModel.instance.gamePlayToastScript.toastTween.PlayReverse ();
		}
	}
}
