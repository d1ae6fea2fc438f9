/*
 * Runs the in-match HUD. Awake registers it with the shared UI reference holder. Start sets the
 * current ball's icon, glow and charge pips, spawns the FTUE canvas when needed, places the green
 * zone markers, labels the flick zone and picks the scoreboard for the rule engine. Position,
 * angle and throw buttons pass through to the gesture script. Quitting clears the FTUE flags,
 * closes the socket in multiplayer modes, folds the win streak into the longest streak and goes
 * home.
 */
using UnityEngine;
using UnityEngine.UI;

using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Extension;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
namespace Com.Quavovel.Bowling.GameUI
{
	public class CanvasGamePlay : MonoBehaviour {
		#region
		public GameObject ftueObject { get; set; }
		public GameObject gamePlayUI;
		public GameObject practiceResultScreen;

		public Image currentSelectedBall;
		public Image ballGlow;

		public GameObject[] ballCharge;

		public GameObject ForceBar;
		public Image forceBarFill;

		public GameObject buttonSetAngle;
		public GameObject buttonSetPosition;

		public GameObject guideLineAutoMoveScroll;

		public TweenPosition forceBarTweenPosition;

		public GameObject customUI;
		public Text value_1;
		public Text value_2;
		public Text value_3;
		public Text value_4;
		public Text value_5;
		public Text value_6;
		public Text value_7;

		public Image zoneSprite;
		public Color freenZone;
		public Color greenZone;
		public RectTransform greenZoneMin;
		public RectTransform greenZoneMax;
		public RectTransform zoneIndicator;

		public Transform customThrowBallUI;

		public GameObject scoreboard_Legacy;
		public GameObject scoreboard_Modern;
		public GameObject customAIStatsModern;

		/// <summary>
		/// Lights found by DisableAllLight, kept so that EnableAllLight can turn the same ones back
		/// on.
		/// </summary>
		GameObject[] obj;
		#endregion

		void Awake()
		{
			// Registered in Awake so that scripts reading these shared references in their own
			// Start already find this canvas.
			ClassReferencesUIModel.instance.uIModelnewScript.gamePlayUI = this.gameObject;

			ClassReferencesUIModel.instance.canvasGamePlayScript = this;

			buttonSetPosition.SetActive(true);
			buttonSetAngle.SetActive(true);
			guideLineAutoMoveScroll.SetActive(false);
		}

		public void DisableUI()
		{
			ClassReferencesUIModel.instance.gamePlayUIScript.changeBall.interactable = false;
			ClassReferencesUIModel.instance.gamePlayUIScript.playerProfile.interactable = false;
			ClassReferencesUIModel.instance.gamePlayUIScript.opponentProfile.interactable = false;
			ClassReferencesUIModel.instance.gamePlayUIScript.chatingButton.interactable = false;
			ClassReferencesUIModel.instance.gamePlayUIScript.pauseButtonArea.interactable = false;
		}

		void Start()
		{
			//Change Icon of current selected ball
			ChangeCurrentSelectedIcon();

			// The FTUE canvas takes over only when FTUE mode is on and the game controller has not
			// started it yet. Throwing is blocked and the position and angle buttons are hidden
			// for the tutorial.
			if(GameManager.CreateFactory().isFTUE && !ClassReferencesGamePlayModel.instance.gameControllerScript.isFTUEStarted)
			{
				ftueObject = ObjectGenerator.GenerateObject("UI/Canvas FTUE");
				ftueObject.SetActive(true);


				buttonSetPosition.SetActive(false);
				buttonSetAngle.SetActive(false);
				ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = false;
				ClassReferencesUIModel.instance.uIModelnewScript.practiceModeScreen.SetActive(false);
			}

			customUI.SetActive(false);
			customAIStatsModern.SetActive(false);

			customThrowBallUI.SetActive(false);

			//Set Active GreenZone Min and Max To False Before Its Value Is Set. Otherwise The Zone Will Collapsed Together
			greenZoneMin.gameObject.SetActive(false);
			greenZoneMax.gameObject.SetActive(false);

			// Markers are placed from the bag's minimum and maximum green zone force for the ball
			// in use.
			SetGreenZoneForce(MyBag.instance.GetMinForceForGreenZone(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName), MyBag.instance.GetMaxForceForGreenZone(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName));

			InitializeFlickZone();

			SetScoreboard();
		}

		void SetScoreboard()
		{
			// A rule engine other than Legacy or Modern leaves both scoreboards as they are in the
			// scene.
			if(ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy)
			{
				scoreboard_Legacy.SetActive(true);
				scoreboard_Modern.SetActive(false);
			}
			else if(ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern)
			{
				scoreboard_Legacy.SetActive(false);
				scoreboard_Modern.SetActive(true);
			}
		}

		public void ThrowBall()
		{
			ClassReferencesUIModel.instance.gestureScript.PlayForTesting();		
		}

		public void DisableAllLight()
		{
			// FindGameObjectsWithTag returns only active objects, so the result is cached here;
			// once disabled, these lights could not be found again by tag.
			obj = GameObject.FindGameObjectsWithTag("Light");

			foreach(GameObject _light in obj)
			{
				_light.gameObject.SetActive(false);
			}
		}

		public void EnableAllLight()
		{
			// Null if DisableAllLight has not run, and then nothing is enabled.
			if(obj != null)
			{
				foreach(GameObject _light in obj)
				{
					_light.gameObject.SetActive(true);
				}
			}
		}

		public void DisableAllAvatar()
		{
		}

		public void EnableAllAvatar()
		{
		}

