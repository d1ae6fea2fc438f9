/*
 * Builds the end-of-practice result panel. Start fills the button labels and the strike and spare
 * counts, then compares the rule engine's total score with the stored practice best for the
 * current game length (3, 5, 7 or 10 frames). A higher score goes into the profile stash, is shown
 * as a new high score and is followed by a sync. Otherwise the stored best and this game's score
 * are shown together. The board script's strike and spare counters are zeroed after they have been
 * read for display.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;

namespace Com.Quavovel.Bowling.GameUI
{
	public class PracticeResultScreen : MonoBehaviour {
		//alert screen label
		public Text playerScoreText;
		public Text highScore;
		public Text highScoreText;
		public Text myScoreText;
		public Text playAgainText;
		public Text quitText;
		public Text newHighScoreText;
		public Text newHighScore;
		
		public Text numberOfStrikes;
		public Text numberOfSpares;
		
		public GameObject highScoreEffect;
		public GameObject divider;
		
		/// <summary>
		/// Stores this instance in the shared UI reference holder's practiceResultScreenScript
		/// field before any Start runs.
		/// </summary>
		void Awake()
		{
			ClassReferencesUIModel.instance.practiceResultScreenScript=this;
		}
		
		void Start () 
		{
			// Only the sixth of the eight dashboard flags is true.
			DashboardProfile.Instance.ShowDashboardElements(false,false, false, false,false, true, false, false);

			Debug.Log ("From here : HideDashBoard"); 


			playAgainText.text = ClassReferencesData.instance.practiceData.playAgain; 
			quitText.text = ClassReferencesData.instance.practiceData.quitPlayingPracticeResult;
			
			// The counts are read here, before SetHighScore zeroes them, so this step must come
			// first. If no board script is registered, the two labels keep their scene text.
			if(ClassReferencesUIModel.instance.uIBoardScript != null)
			{
				numberOfStrikes.text = ClassReferencesUIModel.instance.uIBoardScript.strikeCountPracticeMode.ToString();
				numberOfSpares.text = ClassReferencesUIModel.instance.uIBoardScript.spareCountPracticeMode.ToString();
			}
			
			SetHighScore ();
		}

		/// <summary>
		/// Picks the stash field that matches gameLength and branches on a strict greater-than. For
		/// example, a total of 120 against a stored 120 goes to HighScoreNotSet, and 121 goes to
		/// HighScoreSet. A length that matches none of the four leaves all score labels untouched.
		/// </summary>
		void SetHighScore ()
		{
			if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_3) 
			{
				if (ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetTotalScore () > DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameThreeHighScores) 
				{
					HighScoreSet ();
				} else 
				{
					HighScoreNotSet ();
				}
			} else if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_5) 
			{
				if (ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetTotalScore () > DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameFiveHighScores) 
				{
					HighScoreSet ();
				} else 
				{
					HighScoreNotSet ();
				}
			} else if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_7)
			{
				if (ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetTotalScore () > DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameSevenHighScores) 
				{
					HighScoreSet ();
				} else 
				{
					HighScoreNotSet ();
				}
			} else if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_10)
			{
				if (ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetTotalScore () > DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameTenHighScores) 
				{
					HighScoreSet ();
				} else 
				{
					HighScoreNotSet ();
				}
			}
			// Runs after the comparison for every game length, so the next practice game starts
			// counting strikes and spares from zero.
			if(ClassReferencesUIModel.instance.uIBoardScript != null)
			{
				ClassReferencesUIModel.instance.uIBoardScript.strikeCountPracticeMode=0;
				ClassReferencesUIModel.instance.uIBoardScript.spareCountPracticeMode=0;
			}
		}
		/// <summary>
		/// Writes the current total into the stash field for this game length, clears the four
		/// regular score labels and fills the new-high-score pair instead.
		/// </summary>
		void HighScoreSet()
		{
			highScore.text = ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetTotalScore ().ToString ();
			
			if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_3) 
			{
				DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameThreeHighScores = ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetTotalScore ();
			} else if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_5) 
			{
				DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameFiveHighScores = ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetTotalScore ();
			} else if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_7)
			{
				DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameSevenHighScores = ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetTotalScore ();
			} else if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_10)
			{
				DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameTenHighScores = ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetTotalScore ();
			}
			
			
			highScore.text = null;
			highScoreText.text = null;
			myScoreText.text = null;
			playerScoreText.text = null;
			
			newHighScoreText.text = ClassReferencesData.instance.practiceData.newHighScore;
			newHighScore.text = ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetTotalScore ().ToString();
			// Moves the divider to a fixed anchored position for the new-high-score layout.
			divider.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (2.099756f, -21.5f);
			// Called only after the stash field has been updated.
			ApplicationManager.instance.SyncAll();
		}
		
		/// <summary>
		/// Clears the new-high-score pair and shows the stored best for this length, the two
		/// localized captions and this game's total.
		/// </summary>
		void HighScoreNotSet()
		{
			newHighScoreText.text = null;
			newHighScore.text = null;
			
			if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_3) 
			{
				highScore.text = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameThreeHighScores.ToString();
			} else if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_5) 
			{
				highScore.text = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameFiveHighScores.ToString();
			} else if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_7)
			{
				highScore.text = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameSevenHighScores.ToString();
			} else if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_10)
			{
				highScore.text = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.PracticeFrameTenHighScores.ToString();
			}
			
			highScoreText.text = ClassReferencesData.instance.practiceData.highScores;
			myScoreText.text = ClassReferencesData.instance.practiceData.myScore;
			playerScoreText.text = ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetTotalScore ().ToString();
		}
		
		/// <summary>
		/// Resets both static flags before ButtonGoHome is called.
		/// </summary>
		public void OnQuit ()
		{
			SocketManager.isRematch = false;
			GameController.isGameLoaded = false;
			ClassReferencesUIModel.instance.uIcontrollerScript.ButtonGoHome();
			Debug.Log("ON QUIT BUTTON");
		}


	}
}
