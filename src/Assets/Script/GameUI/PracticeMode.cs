/*
 * Drives the practice-mode screen. Start fills its labels from the practice data, shows a high
 * score and, during the first-time-user flow, starts practice at once through the UI view. Buttons
 * pick one of three frame-count options, which swaps the visible frame marker and refreshes the
 * high score. StartPracticeMode launches a single-player game whose length comes from the selected
 * option, and OnQuit returns to the home screen. The int field counter is shared by these paths as
 * the index of the chosen option.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
	public class PracticeMode : MonoBehaviour
	{
		public Text mainHeadingText;
		public Text highScoreText;
		public Text startPracticeText;
		public Text highScore;
		public Text framesText;
		public Text frame1NotSelectedText;
		public Text frame2NotSelectedText;
		public Text frame3NotSelectedText;
		public Text frame1SelectedText;
		public Text frame2SelectedText;
		public Text frame3SelectedText;
		public RectTransform middlePanel;
		public Transform fifth_Frame;
		public Transform seventh_Frame;
		public Transform tenth_Frame;
		/// <summary>
		/// Index into practiceData.noOfFramesList for the selected option, kept within 0..2 by the
		/// methods below; StartPracticeMode reads it to set the game length, and ShowHighScore
		/// reads it to pick the score.
		/// </summary>
		public int counter;
		public static int i;

		void Awake()
		{
			// Registers this screen in the shared UI reference holder so other scripts can reach
			// it; this runs in Awake so the reference exists before any Start runs.
			ClassReferencesUIModel.instance.practiceModeScript = this;
		}
		void Start()
		{
			SetConstantValues();
			ShowHighScore();	
			i=0;

			// In the first-time-user flow the screen does not wait for a button and hands straight
			// over to the UI view's StartPracticeMode.
			if (GameManager.CreateFactory().isFTUE == true)
			{
				ClassReferencesUIModel.instance.uIViewScript.StartPracticeMode();
			}
		}
		void OnEnable()
		{
		}
		void SetConstantValues()
		{
			mainHeadingText.text = ClassReferencesData.instance.practiceData.heading;
			highScoreText.text = ClassReferencesData.instance.practiceData.highScores;
			startPracticeText.text = ClassReferencesData.instance.practiceData.startPractice;
			framesText.text = ClassReferencesData.instance.practiceData.frames;
			// Selected and unselected labels share one value, and indices 0, 1 and 2 are read, so
			// noOfFramesList must hold at least three entries.
			frame1SelectedText.text = frame1NotSelectedText.text = ClassReferencesData.instance.practiceData.noOfFramesList[0].ToString();
			frame2SelectedText.text = frame2NotSelectedText.text = ClassReferencesData.instance.practiceData.noOfFramesList[1].ToString();
			frame3SelectedText.text = frame3NotSelectedText.text = ClassReferencesData.instance.practiceData.noOfFramesList[2].ToString();
		}

		void DeActiveAll()
		{
			fifth_Frame.SetActive(false);
			seventh_Frame.SetActive(false);
			tenth_Frame.SetActive(false);
		}
		public void IncreaseFrame(int counterNum)
		{
			AudioManager.instance.PlayOneShotSound("ButtonClick");

			// Shows only the frame marker matching the chosen option (0, 1 or 2); any other number
			// hides none of them but is still stored in counter.
			if(counterNum == 0)
			{
				DeActiveAll();
				fifth_Frame.SetActive(true);
			}
			else if(counterNum == 1 )
			{
				DeActiveAll();
				seventh_Frame.SetActive(true);
			}
			else if(counterNum == 2)
			{
				DeActiveAll();
				tenth_Frame.SetActive(true);
			}
			counter = counterNum;
			print("counter "+counter);
			ShowHighScore();
		}

		public void DecreaseFrame()
		{
			// Steps back one option and wraps from the first to the last; with three entries,
			// counter 0 becomes 2.
			if( counter == 0 )
			{
				counter = ClassReferencesData.instance.practiceData.noOfFramesList.Count - 1;
			}
			else
			{
				counter--;
			}

			ShowHighScore();
		}

		void ShowHighScore()
		{
			// With no practice score stored for any length, the label is reset to the heading text
			// and the score shows "0", whatever option is selected.
			if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameThreeHighScores == 0 &&
				DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameFiveHighScores == 0 &&
				DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameSevenHighScores == 0)
			{
				highScoreText.text = ClassReferencesData.instance.practiceData.highScores;
				highScore.text = "0";
			}
			else
			{
				// Option 0 shows the Three score, 1 the Five score and 2 the Seven score; any
				// other counter leaves the text unchanged.
				if (counter == 0)
				{
					highScore.text = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameThreeHighScores.ToString();
				}
				else if (counter == 1)
				{
					highScore.text = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameFiveHighScores.ToString();
				}
				else if (counter == 2)
				{
					highScore.text = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameSevenHighScores.ToString();
				}

			}

		}

		public void StartPracticeMode ()
		{
			// Does nothing unless the game type is already single player.
			if( ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer )
			{
				ClassReferencesGamePlayModel.instance.gameControllerScript.SetCurrentUser();
				// The game length is set before StartGame, and the recorder and frames are
				// generated afterwards, then the gameplay canvas is shown.
				ClassReferencesGamePlayModel.instance.gameViewScript.SetGameLength( ClassReferencesData.instance.practiceData.noOfFramesList[ counter ] );
				ClassReferencesGamePlayModel.instance.gameControllerScript.StartGame();

				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GenerateRecorderForUser ();

				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GenerateFrames();
				ClassReferencesUIModel.instance.canvasGamePlayScript.ActiveGamePlay();

				if (CameraAnimation.instance)
				{
					CameraAnimation.instance.PlayFirstCameraAnimation();
				}
			}
		}

		public void OnQuit()
		{
			Debug.Log("OnQuit");

			ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);
			AudioManager.instance.PlayOneShotSound("CloseClip");

			ClassReferencesUIModel.instance.uIModelnewScript.practiceModeScreen.SetActive(false);
			ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.SetActive(true);

			// The screen view is sent to analytics only when the profile's FTUE flag is not 1.
			if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
			{
				GoogleAnalyticsV4.instance.LogScreen("Home Screen");
			}

		}
	}
}