		public void ChangeCurrentSelectedIcon()
		{
			currentSelectedBall.sprite = ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.GetBallIcon(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
			ballGlow.color = ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.GetBallColor(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);

			UpdateBallChargeDisplay();
		}

		public void UpdateBallChargeDisplay()
		{
			int fullCharge = ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.GetBallFullCharge(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
			int thisRemainingCharge = MyBag.instance.GetChargeRemaining(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);

			// Counts down from the full charge to 1 and lights pip i-1 only when i is within the
			// remaining charge. With 5 full and 3 remaining, pips 0 to 2 show and pips 3 to 4
			// hide. ballCharge needs at least fullCharge entries, and pips past that count keep
			// their state.
			for(int i = fullCharge; i > 0; i--)
			{
				if(i <= thisRemainingCharge)
				{
					ballCharge[i-1].SetActive(true);
				}
				else
				{
					ballCharge[i-1].SetActive(false);
				}
			}
		}

		public void ActiveGamePlay()
		{
			gamePlayUI.SetActive(true);
		}

		public void DectiveGamePlay()
		{
			gamePlayUI.SetActive(false);
		}

		public void ResetScoreBoardUI()
		{
			Debug.Log("ResetScoreBoardUI");
			// The FTUE canvas is destroyed along with this one only if the FTUE has not started.
			if(ftueObject)
			{
				if(!ClassReferencesGamePlayModel.instance.gameControllerScript.isFTUEStarted)Destroy(ftueObject);
			}

			Destroy(this.gameObject);
		}

		public void QuitPlaying()
		{
			GameController.isGameLoaded = false;

			GameManager.CreateFactory().isFTUE = false;
			GameManager.CreateFactory().isFTUE_First_Match = false;

			if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
			{
				//Do Nothing
			}
			else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
			{
				SocketManager.isRematch = false;
				// Any exception from closing the socket is logged and swallowed, so quitting still
				// reaches the streak reset and the trip home.
				try
				{
					SocketManager.Instance.Socket.CloseConnection();
				}
				catch
				{
					Debug.Log("No Socket Manager Here");
				}
			}

			ResetWinningCounter();

			ClassReferencesUIModel.instance.uIcontrollerScript.ButtonGoHome();

			Debug.Log("PLAYER QUIT THE GAME");
		}

		public void ResetWinningCounter()
		{
			// The current streak is folded into the longest streak before it is reset. With
			// WinsInARow 4 and LongestStreak 3, LongestStreak becomes 4 and WinsInARow becomes 0.
			if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.WinsInARow > DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.LongestStreak)
			{
				DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.LongestStreak = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.WinsInARow;
			}
			DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.WinsInARow = 0;
			Debug.Log("Come here");
		}

		public void SetPosition()
		{
			// Settings and chat are closed first so they are not left open while the gesture
			// script waits for a position tap.
			CloseOpenMenu();
			ClassReferencesUIModel.instance.gestureScript.TapToSetPosition();
		}

		public void CloseOpenMenu()
		{
			ClassReferencesUIModel.instance.gamePlayUIScript.CloseSettings();
			// The chat manager instance can be null, and then only settings are closed.
			if(ChatManager.instance != null){
				ChatManager.instance.CloseChat();	
			}
		}

		public void SetAngle()
		{
			CloseOpenMenu();
			ClassReferencesUIModel.instance.gestureScript.TapToSetAngle();
		}

		public void RemoveTapPosition()
		{
			// Both RemoveTap wrappers call the same gesture method, so position and angle taps are
			// cleared the same way.
			ClassReferencesUIModel.instance.gestureScript.RemoveTap();
		}
		public void RemoveTapAngle()
		{
			ClassReferencesUIModel.instance.gestureScript.RemoveTap();
		}

		public void SetGreenZoneForce(float minGreen, float maxGreen)
		{
			// Force is halved and scaled to a percent, and each percent moves a marker 4 units up
			// from -200, so forces 0 to 2 map to heights -200 to 200. For minGreen 0.5 and
			// maxGreen 1.5 the values are 25 and 75, the markers sit at -100 and 100, and the
			// indicator lands midway at 0.
			float greenZoneMinValue = minGreen/2 * 100;
			float greenZoneMaxValue = maxGreen/2 * 100;

			greenZoneMin.localPosition = new Vector3(0, (-200) + (greenZoneMinValue * 4), 0);
			greenZoneMax.localPosition = new Vector3(0, (-200) + (greenZoneMaxValue * 4), 0);

			zoneIndicator.localPosition = (greenZoneMin.localPosition + greenZoneMax.localPosition) / 2;

			Debug.Log("SetGreenZoneForce");

			Debug.Log(greenZoneMinValue + " " + greenZoneMin.localPosition);
			Debug.Log(greenZoneMaxValue + " " + greenZoneMax.localPosition);
		}

		public void SetFlickZone()
		{
			// Flips the shared GameOption flag and updates the label and colour to match;
			// InitializeFlickZone shows the current value without flipping it.
			if(GameOption.instance.flickGreenZone)
			{
				GameOption.instance.flickGreenZone  = false;
				value_7.text = "Free Zone";
				zoneSprite.color = freenZone;
			}
			else if(!GameOption.instance.flickGreenZone)
			{
				GameOption.instance.flickGreenZone  = true;
				value_7.text = "Green Zone";
				zoneSprite.color = greenZone;
			}
		}

		void InitializeFlickZone()
		{
			if(GameOption.instance.flickGreenZone)
			{
				value_7.text = "Green Zone";
				zoneSprite.color = greenZone;
			}
			else if(!GameOption.instance.flickGreenZone)
			{
				value_7.text = "Free Zone";
				zoneSprite.color = freenZone;
			}
		}
	}
}
