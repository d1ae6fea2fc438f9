/*
 * Turns phone gyroscope motion into bowling shots for the human first player under ControlType_4,
 * and handles the taps that let that player reposition the bowler or aim before throwing. Each
 * frame, Update checks game state, user and control type. While a tap is held, it moves the throw
 * position or direction; otherwise it samples acceleration in GestureForControl_4 until a peak is
 * followed by a drop. On completion, the peak is clamped into a velocity, a sideways tweak is
 * computed, and the shot is sent by swipe direction to the game and player controllers.
 * ResetBehaviours then clears all shared gesture state and disables input until it is reopened.
 */
using UnityEngine;
using System.Collections;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.Bowling.GameUI
{
	/// <summary>
	/// swipeDirection, swipeVelocity, tweakDistance, startPosition and endPosition are not declared
	/// here; they come through BowlingInputModel and are shared with it.
	/// </summary>
	public class Gesture : BowlingInputModel
	{
		[Range(0f,1f)]public float readGestrueAfterGravityInY;
		[Range(0f,1f)]public float stopReadGestrueAfterGravityInY;
		/// <summary>
		/// Both bounds are overwritten by ResetAcceleration in Start, so values set in the
		/// inspector do not survive; they are compared against acceleration already scaled in
		/// GetGyroAcceleration.
		/// </summary>
		public float minimumAcceleratoin;
		public float maxAcceleratoin;
		/// <summary>
		/// GestureForControl_4 compares this against the x rotation rate, negated, as the pitch
		/// speed a sample needs before it can count as a peak.
		/// </summary>
		[Range(1f,10f)]public float minimumRotationRateInY;
		/// <summary>
		/// Used only by TweakDistance to turn the y rotation rate into a sideways offset.
		/// </summary>
		[Range(10f,50f)]public float tweakDistanceMultiplier;
		[Range(500f,1200f)]public float accelerationMultiplier;
		private int indexValue;
		[Range(0f,1f)]public float rotationRateOffSetForReadGesture;
		/// <summary>
		/// Highest qualifying acceleration in the current gesture; a new sample must beat its z to
		/// become the new peak. ResetBehaviours zeroes it after each shot.
		/// </summary>
		private Vector3 phoneAcceleration{get;set;}
		private Vector3 currentAcceleration{get;set;}
		/// <summary>
		/// Its z becomes swipeVelocity on completion, and a z above minimumAcceleratoin marks a
		/// gesture as armed in GestureForControl_4.
		/// </summary>
		private Vector3 peakAcceleration{get;set;}
		/// <summary>
		/// TweakDistance reads this. The ControlType_4 path never writes it, so there it stays zero
		/// and the resulting tweak is zero.
		/// </summary>
		private Vector3 phoneRotationRate{get;set;}
		private Vector3 currentRotationRate{get;set;}
		private bool readGesture{get;set;}

		/// <summary>
		/// Master gate checked by every tap handler and by Update; StartGestrueInput and
		/// ActivateGesture set it, while ResetBehaviours and DeactivateGesture clear it.
		/// </summary>
		public bool canTakeGestureInput{get;set;}
		/// <summary>
		/// At most one tap flag is true at a time: each tap handler requires both to be false
		/// before setting its own, and RemoveTap or ResetTap clears them.
		/// </summary>
		public bool tapOnPostion;
		public bool tapOnAngle;
		private float curreyRotationInY{get;set;}
		private float screenWidth{get;set;}
		private float screenHeight{get;set;}

		/// <summary>
		/// Clamps negative writes to 0; for example, a ball control stat of 0 gives 0 - 1 = -1,
		/// which is stored as 0.
		/// </summary>
		public int thisIndex
		{
			get{ return indexValue;}
			set
			{
				if(value < 0)
				{
					indexValue = 0;
				}
				else
				{
					indexValue = value;
				}
			}
		}
		/// <summary>
		/// These let RemoveTap log each analytics event at most once per shot; OnGestureCompleted
		/// clears both.
		/// </summary>
		public bool onetimeEventLinedUP;
		public bool ontimeEventAngle;
		/// <summary>
		/// Read only by PlayForTesting as the injected shot force before clamping.
		/// </summary>
		public float forceGestureForDemo;
		/// <summary>
		/// Set together with the matching tap flag; Update requires both before it moves position
		/// or direction.
		/// </summary>
		private bool setThrowPosition;
		private bool setThrowDirection;
		private bool readingGesture;
		/// <summary>
		/// Must be set through SetThrowDirection before Update will move the aim; RemoveTap and
		/// ResetBehaviours clear it.
		/// </summary>
		private bool canSetThrowDirection;

		private void Awake()
		{
			// Registers this instance so other scripts, and TapToSetAngle itself, reach it through
			// ClassReferencesUIModel; that singleton must already exist when Awake runs.
			ClassReferencesUIModel.instance.gestureScript = this;
		}
		private void Start()
		{
			// Loads the acceleration bounds before any gesture can be read.
			ResetAcceleration();
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			CalculatePeakAccelerationMultiplier();
		}
		public void TapToSetPosition()
		{
			// Same gate as Update, plus both tap flags must be clear; on success, Update calls
			// MoveThrowPosition each frame while userCanSetBall stays true.
			if(InputManager.gestureContols == true && tapOnAngle == false && tapOnPostion == false && GameManager.CreateFactory().GetUserType() == GameModel.UserType.Human && GameManager.CreateFactory().gameState == GameModel.GameState.GameRunning && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && GameController.controlType == GameController.ControlType.ControlType_4 && canTakeGestureInput)
			{
				tapOnPostion = true;
				setThrowPosition = true;
				setThrowDirection = false;
				ClassReferencesUIModel.instance.gamePlayUIScript.CloseSettings();
				if(ChatManager.instance != null)
				{
					ChatManager.instance.CloseChat();
				}
			}
		}
		public void TapToSetAngle()
		{
			if(InputManager.gestureContols == true 
				&& tapOnPostion == false && tapOnAngle == false 
				&& GameManager.CreateFactory().GetUserType() == GameModel.UserType.Human 
				&& GameManager.CreateFactory().gameState == GameModel.GameState.GameRunning 
				&& ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 
				&& GameController.controlType == GameController.ControlType.ControlType_4 
				&& canTakeGestureInput)
			{
				// Both branches set the same flags and zoom the camera in; the tutorial Angle step
				// also closes settings and chat.
				if(GameManager.CreateFactory().isFTUE == true
					&& FTUEController.instance.ftueState == FTUEController.FTUE_STATE.Angle)
				{
					tapOnAngle = true;
					setThrowPosition = false;
					setThrowDirection = true;
					ClassReferencesUIModel.instance.gamePlayUIScript.CloseSettings();
					if(ChatManager.instance != null)
					{
						ChatManager.instance.CloseChat();
					}
					// Without secondCameraControl, canSetThrowDirection keeps its old value, so
					// Update will not move the aim until SetThrowDirection is called elsewhere.
					if(GameController.secondCameraControl)
					{
						ClassReferencesUIModel.instance.gestureScript.SetThrowDirection();
					}
					CameraController.instance.ZoomInCameraToSetAngle();
					Debug.Log("ZoomInCameraToSetAngle");

				}
				else
				{
					tapOnAngle = true;
					setThrowPosition = false;
					setThrowDirection = true;
					if(GameController.secondCameraControl)
					{
						ClassReferencesUIModel.instance.gestureScript.SetThrowDirection();
					}
					CameraController.instance.ZoomInCameraToSetAngle();
				}
					
			}
		}
		public void RemoveTap()
		{
			// Ends whichever tap is active, checking angle first; with neither flag set, nothing
			// changes.
			if(InputManager.gestureContols == true && GameManager.CreateFactory().GetUserType() == GameModel.UserType.Human && GameManager.CreateFactory().gameState == GameModel.GameState.GameRunning && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && GameController.controlType == GameController.ControlType.ControlType_4 && canTakeGestureInput)
			{
				
				if(tapOnAngle == true)
				{
					// Zooms back out only when secondCameraControl is on and direction mode is
					// still set.
					if(GameController.secondCameraControl)
					{
						if(setThrowDirection == true)
						{
							CameraController.instance.ZoomOutCameraToSetAngle();
						}
					}
					setThrowDirection = false;
					canSetThrowDirection = false;
					tapOnAngle = false;
					if(ontimeEventAngle == false)
					{
						ontimeEventAngle = true;
						// Analytics fire only for players with at least one recorded match, under
						// a category chosen by single-player versus any other game type.
						if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches >= 1)
						{
							if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
							{
								if(GoogleAnalyticsV4.instance != null)
								{
									GoogleAnalyticsV4.instance.LogEvent("GamePlay", "BALL ANGLE ", string.Empty, 0L);
								}
							}
							else
							{
								if(GoogleAnalyticsV4.instance != null)
								{
									GoogleAnalyticsV4.instance.LogEvent("PracticeMode GamePlay Screen", "BALL ANGLE ", string.Empty, 0L);
								}
							}
						}
					}
				}
				else if(tapOnPostion == true)
				{
					setThrowPosition = false;
					tapOnPostion = false;
					if(onetimeEventLinedUP == false)
					{
						onetimeEventLinedUP = true;
						if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches >= 1)
						{
							if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
							{
								if(GoogleAnalyticsV4.instance != null)
								{
									GoogleAnalyticsV4.instance.LogEvent("GamePlay", "LINED UP AVATAR ", string.Empty, 0L);
								}
							}
							else
							{
								if(GoogleAnalyticsV4.instance != null)
								{
									GoogleAnalyticsV4.instance.LogEvent("PracticeMode GamePlay Screen", "LINED UP AVATAR ", string.Empty, 0L);
								}
							}
						}
					}
				}
			}

		}
		private void Update()
		{			
			if(InputManager.gestureContols == true && GameManager.CreateFactory().GetUserType() == GameModel.UserType.Human && GameManager.CreateFactory().gameState == GameModel.GameState.GameRunning && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && GameController.controlType == GameController.ControlType.ControlType_4 && canTakeGestureInput)
			{
				// Position mode is checked first, then angle mode, which also needs
				// canSetThrowDirection. Gesture sampling runs only when no tap is held, so a held
				// tap whose other conditions fail does nothing this frame.
				if(tapOnPostion == true && ClassReferencesUIModel.instance.inputManagerScript.userCanSetBall && setThrowPosition == true)
				{
					ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.MoveThrowPosition();
				}
				else if(tapOnAngle == true && ClassReferencesUIModel.instance.inputManagerScript.userCanSetBall && setThrowDirection == true && canSetThrowDirection == true)
				{
					ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.MoveThrowDirection();
				}
				else if(tapOnPostion == false && tapOnAngle == false)
				{
					GestureForControl_4();
				}
			}

		}
		public void PlayForTesting()
		{
			// Injects an upward shot clamped like OnGestureCompleted; for example, minimum 0.09
			// and force 0.05 give 0.10. It does not finish the shot itself: the armed peak lets a
			// later GestureForControl_4 frame, or TakeShot, complete it.
			swipeDirection = SwipeDirection.Up;
			peakAcceleration = new Vector3(0f,0f,forceGestureForDemo);
			if(peakAcceleration.z >= maxAcceleratoin)
			{
				peakAcceleration = new Vector3(0f,0f,maxAcceleratoin);
			}
			else if(peakAcceleration.z <= minimumAcceleratoin)
			{
				peakAcceleration = new Vector3(0f,0f,minimumAcceleratoin+0.01f);
			}

			ClassReferencesUIModel.instance.uIcontrollerScript.HideGameMessage();
			ClassReferencesUIModel.instance.inputManagerScript.StopTimer();
			ClassReferencesUIModel.instance.inputManagerScript.userCanSetBall = false;
		}
		/// <summary>
		/// Completes at once with whatever peak is stored; a zero peak is clamped up to
		/// minimumAcceleratoin + 0.01.
		/// </summary>
		public void TakeShot()
		{
			readGesture = false;
			ClassReferencesUIModel.instance.uIcontrollerScript.HideGameMessage();
			ClassReferencesUIModel.instance.inputManagerScript.StopTimer();
			OnGestureCompleted();
		}
		#region gesture for control type 1

		private void GestureForControl_1()
		{
			if(ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall && canTakeGestureInput)
			{
				if(!readGesture)
				{
					Vector3 phoneGravity = GetGyroGravity();
					if(phoneGravity.y > readGestrueAfterGravityInY)
					{
						Vector3 phoneRotationRate = GetGyroRotation();
						if(phoneRotationRate.y < rotationRateOffSetForReadGesture)
						{
							phoneRotationRate = GetGyroRotation();
							if(phoneRotationRate.y > -rotationRateOffSetForReadGesture)
							{
								readGesture = true;
								StartCoroutine(StartReadingGeasture());
								return;
							}
						}

					}
				}

				if(readGesture && readingGesture)
				{
					
					currentAcceleration = GetGyroAcceleration();
					currentRotationRate = GetGyroRotation();

					if(currentAcceleration.z > phoneAcceleration.z && currentAcceleration.z > minimumAcceleratoin && currentRotationRate.y > -minimumRotationRateInY && currentRotationRate.y <-0.5f)
					{
						
						if(swipeDirection == SwipeDirection.NoDirection || swipeDirection == SwipeDirection.Left)
						{
							phoneRotationRate = currentRotationRate;
							phoneAcceleration = currentAcceleration;
							swipeDirection = SwipeDirection.Left;
						}
					}
					else if(currentAcceleration.z > phoneAcceleration.z && currentAcceleration.z > minimumAcceleratoin && currentRotationRate.y < minimumRotationRateInY && currentRotationRate.y >0.5f)
					{
						if(swipeDirection == SwipeDirection.NoDirection || swipeDirection == SwipeDirection.Right)
						{
							phoneRotationRate = currentRotationRate;
							phoneAcceleration = currentAcceleration;
							swipeDirection = SwipeDirection.Right;
						}
					}
					else if(currentAcceleration.z > phoneAcceleration.z && currentAcceleration.z > minimumAcceleratoin)
					{
						if(swipeDirection == SwipeDirection.NoDirection ||swipeDirection == SwipeDirection.Up)
						{
							phoneAcceleration = currentAcceleration;
							swipeDirection = SwipeDirection.Up;
						}
					}
					else if(currentRotationRate.y > minimumRotationRateInY && currentRotationRate.y > phoneRotationRate.y && phoneRotationRate.y >= 0)
					{
						if(swipeDirection == SwipeDirection.NoDirection || swipeDirection == SwipeDirection.Up || swipeDirection == SwipeDirection.LeftToRight)
						{
							curreyRotationInY = currentRotationRate.y;
							if(curreyRotationInY > phoneAcceleration.z && (curreyRotationInY/minimumRotationRateInY) > minimumAcceleratoin)
							{

								phoneRotationRate = currentRotationRate;
								currentAcceleration = new Vector3(0f,0f,(curreyRotationInY/minimumRotationRateInY));
								phoneAcceleration = currentAcceleration;
								swipeDirection = SwipeDirection.LeftToRight;
							}
						}
					}
					else if(currentRotationRate.y < -minimumRotationRateInY && currentRotationRate.y < phoneRotationRate.y && phoneRotationRate.y <= 0)
					{
						if(swipeDirection == SwipeDirection.NoDirection || swipeDirection == SwipeDirection.Up)
						{
							curreyRotationInY = -currentRotationRate.y;
							if(curreyRotationInY > phoneAcceleration.z && (curreyRotationInY/minimumRotationRateInY) > minimumAcceleratoin)
							{
								
								phoneRotationRate = currentRotationRate;
								currentAcceleration = new Vector3(0f,0f,(curreyRotationInY/minimumRotationRateInY));
								phoneAcceleration = currentAcceleration;
								swipeDirection = SwipeDirection.RightToLeft;
							}
						}
					}

					if(GetGyroGravity().y < stopReadGestrueAfterGravityInY)
					{
						if(GetGyroGravity().z < 0f)
						{
							if(swipeDirection != SwipeDirection.NoDirection)
							{
								readGesture = false;
								ClassReferencesUIModel.instance.uIcontrollerScript.HideGameMessage();
								ClassReferencesUIModel.instance.inputManagerScript.StopTimer();
								OnGestureCompleted();
							}
						}
					}
						
					
				}
			}
		}
		#endregion

		#region gesture for control type 4
		/// <summary>
		/// Arms on a rising acceleration peak taken while pitching, and fires when acceleration
		/// falls back under the minimum.
		/// </summary>
		private void GestureForControl_4()
		{
			if(ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall && canTakeGestureInput)
			{
				currentAcceleration = GetGyroAcceleration();
				// A sample becomes the new peak only if its z beats the previous peak, exceeds the
				// minimum, and the x rotation rate is below -minimumRotationRateInY; a new peak
				// also stops further ball repositioning.
				if(currentAcceleration.z > phoneAcceleration.z  && currentAcceleration.z > minimumAcceleratoin)
				{
					if(GetGyroRotation().x < -minimumRotationRateInY)
					{
						
						peakAcceleration = currentAcceleration;
						phoneAcceleration = currentAcceleration;
						swipeDirection = SwipeDirection.Up;
						ClassReferencesUIModel.instance.inputManagerScript.userCanSetBall = false;
					}
				}
				
				// With minimum 0.09, qualifying samples of 0.3 then 0.5 followed by 0.05 give a
				// peak of 0.5, and completion happens on the 0.05 frame. Samples that do not
				// qualify still update currentAcceleration, so any frame under the minimum after
				// arming completes the shot.
				if(peakAcceleration.z > minimumAcceleratoin)
				{
					if(currentAcceleration.z < minimumAcceleratoin)
					{
						readGesture = false;
						ClassReferencesUIModel.instance.uIcontrollerScript.HideGameMessage();
						ClassReferencesUIModel.instance.inputManagerScript.StopTimer();
						OnGestureCompleted();
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Reopens input after ResetBehaviours. It sets both conditions GestureForControl_4 checks
		/// and enables the gyroscope that the Get helpers read.
		/// </summary>
		public void StartGestrueInput()
		{
			ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = true;
			
			canTakeGestureInput = true;
			Input.gyro.enabled = true;
		}
		private IEnumerator StartReadingGeasture()
		{
			yield return new WaitForSeconds(0.2f);
			readingGesture = true;
		}

		private void OnGestureCompleted()
		{
			// Clamps the peak into (minimumAcceleratoin, maxAcceleratoin]: with max 2, a peak of 3
			// becomes 2; with min 0.09, a peak of 0.09 becomes 0.10.
			if(peakAcceleration.z >= maxAcceleratoin)
			{
				peakAcceleration = new Vector3(0f,0f,maxAcceleratoin);
			}
			else if(peakAcceleration.z <= minimumAcceleratoin)
			{
				peakAcceleration = new Vector3(0f,0f,minimumAcceleratoin+0.01f);
			}
			swipeVelocity = peakAcceleration.z; 
			// TweakDistance must run before OnRelease, because OnRelease ends in ResetBehaviours,
			// which zeroes the swipeDirection and phoneRotationRate it reads.
			TweakDistance();
			OnRelease();
			onetimeEventLinedUP = false;
			ontimeEventAngle = false;
		}
		private float CalculatePeakAccelerationMultiplier()
		{
			return (6f/maxAcceleratoin);
		}
		/// <summary>
		/// Input is disabled before dispatch for every direction except Down, where it is disabled
		/// afterwards; NoDirection dispatches nothing but still resets.
		/// </summary>
		private void OnRelease()
		{
			if(swipeDirection == SwipeDirection.Left)
			{
				ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
				OnSwipeLeft();
			}
			else if(swipeDirection == SwipeDirection.Right)
			{
				ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
				OnSwipeRight();
			}
			else if(swipeDirection == SwipeDirection.Up)
			{
				ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
				OnSwipeTop();
			}
			else if(swipeDirection == SwipeDirection.Down)
			{
				OnSwipeBottom();
				ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
			}
			else if(swipeDirection == SwipeDirection.LeftToRight)
			{
				ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
				OnSwipeLeftToRight();
			}
			else if (swipeDirection == SwipeDirection.RightToLeft)
			{

				ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
				OnSwipeRightToLeft();
			}

			// Runs after dispatch, so the handlers see swipeVelocity and tweakDistance before they
			// are zeroed.
			ResetBehaviours();
		}

		/// <summary>
		/// Clears only the tap flags, without the camera zoom or analytics that RemoveTap performs.
		/// </summary>
		public void ResetTap()
		{
			tapOnAngle = false;
			tapOnPostion = false;
		}
		/// <summary>
		/// Returns every per-shot value to zero and closes input; a new gesture needs both
		/// userCanThrowBall and canTakeGestureInput set again, as StartGestrueInput does.
		/// </summary>
		public void ResetBehaviours()
		{
			swipeDirection = SwipeDirection.NoDirection;
			phoneAcceleration = Vector3.zero;
			phoneRotationRate = Vector3.zero;
			currentRotationRate = Vector3.zero;
			currentAcceleration = Vector3.zero;
			peakAcceleration = Vector3.zero;
			curreyRotationInY = 0f;
			tweakDistance = 0f;
			swipeVelocity = 0f;
			ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = false;
			canTakeGestureInput = false;
			readGesture = false;
			readingGesture = false;
			canSetThrowDirection = false;
		}
		/// <summary>
		/// Magnitude is the y rotation rate times the multiplier, doubled for Up, Left and Right.
		/// The sign then follows direction: Left and LeftToRight are forced negative, Right and
		/// RightToLeft positive, and Up keeps its sign. For example, rate 0.3 with multiplier 20
		/// under Left gives -12.
		/// </summary>
		private void TweakDistance()
		{
			if(swipeDirection == SwipeDirection.Up || swipeDirection == SwipeDirection.Left || swipeDirection == SwipeDirection.Right)
			{
				tweakDistance = phoneRotationRate.y * tweakDistanceMultiplier *2f;
			}
			else
			{
				tweakDistance = phoneRotationRate.y * tweakDistanceMultiplier;
			}
			if(swipeDirection == SwipeDirection.LeftToRight  || swipeDirection == SwipeDirection.Left)
			{
				if(tweakDistance > 0f)
				{
					tweakDistance = -tweakDistance;
				}
			}
			else if(swipeDirection == SwipeDirection.RightToLeft || swipeDirection == SwipeDirection.Right)
			{
				if(tweakDistance < 0f)
				{
					tweakDistance = -tweakDistance;
				}
			}
		}
		/// <summary>
		/// Left, Right and Up all give a Forward swing; only tweakDistance tells them apart.
		/// </summary>
		private void OnSwipeLeft()
		{
			OnGestureCompletedSuccessfully(PlayerModel.SwingDirection.Forward);
		}
		private void OnSwipeRight()
		{
			OnGestureCompletedSuccessfully(PlayerModel.SwingDirection.Forward);
		}
		private void OnSwipeTop()
		{
			OnGestureCompletedSuccessfully(PlayerModel.SwingDirection.Forward);
		}
		private void OnSwipeBottom()
		{
			OnGestureCompletedSuccessfully(PlayerModel.SwingDirection.Backward);
		}
		private void OnSwipeLeftToRight()
		{
			OnGestureCompletedSuccessfully(PlayerModel.SwingDirection.Right);
		}
		private void OnSwipeRightToLeft()
		{
			OnGestureCompletedSuccessfully(PlayerModel.SwingDirection.Left);
		}
		private void OnGestureCompletedSuccessfully(PlayerModel.SwingDirection thisDirection)
		{
			// During the tutorial flick step, the measured force is replaced by a fixed first-shot
			// force.
			if(GameManager.CreateFactory().isFTUE == true
				&& FTUEController.instance.ftueState == FTUEController.FTUE_STATE.Flick)
			{
				swipeVelocity = ClassReferencesData.instance.practiceData.forceForFirstShot_FTUE;
			}
				
			// In single player with the green-zone option on, the force is replaced again by the
			// midpoint of the green zone for the ball's control stat, so this override wins over
			// the tutorial value.
			if(GameOption.instance.flickGreenZone 
				&& ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
			{
				int ballIndex = MyBag.instance.GetBallIndexInList(MyStats.instance.currentUsingBallType,MyStats.instance.currentUsingBallName);
				int listIndex = 0;
				// Basic uses list 0 and Pro list 1; any other ball type keeps the default of 0.
				if(MyStats.instance.currentUsingBallType == BallType.Basic)
				{
					listIndex = 0;
				}
				else if(MyStats.instance.currentUsingBallType == BallType.Pro)
				{
					listIndex = 1;
				}
				// A control stat of 3 selects entry 2; with a green zone of 4 to 6, the force
				// becomes (4 + 6) / 2 = 5.
				thisIndex = ClassReferencesData.instance.ballData.ballDatabase[listIndex].ballInfoList[ballIndex].stats.control - 1;
				swipeVelocity = (ClassReferencesData.instance.ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce + ClassReferencesData.instance.ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce)/2f;
			}

			// The same final force goes to the game controller, the swing setup and the recorder,
			// keyed to user 1's current frame and turn.
			ClassReferencesGamePlayModel.instance.gameControllerScript.PlayerIsReadyToThrowBall(swipeVelocity);
			ClassReferencesGamePlayModel.instance.playerControllerScript.SetSwingBehaviour(startPosition, endPosition, tweakDistance, swipeVelocity, thisDirection);
			Com.Quavovel.GameStateRecorder.GameStateRecorderController.instance.UpdateShotForce(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1, swipeVelocity);
			Com.Quavovel.GameStateRecorder.GameStateRecorderController.instance.UpdateHandType(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1, MyStats.instance.currentUsingHand);
		}
		/// <summary>
		/// Disarms a pending GestureForControl_4 completion by zeroing only the peak.
		/// </summary>
		public void ResetGesture()
		{
			peakAcceleration = Vector3.zero;
		}
		/// <summary>
		/// Lets Update start moving the aim while an angle tap is held.
		/// </summary>
		public void SetThrowDirection()
		{
			canSetThrowDirection = true;
		}
		public void ResetAcceleration()
		{
			// The minimum is fixed here, while the maximum comes from PlayerPrefs, which returns 0
			// when the key is absent.
			minimumAcceleratoin = 0.09f;
			maxAcceleratoin = PlayerPrefs.GetFloat(LocalDatabase.instance.maxUserPower); 
		}
		public void DeactivateGesture()
		{
			canTakeGestureInput = false;
		}
		public void ActivateGesture()
		{
			canTakeGestureInput = true;
		}
		/// <summary>
		/// Scaled by a configured multiplier, so every rotation threshold in this class applies to
		/// the scaled value.
		/// </summary>
		private Vector3 GetGyroRotation()
		{
			return Input.gyro.rotationRate * ClassReferencesData.instance.ballStateZoneData.flickControl.gyroRotationMultiplier;
		}
		/// <summary>
		/// Scaled by a configured multiplier, so the acceleration bounds apply to the scaled value.
		/// </summary>
		private Vector3 GetGyroAcceleration()
		{
			return Input.gyro.userAcceleration * ClassReferencesData.instance.ballStateZoneData.flickControl.gyroAccelerationMultiplier;
		}
		/// <summary>
		/// Returned unscaled, unlike rotation and acceleration.
		/// </summary>
		private Vector3 GetGyroGravity()
		{
			return Input.gyro.gravity;
		}


	}
}
