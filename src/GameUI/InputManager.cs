/*
 * Drives the player's in-throw spin from the device gyro, and runs the per-turn countdown in games
 * with more than one player. Each FixedUpdate it turns gravity X, clamped to maximumUserSpinInX,
 * into side force while the ball rolls. Once the ball reaches the end of the oil part it locks
 * that spin and tilts the camera and ball mesh toward the final side force. The countdown counts
 * FixedUpdate calls, because StartTimer stores durations as seconds times 60. When the count
 * reaches zero, User_1's turn is scored as timed out, while User_2's turn rolls into a waiting
 * count that ends in a network bot timeout. Other methods switch between gesture and swipe input,
 * hand turns to bots and convert force and spin to percentages.
 */
using UnityEngine;

using System.Collections;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Audio;
using Com.Quavovel.Bowling.AIEngine;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.Bowling.GameUI

{
	public class InputManager : MonoBehaviour
	{
		/// <summary>
		/// Start resets this to 2, overriding any Inspector value.
		/// </summary>
		public float rateOfChangeInTilt=2f;


		public bool userCanThrowBall;
		/// <summary>
		/// Set true by StartControls and cleared by OnReadyToPlay and DisableAllInput; bots move
		/// the throw position only while it is true.
		/// </summary>
		public bool userCanSetBall;

		[Range(0, 2)]
		public float minimumUserSpinInX;
		/// <summary>
		/// Clamp limit for gyro tilt in GetSpinValueByAccelerometer and the divisor in
		/// GetUserSpinRatioInPercentage; InputController overwrites it through its tilt sensitivity
		/// setter.
		/// </summary>
		[Range(0.1f, 1)]
		public float maximumUserSpinInX;
		[Range(1, 5)] 
		public float sideForceInput;
		public float userSpin, spinOffset;
		/// <summary>
		/// EnableControls keeps this flag and gestureContols opposite.
		/// </summary>
		public static bool swipeControls { get; set; }

		public static bool gestureContols { get; set; }

		/// <summary>
		/// On by default; both the gyro side force and the spin lock's direction handling require
		/// it.
		/// </summary>
		public static bool freeDirectionMode = true;

		public static bool freeSpinModeWithOneDirection { get; set; }

		public bool userPressed { get; set; }

		private bool spinDirection { get; set; }

		private bool spinDirctionToLeft { get; set; }

		public bool lockSpin { get; set; }

		private float spinValue { get; set; }

		private float accelerationInX { get; set; }

		private float maxSpin { get; set; }

		private int timeOutCounter { get; set; }

		/// <summary>
		/// Turn length in seconds: the first-match value while the profile has fewer than two
		/// matches played, and the other-matches value after that.
		/// </summary>
		public int inputTime {
			get {
				if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches < 2)
					return ClassReferencesData.instance.practiceData.timerForFirstMatchInSeconds;
				return ClassReferencesData.instance.practiceData.timerForOtherMatchesInSeconds;
			}
		}

		/// <summary>
		/// Seconds left at which the warning audio plays for User_1; the flick animation fires two
		/// seconds before that mark.
		/// </summary>
		public int timeOutSignalInRamaingSeconds;

		/// <summary>
		/// Seconds left at which User_2's countdown stops filling the bar and shows the waiting
		/// toast.
		/// </summary>
		public int waitingForOpponentSignalInRamaingSeconds;

		public int offsetTimeForOtherUser {
			get {
				return ClassReferencesData.instance.practiceData.offsetTimeForOtherUser;
			}
		}

		public bool isTimeOut { get; set; }

		public bool isSpinInputActivated { get; set; }

		private bool fillTimer = false;

		void Awake ()
		{
			// Registers itself where InputController and ResetTimer reach it.
			ClassReferencesUIModel.instance.inputManagerScript = this;
		}

		void Start ()
		{
			rateOfChangeInTilt = 2;

			// Starts with swipe input, because false clears gestureContols.
			EnableControls (false);
			ResetUserSpin ();

		}

		public float tempRotationSpeed = 0.0f;
		public float speed = 0.0f;
		private float currenUserSpin;

		public void ResetUserSpin ()
		{
		}

		void FixedUpdate ()
		{
			// Spin is read only during a running game on User_1's turn, after spin input is
			// activated; the countdown runs every tick outside single player and checks its own
			// flags.
			if (GameManager.CreateFactory ().GetGameState () == GameModel.GameState.GameRunning 
				&& ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1 
				&& isSpinInputActivated) {
				SpinCalculation ();
			}
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () != GameModel.GameType.SinglePlayer) {
				TimerCalculation ();
			}
		}

		private void SpinCalculation ()
		{
			// Also requires control type 4, the ball touching the alley and a human user.
			if (GameManager.CreateFactory ().GetGameState () == GameModel.GameState.GameRunning 
				&& GameController.controlType == GameController.ControlType.ControlType_4 
				&& ClassReferencesGamePlayModel.instance.playerControllerScript.IsCollsionWithAlley () 
				&& GameManager.CreateFactory ().GetUserType () == GameModel.UserType.Human) {
				// Once the ball passes the end of the oil part the spin is locked, except during
				// slow motion; until then each tick refreshes the side force from the tilt.
				if (!lockSpin && !ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionEffect && ClassReferencesGamePlayModel.instance.playerControllerScript.AtEndOfOilPart ()) {
					LockSpin ();
				} else if (freeDirectionMode && !lockSpin) {
					maxSpin = GetSpinValueByAccelerometer ();

					ClassReferencesGamePlayModel.instance.playerControllerScript.SetSideForceByAccelerometerForFreeDirection (maxSpin);

				} 

			}
		}

		void TimerCalculation ()
		{
			// i drops by one per FixedUpdate call, and tempTime is the fraction left. For example,
			// a 20-second turn gives totalTime 1200, so at i of 900 the bar shows 0.75.
			if (isTimerStarted && i > 0 && GameManager.CreateFactory ().GetGameState () == GameModel.GameState.GameRunning) {
				tempTime = i / totalTime;
				if (fillTimer) {
					ClassReferencesUIModel.instance.gamePlayUIScript.SetPlayerTurnTime (tempTime);
				}
				i--;
				// On expiry, User_1's turn is scored as timed out and counted, while User_2's turn
				// switches to the waiting countdown of offsetTimeForOtherUser seconds.
				if (i <= 0) 
				{ 
					if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
						isTimeOut = true;
						isTimerStarted = false;
						ActionAfterTimeOut ();
						CheckForTimeOutCounter ();
					} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_2) {
						isTimerStarted = false;
						isWaitingTimerStarted = true;
						i = (int)totalWaitTime;
					}
				} else if (i == timeOutSignalInRamaingSeconds * 60 && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
					// The warning marks compare i for equality, so each fires on a single tick,
					// and a jump past the value made by ReduceSecondsFromPlayerShotTime skips it.
					AudioManager.instance.TurnOnRemainingTimeAudio ();
				} else if (i == (timeOutSignalInRamaingSeconds + 2) * 60 && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
					if(CanvasNoInteraction.instance)
						CanvasNoInteraction.instance.ShowFlickAnimation();
				} else if (i == waitingForOpponentSignalInRamaingSeconds * 60 && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_2) {
					fillTimer = false;
					ClassReferencesUIModel.instance.uIcontrollerScript.ShowGamePlayToast ("Waiting for opponent");
				} 
			} else if (isWaitingTimerStarted && i > 0 && GameManager.CreateFactory ().GetGameState () == GameModel.GameState.GameRunning) {
				// Waiting countdown for User_2. When it reaches zero it flags a timeout, turns bar
				// filling back on and asks the network bot to show the timeout.
				tempTime = i / totalWaitTime;
				i--;
				if (i <= 0 && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_2) {
					isWaitingTimerStarted = false;
					isTimeOut = true;
					fillTimer = true;
					NetworkBot.instance.ShowTimeOutByTimer ();
				} 
			}

		}

		private float MotionInputForSpin ()
		{
			// The X part of gravity as seen by the gyro, so it follows how far the device is
			// tilted sideways.
			return Input.gyro.gravity.x;
		}

		/// <summary>
		/// Freezes the spin by turning the gyro off. In free direction mode with spin available,
		/// the sign of the current side force sets the swing direction and camera tilt; a side
		/// force of exactly 0 does neither but still rotates the mesh. Dead.CheckForTrigger runs in
		/// every case.
		/// </summary>
		private void LockSpin ()
		{
			lockSpin = true;
			Input.gyro.enabled = false;
			float localSpinValue = ClassReferencesGamePlayModel.instance.playerControllerScript.GetSideForce ();
			if (freeDirectionMode && ClassReferencesGamePlayModel.instance.playerControllerScript.isSpinAvailable ()) {



				if (localSpinValue > 0) {
					ClassReferencesGamePlayModel.instance.playerControllerScript.SetSwingDirectionToRight ();
					CameraShake.instance.TiltCameraToRight (localSpinValue);
				} else if (localSpinValue < 0) {
					ClassReferencesGamePlayModel.instance.playerControllerScript.SetSwingDirectionToLeft ();
					CameraShake.instance.TiltCameraToLeft (localSpinValue);
				}
				ClassReferencesGamePlayModel.instance.playerMeshParent.RotateObjectForFreeDirection (localSpinValue, 3);


			}
			Dead.instance.CheckForTrigger ();
			Debug.Log ("Log Spin");
		}

		/// <summary>
		/// Clamps gravity X to plus or minus maximumUserSpinInX: with a limit of 0.5, a reading of
		/// 0.8 becomes 0.5 and -0.9 becomes -0.5. Outside control type 4 or free direction mode it
		/// returns the last stored spinValue unchanged.
		/// </summary>
		private float GetSpinValueByAccelerometer ()
		{
			accelerationInX = MotionInputForSpin ();

			if (GameController.controlType == GameController.ControlType.ControlType_4 && freeDirectionMode) {
				if (accelerationInX > maximumUserSpinInX) {
					accelerationInX = maximumUserSpinInX;
				} else if (accelerationInX < -maximumUserSpinInX) {
					accelerationInX = -maximumUserSpinInX;
				} 
				spinValue = accelerationInX;
			} 


			return spinValue;
		}

		/// <summary>
		/// Clears the per-throw spin state, including lockSpin, so the next throw can read tilt
		/// again.
		/// </summary>
		public void ResetInput ()
		{
			spinDirection = false;
			spinDirctionToLeft = false;
			isSpinInputActivated = false;
			lockSpin = false;
		
			spinValue = 0;
			accelerationInX = 0;
			maxSpin = 0;
			speed = 0;
		}


		/// <summary>
		/// Acts only in bot matches where UserType_1 has the first turn and an AI engine exists: it
		/// saves the AI database, then removes the database, the rule board and the engine.
		/// </summary>
		public void UserInput ()
		{
			Debug.Log ("UserInput");
			if (GameManager.CreateFactory ().firstTurn == GameModel.FirstTurn.UserType_1 && AIEngine.AIEngine.instance != null && GameManager.CreateFactory ().GetGameType () == GameModel.GameType.MultiPlayer_Bot) {
				AIEngineDatabaseReferences.instance.SaveDatabase ();
				AIEngineDatabaseReferences.instance.DeleteDatabaseObject ();
				AIRuleBoard.instance.DeleteBoard ();
				AIEngine.AIEngine.instance.DeleteAIEngine ();
				Debug.Log ("Database Saved & Deleted");
			}
		}

		public void BotsInput ()
		{
			Debug.Log ("BotsInput");
			StartCoroutine (WaitAndPlayFirstTurn ());

		}

		public void NetWorkBotsInput ()
		{
			if (NetworkBot.instance) {
				NetworkBot.instance.PlayTurn (ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2);
			} else {
				Debug.Log ("NetworkBot.instance not found - Input manager");
			}
		}

		/// <summary>
		/// Performs the same AI teardown as UserInput and waits a second after it. The zero-second
		/// wait still moves the rest to a later frame, and then a bot moves the throw position if
		/// ball setting is allowed.
		/// </summary>
		IEnumerator WaitAndPlayFirstTurn ()
		{
			if (GameManager.CreateFactory ().firstTurn == GameModel.FirstTurn.UserType_1 && AIEngine.AIEngine.instance != null && GameManager.CreateFactory ().GetGameType () == GameModel.GameType.MultiPlayer_Bot) {
				AIEngineDatabaseReferences.instance.SaveDatabase ();
				AIEngineDatabaseReferences.instance.DeleteDatabaseObject ();
				AIRuleBoard.instance.DeleteBoard ();
				AIEngine.AIEngine.instance.DeleteAIEngine ();
				Debug.Log ("Database Saved & Deleted");
				yield return new WaitForSeconds (1);
			}
			yield return new WaitForSeconds (0);
			if (userCanSetBall && GameManager.CreateFactory ().GetUserType () == GameModel.UserType.Bot) {
				Bots.instance.MoveThrowPositionByBots ();
			}
		}

		public void OpponentInput ()
		{
			Debug.Log ("OpponentInput");
			if (userCanSetBall && GameManager.CreateFactory ().GetUserType () == GameModel.UserType.Bot) {
				Bots.instance.MoveThrowPositionByBots ();
			}
		}

		/// <summary>
		/// Used For Multiplayer,after opponent read to play.
		/// </summary>
		public void OnReadyToPlay ()
		{
			// Ends the set-ball phase once the opponent is ready, but only while a game is
			// running.
			if (GameManager.CreateFactory ().GetGameState () == GameModel.GameState.GameRunning && userCanSetBall) {

				userCanSetBall = false;
				userPressed = false;
				ClassReferencesUIModel.instance.uIcontrollerScript.HideGameMessage ();
			}
		}

		public void StartControls ()
		{

			// Starts gesture or swipe input for a human user or on User_1's turn; ball setting is
			// allowed for every user, bots included.
			if (GameManager.CreateFactory ().GetUserType () == GameModel.UserType.Human || ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
				if (gestureContols) {

					ClassReferencesUIModel.instance.gestureScript.StartGestrueInput ();	
				} else if (swipeControls) {
					ClassReferencesUIModel.instance.swipeScript.StartSwipeInput ();
				}
			}
			userPressed = false;
			userCanSetBall = true;
		}

		/// <summary>
		/// Restarts the countdown in single player and bot games for any user, and in multiplayer
		/// for User_1 or User_2; other combinations leave it alone.
		/// </summary>
		public void ResetTimer ()
		{
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () == GameModel.GameType.SinglePlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () == GameModel.GameType.MultiPlayer_Bot) {
				ClassReferencesUIModel.instance.inputManagerScript.StartTimer ();
			} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
				ClassReferencesUIModel.instance.inputManagerScript.StartTimer ();
			} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_2) {
				ClassReferencesUIModel.instance.inputManagerScript.StartTimer ();
			} 
		}

		public void DisableAllInput ()
		{
			userCanThrowBall = false;
			userCanSetBall = false;
			userPressed = false;
		}

		/// <summary>
		/// Exactly one of the two input schemes is on after this call.
		/// </summary>
		public void EnableControls (bool enableGesture)
		{
			gestureContols = enableGesture;
			swipeControls = !enableGesture;
		}

		public void BoostBall ()
		{

			ClassReferencesGamePlayModel.instance.playerBoosterScript.Boost ();
		}

		float totalTime;
		public int i;
		float tempTime;
		private bool isTimerStarted = false;
		private bool isWaitingTimerStarted = false;
		private float totalWaitTime;

		/// <summary>
		/// Converts seconds to ticks: a 20-second turn gives i of 1200, and a 5-second offset gives
		/// totalWaitTime of 300. It also clears any timeout and stops any waiting countdown.
		/// </summary>
		public void StartTimer ()
		{
			isTimeOut = false;
			totalTime = inputTime * 60;
			totalWaitTime = offsetTimeForOtherUser * 60;
			i = (int)totalTime;
			isTimerStarted = true;
			fillTimer = true;
			isWaitingTimerStarted = false;
		}

		/// <summary>
		/// Ends a timed-out turn. It empties the bar and resets the active input scheme. It records
		/// the frame and turn when a User_1 shot is being recorded, or otherwise hides User_1's
		/// toast. It stops the warning sound and flick, then has the game controller score the
		/// result.
		/// </summary>
		public void ActionAfterTimeOut ()
		{
			Debug.Log ("ActionAfterTimeOut");
			ClassReferencesUIModel.instance.gamePlayUIScript.SetPlayerTurnTime (0f);
			ClassReferencesUIModel.instance.gestureScript.ResetTap ();
			if (gestureContols) {
				ClassReferencesUIModel.instance.gestureScript.ResetBehaviours ();	
			} else {
				ClassReferencesUIModel.instance.swipeScript.ResetBehaviours ();
			}

			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.gameControllerScript.recordShot) {
				// User_1's frame and turn are passed for both pairs of arguments.
				GameStateRecorder.GameStateRecorderController.instance.UpdateFrameAndTurn (ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1);
			} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
				ClassReferencesUIModel.instance.uIcontrollerScript.HideGamePlayToast ();
			}
			AudioManager.instance.TurnOffRemainingTimeAudio ();
			if (CanvasNoInteraction.instance)
				CanvasNoInteraction.instance.HideFlickAnimation ();
			ClassReferencesGamePlayModel.instance.gameControllerScript.CalculateResult ();
		}


		/// <summary>
		/// Also clears the timeout count, so only timeouts with no stop between them add up; the
		/// opponent variants below keep the count.
		/// </summary>
		public void StopTimer ()
		{
			timeOutCounter = 0;
			isTimerStarted = false;
			isWaitingTimerStarted = false;
		}

		public void StopTimerForOpponent ()
		{
			isTimerStarted = false;
			isWaitingTimerStarted = false;
			ClassReferencesUIModel.instance.uIcontrollerScript.HideGamePlayToast ();
		}

		/// <summary>
		/// Same as StopTimerForOpponent, but also marks the turn as timed out.
		/// </summary>
		public void StopTimerForOpponentTimeOut ()
		{
			isTimeOut = true;
			isTimerStarted = false;
			isWaitingTimerStarted = false;
			ClassReferencesUIModel.instance.uIcontrollerScript.HideGamePlayToast ();
		}


		/// <summary>
		/// Outside single player, the second counted timeout makes the player leave through
		/// SocketManager and restarts the count.
		/// </summary>
		void CheckForTimeOutCounter ()
		{
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () != GameModel.GameType.SinglePlayer) {
				timeOutCounter += 1;

				if (timeOutCounter >= 2) {
					SocketManager.Instance.LeaveCircleByYouOnTimeOutAndGameOver ();
					timeOutCounter = 0;
				}
			}
			AudioManager.instance.TurnOffRemainingTimeAudio ();
		}

		/// <summary>
		/// Force as a percentage of the gesture script's maxAcceleratoin: 6 against 12 gives 50,
		/// and values above the maximum give more than 100.
		/// </summary>
		public float GetUserForceRatioInPercentage (float thisUserForce)
		{
			return ((thisUserForce / ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin) * 100f);
		}

		/// <summary>
		/// Spin as a percentage of maximumUserSpinInX; the result keeps the sign, so left spin
		/// gives a negative percentage.
		/// </summary>
		public float GetUserSpinRatioInPercentage (float thisUserSpin)
		{
			return ((thisUserSpin / maximumUserSpinInX) * 100f);
		}

		/// <summary>
		/// Takes seconds times 60 off the countdown, so 1.5 seconds removes 90 ticks. If that
		/// empties a running countdown on User_1's turn, the timeout is triggered at once.
		/// </summary>
		public void ReduceSecondsFromPlayerShotTime (double thisSeconds)
		{
			i -= (int)(thisSeconds * 60);
			tempTime = i / totalTime;

			if (isTimerStarted && 
				i <= 0 && 
				ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
				isTimeOut = true;
				isTimerStarted = false;
				ActionAfterTimeOut ();
				CheckForTimeOutCounter ();
			}
		}
	}
}
