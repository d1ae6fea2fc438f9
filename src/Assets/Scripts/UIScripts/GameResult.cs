using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Network;

namespace Com.Quavovel.Bowling.GameUI
{
	// The result screen of a match (ClassReferencesUIModel.resultScreenScript): applies the match's progression (creds, XP,
	// level, wins) to the profile, shows it, then chains the level-up, ball-unlock, starter-pack and rate-us pop-ups.
	public class GameResult : MonoBehaviour
	{
		public enum ResultType
		{
			Won,
			Lost,
			Tie
		}

		public static GameResult instance;
		public static bool isBallUnlocked;

		public Text resultText;
		public Text myScoreText;
		public Text opponentScoreText;
		public Text credsEarnedText;
		public Text xpEarnedText;
		public Text playerLevel;
		public Text ballName;
		public Text rematchText;
		public Image xpSlider;
		public Image ballImage;
		public Button newMatchButton;
		public Button cancelButton;

		public ResultType resultType;
		public bool isYouLeft;
		public bool levelUp;
		public bool showStarterPack;

		int credsEarned;
		int xpEarned;
		int oldLevel;
		int newLevel;

		void Awake()
		{
			instance = this;
			ClassReferencesUIModel.instance.resultScreenScript = this;
		}

		#region Progression
		// The creds at stake are the arena's final entry fee: won by the winner, lost by the loser (as ServerDatabase reports them)
		public void ResultProgressionAtGameWon()
		{
			ApplyProgression(ResultType.Won, ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee);
		}

		public void ResultProgressionAtGameLost()
		{
			ApplyProgression(ResultType.Lost, -ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee);
		}

		public void ResultProgressionAtGameTie()
		{
			ApplyProgression(ResultType.Tie, 0);
		}

		void ApplyProgression(ResultType thisResult, int creds)
		{
			ProfileData profile = DashboardManager.Instance.dashboardInfo.UserProfileData;
			resultType = thisResult;
			credsEarned = creds;
			xpEarned = isYouLeft ? 0 : MyStats.instance.totalScore;
			oldLevel = LevelManager.FindPlayerLevel(profile.UserStats.XP);

			profile.UserStats.XP += xpEarned;
			profile.UserStats.SoftCurrency = System.Math.Max(0, profile.UserStats.SoftCurrency + creds);
			profile.UserGameData.TotalMatches += 1;
			if (thisResult == ResultType.Won)
			{
				profile.UserGameData.Wins += 1;
				profile.UserGameData.TotalWin += creds;
				profile.UserGameData.WinsInARow += 1;
				profile.UserGameData.LongestStreak = System.Math.Max(profile.UserGameData.LongestStreak, profile.UserGameData.WinsInARow);
			}
			else if (thisResult == ResultType.Lost)
			{
				profile.UserGameData.WinsInARow = 0;
			}

			newLevel = LevelManager.FindPlayerLevel(profile.UserStats.XP);
			levelUp = newLevel > oldLevel;
			ApplicationManager.instance.SyncAll();
		}
		#endregion

		#region Result view
		void OnEnable()
		{
			if (GameManager.CreateFactory().GetGameState() != GameModel.GameState.GameOver)
				return;

			if (isYouLeft)
				resultText.text = StringConstant.userLeft;
			else
				resultText.text = resultType == ResultType.Won ? "YOU WON" : resultType == ResultType.Lost ? "YOU LOST" : "TIE";
			myScoreText.text = MyStats.instance.totalScore.ToString();
			opponentScoreText.text = RivalProfile.instance.totalScore.ToString();
			credsEarnedText.text = credsEarned.ToString("+#,##0;-#,##0;0");
			xpEarnedText.text = "+" + xpEarned + " XP";
			rematchText.text = string.Empty;
			newMatchButton.interactable = cancelButton.interactable = true;
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
			{
				SocketManager.Instance.AskForRematchByBot();              // the bot may ask for a rematch itself,
				SocketManager.Instance.SelectRematchResponseForBot();     // and answers the player's ask (kept for the new-match button)
			}
			xpSlider.fillAmount = LevelManager.GetXPRatio();
			playerLevel.text = LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP).ToString();
			PlayersBallDetails();

			StartCoroutine(WaitAndShowPopUps());
		}

		void OnDisable()
		{
			StopAllCoroutines();
			isYouLeft = levelUp = showStarterPack = false;
		}

		public void PlayersBallDetails()
		{
			int databaseIndex = MyStats.instance.currentUsingBallType == BallType.Pro ? 1 : 0;
			int ballIndexInList = MyBag.instance.GetBallIndexInList(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
			ballName.text = ClassReferencesData.instance.ballData.ballDatabase[databaseIndex].ballInfoList[ballIndexInList].ballDisplayName;
			ballImage.sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase[databaseIndex].ballInfoList[ballIndexInList].ballSprite;
		}
		#endregion

		#region Pop-ups: level up -> ball unlock -> starter pack -> rate us
		IEnumerator WaitAndShowPopUps()
		{
			yield return new WaitForSeconds(1.5f);

			if (levelUp)
			{
				// LevelpopUpManager goes on with BallUnlock and the starter pack once the reward is claimed
				GameResultProgressionData.Level[] levels = ClassReferencesData.instance.gameResultProgression.progressionData.level;
				string title = levels[newLevel].titleName != levels[oldLevel].titleName ? levels[newLevel].titleName : null;
				LevelpopUpManager levelPopUp = ObjectGenerator.GenerateUI(StringConstant.levelPopUP).GetComponentInChildren<LevelpopUpManager>(true);
				if (levelPopUp)
					levelPopUp.LevelUpOrTitle(newLevel, newLevel, title);
			}
			else if (IsStarterPackDue())
				StarterPopUp();
			else
				RateUSPopup();
		}

		bool IsStarterPackDue()
		{
			foreach (PromotionalPopUpData popUp in ClassReferencesData.instance.promotionsData.PromotionalPopUpData)
			{
				if (popUp.typeofPack == Packtype.StarterPack && DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches <= popUp.afterNumberofGames)
					return true;
			}
			return false;
		}

		// Balls whose required level is the new level become available
		public void BallUnlock()
		{
			int level = LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP);
			isBallUnlocked = false;
			foreach (var database in ClassReferencesData.instance.ballData.ballDatabase)
			{
				foreach (var ball in database.ballInfoList)
				{
					if (ball.levelRequiredValue == level)
						isBallUnlocked = true;
				}
			}

			if (isBallUnlocked)
			{
				EventManager.BallEnableMode();
				ShowPopUp(StringConstant.BallUnlockPopUp);
			}
		}

		public void StarterPopUp()
		{
			if (showStarterPack)
				return;
			showStarterPack = true;
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPackPopUp = ShowPopUp(StringConstant.StarterPackPopUp);   // closed by the store once bought
		}

		// Asked after a won match, once no other pop-up is pending
		public void RateUSPopup()
		{
			if (resultType == ResultType.Won && !levelUp && !isBallUnlocked && !showStarterPack)
				NetworkManager.instance.RateUS();
		}

		GameObject ShowPopUp(string path)
		{
			GameObject popUp = ObjectGenerator.GenerateUI(path);
			popUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
			return popUp;
		}
		#endregion

		#region Rematch
		public void OnNewMatchButton()
		{
			AudioManager.instance.PlayOneShotSound("ButtonClick");
			SocketManager.Instance.OnRematch();
		}

		public void ShowRematchAskedByMe()
		{
			newMatchButton.interactable = false;
			rematchText.text = "Waiting for opponent...";
		}

		public void ShowRematchAskedByOpponent()
		{
			rematchText.text = StringConstant.askForRematch;
		}

		public void ShowRematchRejectedByOpponent()
		{
			newMatchButton.interactable = false;
			cancelButton.interactable = true;
			rematchText.text = StringConstant.rejectForRematch;
		}
		#endregion
	}
}
