using System;
using UnityEngine;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;

#pragma warning disable 0618
namespace Com.Quavovel.Bowling.GameUI
{
	/// <summary>
	/// Profile popup that fills one shared set of widgets either from the local player's dashboard
	/// data or from the opponent's profile data. Awake stores the most recently awoken copy in the
	/// static instance, and OnClosePopUpButton destroys this object.
	/// </summary>
	public class ProfileDetails : MonoBehaviour
	{
		#region Variable declaration
		/// <summary>
		/// The instance.
		/// </summary>
		public static ProfileDetails instance;
		/// <summary>
		/// The player picture.
		/// </summary>
		public RawImage playerPicture;
		/// <summary>
		/// The xp slider.
		/// </summary>
		public Image xpSlider;
		/// <summary>
		/// The name of the player.
		/// </summary>
		public Text playerName;
		/// <summary>
		/// The player title.
		/// </summary>
		public Text playerTitle;
		/// <summary>
		/// The level.
		/// </summary>
		public Text level;
		/// <summary>
		/// The conis.
		/// </summary>
		public Text conis;
		/// <summary>
		/// The diamonds.
		/// </summary>
		public Text diamonds;
		/// <summary>
		/// The current x p_ required x p.
		/// </summary>
		public Text currentXp_RequiredXp;

		/// <summary>
		/// The selected ball image.
		/// </summary>
		public Image selectedBallImage;
		/// <summary>
		/// The selected ball glow.
		/// </summary>
		public Image selectedBallGlow;
		/// <summary>
		/// The name of the selected ball.
		/// </summary>
		public Text selectedBallName;

		/// <summary>
		/// The current achievementprogress.
		/// </summary>
		public Text currentAchievementprogress;
		/// <summary>
		/// The ball weight.
		/// </summary>
		public Text ballWeight;
		/// <summary>
		/// The ball control.
		/// </summary>
		public Text ballControl;
		/// <summary>
		/// The ball accuracy.
		/// </summary>
		public Text ballAccuracy;

		/// <summary>
		/// The first login diamond.
		/// </summary>
		public Text firstLoginDiamond;

		/// <summary>
		/// The power fill bar.
		/// </summary>
		public Image powerFillBar;
		/// <summary>
		/// The control fill bar.
		/// </summary>
		public Image controlFillBar;
		/// <summary>
		/// The accuracy fill bar.
		/// </summary>
		public Image accuracyFillBar;
		/// <summary>
		/// The achievement slider.
		/// </summary>
		public Image achievementSlider;

		/// <summary>
		/// The total winning.
		/// </summary>
		public Text totalWinning;
		/// <summary>
		/// The games won.
		/// </summary>
		public Text gamesWon;
		/// <summary>
		/// The wing percentage.
		/// </summary>
		public Text wingPercentage;
		/// <summary>
		/// The longest win streak.
		/// </summary>
		public Text longestWinStreak;
		/// <summary>
		/// The total strike.
		/// </summary>
		public Text totalStrike;
		/// <summary>
		/// The perfact games.
		/// </summary>
		public Text perfactGames;

		/// <summary>
		/// The player achievement show button.
		/// </summary>
		public Transform playerAchievementShowBtn;

		/// <summary>
		/// The star fill bar.
		/// </summary>
		public RectTransform starFillBar;

		/// <summary>
		/// The total number of achievement.
		/// </summary>
		int totalNumberOfAchievement;
		/// <summary>
		/// The star achieved.
		/// </summary>
		int starAchieved;

		/// <summary>
		/// The facebook panel.
		/// </summary>
		public GameObject facebookPanel;

		/// <summary>
		/// The win percent.
		/// </summary>
		float winPercent;

		/// <summary>
		/// The index value.
		/// </summary>
		int indexValue = 0;
		/// <summary>
		/// The player profile.
		/// </summary>
		bool playerProfile;
		#endregion Variable Declaration

		#region Public Accessors

		/// <summary>
		/// Gets or sets the index of the this.
		/// </summary>
		/// <value>The index of the this.</value>
		public int thisIndex
		{
			get
			{
				return indexValue;
			}
			set
			{
				// Negative indexes are clamped to 0. A ball stat of 0 gives 0 - 1 = -1, which is
				// stored as 0 and so reads fillValue[0]. There is no upper clamp, so a stat larger
				// than fillValue's length throws. AssignData catches that exception and shows the
				// first basic ball instead.
				if (value < 0)
				{
					indexValue = 0;
				}
				else
				{
					indexValue = value;
				}
			}
		}

		#endregion Public Accessors

		#region Unity Main Methods

		/// <summary>
		/// Awake this instance.
		/// </summary>
		void Awake()
		{
			// initialization
			instance = this;
		}

		/// <summary>
		/// Raises the enable event.
		/// </summary>
		void OnEnable()
		{
			// checking facbook status every time when opening UI
			CheckFacebookStatus();

			if (PromoPackManager.instance && PromoPackManager.instance.countOfChild > 0)
			{
				EventManager.ParticleDestroyOnClosed();
			}
		}
		/// <summary>
		/// Start this instance.
		/// </summary>
		void Start()
		{
			// To set the ball stats value for avatar ball
			ballWeight.text = ClassReferencesData.instance.ballData.commonData.ballPowerText;
			ballAccuracy.text = ClassReferencesData.instance.ballData.commonData.ballAccuracyText;
			ballControl.text = ClassReferencesData.instance.ballData.commonData.ballControlText;
		}

		#endregion UnityMainMethods

		#region Buttons

		/// <summary>
		/// Checks the facebook status.
		/// </summary>
		void CheckFacebookStatus()
		{
			// setting facebook first login diamonds to the diamond text
			firstLoginDiamond.text = ClassReferencesData.instance.quavovelData.firstLoginReward.diamond.ToString();

			// The panel is hidden when the stored login type is Facebook or when the home screen
			// is not active. The first-login reward block runs whenever the panel is hidden.
			if (PlayerPrefs.GetString("Login_Type") == LoginType.FB.ToString() || !ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.activeSelf)
			{
				facebookPanel.SetActive(false);

				Debug.Log("FB LOGIN IS DONE");

				// The reward is added only while firstFBLogin is "YES". Setting it to "NO" and
				// saving keeps later openings of this UI from adding it again.
				if (DashboardManager.Instance.dashboardInfo.UserProfileData.firstFBLogin == "YES")
				{
					// For example, HardCurrency 120 with a first-login reward of 50 becomes 170.
					DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency + ClassReferencesData.instance.quavovelData.firstLoginReward.diamond;
					DashboardManager.Instance.dashboardInfo.UserProfileData.firstFBLogin = "NO";
					// save modified result to local storage
					DashboardManager.Instance.dashboardInfo.save(false);
				}
			}
			else
			{
				facebookPanel.SetActive(true);
			}
		}

		/// <summary>
		/// Handles On Facebook Button event.
		/// </summary>
		public void OnFacebookButton()
		{
			if (!FacebookManager.Instance.IsFBLoggedIn())
			{
				// play sound
				AudioManager.instance.PlayOneShotSound("ButtonClick");
				Debug.Log("sendFacebookLoginRequest");
				// show loading UI
				LoadingScreen.instance.ShowLoading("Loading Profile");

				// The steps are chained: Facebook login, then a data sync, then server
				// registration. The UI rebuild runs only inside the innermost callback, after all
				// three have completed.
				FacebookManager.Instance.sendFacebookLoginRequest(delegate()
				{
					Debug.Log("Facebook Login completed... now sending for registration to server");
					DashboardManager.Instance.sendSyncDataRequest((syncResult) =>
					{
						DashboardManager.Instance.sendFacebookRegistrationRequest(new FacebookRegistration(RequestType.LOGIN), delegate(string result)
						{
							Debug.Log("Facebook registration completed with server...");

							try
							{
								Transform trans = CanvasScreen.instance.gameObject.transform.FindChild("Leaderboard(Clone)");
								if (trans.gameObject != null)
								{
									// destroying leaderboard UI so duplicates will not happen
									Destroy(trans.gameObject);
								}
							}
							catch (Exception e)
							{
								Debug.Log(e);
							}

							// updateing local copy for dashboard result
							DashboardManager.Instance.dashboardInfo.update(result);
							Debug.Log("All local data deleted...");
							// Unity's implicit bool check skips managers that are not present in
							// the scene.
							if (CredBonusCalculations.Instance)
								CredBonusCalculations.Instance.ReInitilize();
							if (JackpotManager.Instance)
								JackpotManager.Instance.Initilize();

							// These static first-time flags are cleared before GenerateArena and
							// GenerateShop run, so the regeneration treats this as a first run.
							PromoPackManager.firsttimeC = false;
							PromoPackManager.firsttimeS = false;

							// destroying arena UI so it won't wait for coming eration UIModelNew
							Destroy(ClassReferencesUIModel.instance.arenaManagerScript.gameObject);
							// destroying shop UI so it is generated again
							Destroy(ClassReferencesData.instance.shopScreen);

							UIModelNew.firsttime = false;
							ClassReferencesData.isShopGenerated = false;
							ClassReferencesData.panelsActive = false;
							SliderManager.firsttimeOpen = false;

							ClassReferencesUIModel.instance.uIModelnewScript.GenerateArena();
							ClassReferencesData.instance.GenerateShop();
							ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.SetActive(true);
							LoadingScreen.instance.HideLoading();

							// The flag is saved only after the arena, shop and home screen have
							// been rebuilt.
							DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isFacebookLoginDoneOnce = true;
							DashboardManager.Instance.dashboardInfo.save(false);

							ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);
						});
					});


				});
			}
		}

		#endregion Buttons

		#region Player Profile Details

		/// <summary>
		/// Raises the open home screen profile details event.
		/// </summary>
		public void PlayerProfileDetails()
		{
			PlayerAchieventDetails();
			PlayerUserStats();
			PlayerBall();
			PlayerGameStats();

			Debug.LogError("Player");
		}

		/// <summary>
		/// Raises the open home screen profile details event.
		/// </summary>
		public void OpponentProfileDetails()
		{
			OpponentAchieventDetails();
			OpponentUserStats();
			OpponentBall();
			OpponentGameStats();

			playerProfile = false;
		}

		/// <summary>
		/// Shows the loadingtext.
		/// </summary>
		public void ShowLoadingtext()
		{
			// Resets the profile to a placeholder state while data loads. Every text is set to a
			// hyphen, and the bars get fixed fill values.
			starFillBar.anchoredPosition = new Vector2(257f, 67.46f);

			string hyphen = "-";

			playerAchievementShowBtn.SetActive(false);
			// achievement section
			conis.text = hyphen;
			diamonds.text = hyphen;
			currentXp_RequiredXp.text = hyphen;
			// user game stats
			totalWinning.text = hyphen;
			wingPercentage.text = hyphen;
			gamesWon.text = hyphen;
			longestWinStreak.text = hyphen;
			totalStrike.text = hyphen;
			perfactGames.text = hyphen;

			// ball section
			selectedBallName.text = string.Empty;
			currentAchievementprogress.text = hyphen;

			selectedBallImage.SetActive(false);
			selectedBallGlow.SetActive(false);
			powerFillBar.fillAmount = 0.1375f;
			// This evaluates to 0.15.
			controlFillBar.fillAmount = 3.0f * 2.0f / 40.0f;
			accuracyFillBar.fillAmount = 0.1428571f;
			xpSlider.fillAmount = 0.0f;
			achievementSlider.fillAmount = 0.0f;
		}

		#endregion Player Profile Details

		#region Player Profile Details Methods

		/// <summary>
		/// Player UI the user stats.
		/// </summary>
		void PlayerUserStats()
		{
			try
			{
				// Unity's implicit bool check falls back to the default avatar when no Facebook
				// texture is set. The catch uses the same fallback.
				playerPicture.texture = FBData.userTexture ? FBData.userTexture : Resources.Load("Avatar/DefaultPicture") as Texture;
			}
			catch (Exception e)
			{
				playerPicture.texture = Resources.Load("Avatar/DefaultPicture") as Texture;
				Debug.Log(e);
			}
			playerName.text = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.nickName.ToUpper();
			// The level number from FindPlayerLevel is used directly as an index into the
			// progression level array.
			playerTitle.text = ClassReferencesData.instance.gameResultProgression.progressionData.level[LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP)].titleName;
			level.text = LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP).ToString();
			conis.text = String.Format("{0:#,###0}", DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency);
			diamonds.text = String.Format("{0:#,###0}", DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency);

			xpSlider.fillAmount = LevelManager.GetXPRatio();

			int currentLevel = LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP);

			// The last level has no next threshold, so it shows progress within the span from the
			// previous level to the last one. For example, thresholds 9000 and 10000 with XP 9500
			// show "500/1000". This branch needs currentLevel to be at least 1.
			if (currentLevel == LevelManager.GetLastLevel())
			{
				int currLvlReq = ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel].xpRequired - ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel - 1].xpRequired;
				currentXp_RequiredXp.text = (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP -
				                             ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel - 1].xpRequired).ToString() + "/" +
				                             (currLvlReq).ToString();
			}
			else
			{
				// Shows progress within the current level's span. For example, thresholds 1000
				// (current) and 1500 (next) with XP 1200 show "200/500".
				int currLvlReq = ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel + 1].xpRequired - ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel].xpRequired;
				currentXp_RequiredXp.text = (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP -
				                             ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel].xpRequired).ToString() + "/" +
				                             (currLvlReq).ToString();
			}
		}

		/// <summary>
		/// Player UI the ball.
		/// </summary>
		void PlayerBall()
		{
			AssignData(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
		}

		/// <summary>
		/// Player UI the game stats.
		/// </summary>
		void PlayerGameStats()
		{
			totalWinning.text = String.Format("{0:#,###0}", DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalWin);

			// Any non-positive win count shows 0%. The percentage branch also requires
			// TotalMatches > 0 before dividing.
			if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.Wins <= 0)
			{
				wingPercentage.text = "0%";
			}
			else if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches > 0 && DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.Wins > 0)
			{
				// The cast truncates. For example, 2 wins out of 3 matches gives 66.67, which
				// shows as "66%".
				wingPercentage.text = (int)CalculateWinPercentage() + "%";
			}
			else
			{
				wingPercentage.text = "0%";
			}
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer ||
			    ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
			{
				// During a running multiplayer or bot game, one match is subtracted from the
				// displayed total. For example, Wins 4 and TotalMatches 10 show "4/9".
				// CalculateWinPercentage applies the same adjustment.
				if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches > 0 && GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
				{
					gamesWon.text = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.Wins + "/" + (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches - 1);
				}
				else
				{
					gamesWon.text = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.Wins + "/" + DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches;
				}
			}
			else
			{
				gamesWon.text = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.Wins + "/" + DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches;
			}

			longestWinStreak.text = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.LongestStreak.ToString();
			totalStrike.text = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalStrikes.ToString();
			perfactGames.text = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.PerfectGames.ToString();
		}

		/// <summary>
		/// Calculates the win percentage.
		/// </summary>
		/// <returns>The win percentage.</returns>
		public float CalculateWinPercentage()
		{
			// winPercent is a field. If no branch below assigns it, the value from the previous
			// call is returned (0 before any assignment).
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer ||
			    ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
			{
				if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches > 0 && GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
				{
					winPercent = ((float)DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.Wins /
					              ((float)DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches - 1)) * 100;
				}
				else if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches > 0)
				{
					winPercent = ((float)DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.Wins /
					              ((float)DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches)) * 100;
				}
			}
			else
			{
				if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches > 0)
				{
					winPercent = ((float)DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.Wins /
					              ((float)DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches)) * 100;
				}
			}

			return winPercent;
		}

		/// <summary>
		/// Calculates the win percentage for opponent.
		/// </summary>
		/// <returns>The win percentage for opponent.</returns>
		public float CalculateWinPercentageForOpponent()
		{
			// There is no running-game adjustment and no zero check here. OpponentGameStats calls
			// this only when both Wins and TotalMatches are non-zero.
			float winPercent = ((float)DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserGameData.Wins /
			                    ((float)DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserGameData.TotalMatches)) * 100;
			return winPercent;
		}


		#endregion Player Profile Details Methods

		#region Opponent Profile Details Methods

		/// <summary>
		/// OpponentUIs the user stats.
		/// </summary>
		void OpponentUserStats()
		{
			conis.text = String.Format("{0:#,###0}", DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.SoftCurrency);
			diamonds.text = String.Format("{0:#,###0}", DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.HardCurrency);



			xpSlider.fillAmount = LevelManager.GetXPRatioForOpponnet();

			// The opponent's level is read from the stored Level field, not derived from XP as it
			// is for the player. The same last-level and next-level spans apply as in
			// PlayerUserStats.
			int currentLevel = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.Level;
			if (currentLevel == LevelManager.GetLastLevel())
			{
				int currLvlReq = ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel].xpRequired - ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel - 1].xpRequired;
				currentXp_RequiredXp.text = (DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.XP -
				                             ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel - 1].xpRequired).ToString() + "/" +
				                             (currLvlReq).ToString();
			}
			else
			{
				int currLvlReq = ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel + 1].xpRequired - ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel].xpRequired;
				currentXp_RequiredXp.text = (DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.XP -
				                             ClassReferencesData.instance.gameResultProgression.progressionData.level[currentLevel].xpRequired).ToString() + "/" +
				                             (currLvlReq).ToString();
			}
		}

		/// <summary>
		/// OpponentUIs the ball.
		/// </summary>
		void OpponentBall()
		{
			try
			{
				AssignData(GetLastSavedOppBallType(), DashboardManager.Instance.opponentProfileInfo.UserProfileData.MyStash.currentUsingballName);
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}

		/// <summary>
		/// Gets the last saved ball type.
		/// </summary>
		/// <returns>The last saved ball type.</returns>
		BallType GetLastSavedOppBallType()
		{
			// The stored ball type is compared against the enum names as strings. Any other value,
			// including null, falls back to Basic.
			if (DashboardManager.Instance.opponentProfileInfo.UserProfileData.MyStash.currentUsingballType == BallType.Basic.ToString())
			{
				return BallType.Basic;
			}
			else if (DashboardManager.Instance.opponentProfileInfo.UserProfileData.MyStash.currentUsingballType == BallType.Pro.ToString())
			{
				return BallType.Pro;
			}
			return BallType.Basic;
		}

		/// <summary>
		/// OpponentUIs the game stats.
		/// </summary>
		void OpponentGameStats()
		{
			totalWinning.text = String.Format("{0:#,###0}", DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserGameData.TotalWin);

			// If Wins is non-zero but TotalMatches is 0, neither branch runs. The percentage text
			// then keeps whatever was shown before.
			if (DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserGameData.Wins == 0)
			{
				wingPercentage.text = "0%";
			}
			else if (DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserGameData.TotalMatches != 0 && DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserGameData.Wins != 0)
			{
				wingPercentage.text = (int)CalculateWinPercentageForOpponent() + "%";
			}

			gamesWon.text = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserGameData.Wins + "/" + DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserGameData.TotalMatches;

			longestWinStreak.text = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserGameData.LongestStreak.ToString();
			totalStrike.text = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserGameData.TotalStrikes.ToString();
			perfactGames.text = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserGameData.PerfectGames.ToString();
		}

		/// <summary>
		/// Current UI achievent details.
		/// </summary>
		void PlayerAchieventDetails()
		{
			totalNumberOfAchievement = 0;
			starAchieved = 0;
			playerAchievementShowBtn.SetActive(true);

			for (int i = 0; i < ClassReferencesData.instance.achievementData.achievements.Length; i++)
			{
				if (ClassReferencesData.instance.achievementData.achievements[i].ShowAchievement)
				{
					// Each visible achievement counts as three stars toward the total. For
					// example, 10 visible achievements with 12 stars earned show "12/30" and a
					// fill of 0.4.
					totalNumberOfAchievement = totalNumberOfAchievement + 3;

					if (DashboardManager.Instance.dashboardInfo.UserProfileData.AchievementStatusData.AchievementStatus.Count > 0)
					{
						// AchievementStatus is indexed with the same i as the achievements array,
						// so both lists must be in the same order. The status list must also be at
						// least as long as the last visible achievement's index.
						starAchieved = starAchieved + DashboardManager.Instance.dashboardInfo.UserProfileData.AchievementStatusData.AchievementStatus[i].StarAchieved;
					}
				}
			}
			currentAchievementprogress.text = starAchieved + "/" + totalNumberOfAchievement;

			float percentageValue = (float)starAchieved / (float)totalNumberOfAchievement;
			achievementSlider.fillAmount = percentageValue;

		}

		/// <summary>
		/// Attacker / Defender achievent details.
		/// </summary>
		void OpponentAchieventDetails()
		{
			totalNumberOfAchievement = 0;
			starAchieved = 0;
			playerAchievementShowBtn.SetActive(false);

			for (int i = 0; i < ClassReferencesData.instance.achievementData.achievements.Length; i++)
			{
				if (ClassReferencesData.instance.achievementData.achievements[i].ShowAchievement)
				{
					totalNumberOfAchievement = totalNumberOfAchievement + 3;
					if (DashboardManager.Instance.opponentProfileInfo.UserProfileData.AchievementStatusData.AchievementStatus.Count > 0)
					{
						starAchieved = starAchieved + DashboardManager.Instance.opponentProfileInfo.UserProfileData.AchievementStatusData.AchievementStatus[i].StarAchieved;
					}
					else
					{
						// When the opponent has no status entries, the star count is held at 0 for
						// every visible achievement.
						starAchieved = 0;
					}
				}
			}
			currentAchievementprogress.text = starAchieved + "/" + totalNumberOfAchievement;

			float percentageValue = (float)starAchieved / (float)totalNumberOfAchievement;
			achievementSlider.fillAmount = percentageValue;
		}

		#endregion Opponent Profile Details Methods

		#region Achievements

		/// <summary>
		/// Shows the achievement.
		/// </summary>
		public void ShowAchievement()
		{
			AudioManager.instance.PlayOneShotSound("ButtonClick");

			// The achievements screen is created once and cached on the object references
			// controller. Later calls only reactivate the cached screen.
			if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen != null)
			{
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.SetActive(true);
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.GetComponent<AchievementUIManager>().setAchievementScreen(true);
			}
			else
			{
				GameObject _achievementScreen = ObjectGenerator.GenerateUI("UI/Achievements");
				// Passing false means the prefab keeps its own local layout values instead of its
				// world position when it is placed under the pop-up canvas.
				_achievementScreen.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen = _achievementScreen;
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.SetActive(true);
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.GetComponent<AchievementUIManager>().setAchievementScreen(true);
			}
			// Registering the screen as the opened pop-up lets DashboardProfile track it for later
			// destruction.
			DashboardProfile.Instance.destroyOpenedPopUp = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.gameObject;
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.achievemetsScreen.GetComponent<AchievementUIZone>().topDarkBar.SetActive(true);
		}

		#endregion

		#region Buttons

		/// <summary>
		/// Closing the Profile.
		/// </summary>
		public void OnClosePopUpButton()
		{
			// The flag is cleared after logging, so the previous profile screen title is logged at
			// most once per open.
			if (playerProfile)
			{
				if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen(GoogleAnalyticsV4.prevCacheTitleProfile);
				playerProfile = false;
			}

			AudioManager.instance.PlayOneShotSound("CloseClip");

			// Restores camera and screen state according to which screen the profile was opened
			// over.
			if (DashboardProfile.Instance.uiscreen == DashboardProfile.UIScreen.ArenaScreen)
			{
				if (SliderManager.instance != null)
				{
					SliderManager.instance.OnSliderEnable();
				}

				ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.ArenaScreen);
			}
			else if (DashboardProfile.Instance.uiscreen == DashboardProfile.UIScreen.GamePlayScreen)
			{
				// display Jackpot margin progress bar on close PopUp
				if (JackpotMarginUpdate.instance != null)
				{
					// The particle flag is set before UpdateMargin, so the margin update runs with
					// particles enabled.
					JackpotMarginUpdate.instance.isShowParticle = true;
					JackpotMarginUpdate.instance.UpdateMargin();
				}
			}
			else if (DashboardProfile.Instance.uiscreen == DashboardProfile.UIScreen.HomeScreen)
			{
				ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);
			}

			AvatarRotation.instance.AllowPlayerRotion();
			DashboardProfile.Instance.CameraDepthSetting(false, false, true);

			// Dashboard elements are restored only when the result screen is not showing.
			if (!ClassReferencesUIModel.instance.uIModelnewScript.resultScreen.activeSelf)
			{
				DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
			}

			// on close profile UI enable the credboost play all particle
			try
			{
				if (CredBonusCalculations.Instance.isCredBoostMaxedOut)
				{
					CredBonusManager.Instance.VfxEnable();
				}
			}
			catch(Exception e)
			{
				Debug.Log (e);
			}

			// enable particle effect on close
			// for CountryPack
			if (ShopScreen.instance && ShopScreen.instance.isPacksPanelOpen)
			{
				if (CountryPackManager.instance)
					CountryPackManager.instance.ManageParticleEffectForCountry(true, false);

				if (StarterPackManager.instance)
					StarterPackManager.instance.ManageParticleEffectForStarter(true, false);
			}

			// The popup removes itself at the end. The static instance is not cleared here, but
			// Unity's null comparison reports it as null after destruction.
			Destroy(gameObject);
		}

		#endregion Buttons

		#region Methods

		/// <summary>
		/// Assigns the data.
		/// </summary>
		/// <param name="thisBallType">This ball type.</param>
		/// <param name="thisBallName">This ball name.</param>
		void AssignData(BallType thisBallType, string thisBallName)
		{
			// Any exception from the ball lookups below, such as an unknown name or an
			// out-of-range stat index, is caught. The popup then shows the first basic ball.
			try
			{
				if (thisBallType == BallType.Basic)
				{
					BasicBallData(thisBallName);
				}
				else if (thisBallType == BallType.Pro)
				{
					ProBallData(thisBallName);
				}
			}
			catch(Exception)
			{
				// if error occured while getting the data from ball info list
				// then assign basic ball basic data for a ball 
				selectedBallName.text = ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Basic].ballInfoList[BallTypeindex.Basic].ballDisplayName;
				// The sprite comes from ballDataReferences, while the name and glow come from
				// ballData. Both are indexed with the same type and ball indexes.
				selectedBallImage.SetActive(true);
				selectedBallGlow.SetActive(true);
				selectedBallImage.sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase[BallTypeindex.Basic].ballInfoList[BallTypeindex.Basic].ballSprite;
				selectedBallGlow.color = ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Basic].ballInfoList[BallTypeindex.Basic].ballGlowColor;
			}
		}

		/// <summary>
		/// Basics the ball data.
		/// </summary>
		/// <param name="thisBallName">This ball name.</param>
		void BasicBallData(string thisBallName)
		{
			// The ball's position in MyBag's list is used as the index into the ball database's
			// info list. Both lists must be in the same order.
			int indexOfThisBall = MyBag.instance.GetBallIndexInList(BallType.Basic, thisBallName);

			// Sets the name
			selectedBallName.text = ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Basic].ballInfoList[indexOfThisBall].ballDisplayName;

			// Sets the ball image
			selectedBallImage.SetActive(true);

			// Sets the glow behind the ball 
			selectedBallGlow.SetActive(true);


			// set ball image based on index ball type and index for ball
			selectedBallImage.sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase[BallTypeindex.Basic].ballInfoList[indexOfThisBall].ballSprite;
			selectedBallGlow.color = ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Basic].ballInfoList[indexOfThisBall].ballGlowColor;

			// Sets the each ball stats in UI
			// Get the Power of the ball and Sets the power fill bar out of this power
			powerFillBar.sprite = accuracyFillBar.sprite = controlFillBar.sprite = ClassReferencesData.instance.ballDataReferences.commonData.basicFillBar;

			// to get fill value from thisIndex of value list
			thisIndex =
				ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Basic].ballInfoList[indexOfThisBall].stats.power - 1;

			powerFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];


			thisIndex =
				ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Basic].ballInfoList[indexOfThisBall].stats.control - 1;

			controlFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

			thisIndex =
				ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Basic].ballInfoList[indexOfThisBall].stats.accuracy - 1;

			accuracyFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];
		}

		/// <summary>
		/// Pros the ball data.
		/// </summary>
		/// <param name="thisBallName">This ball name.</param>
		void ProBallData(string thisBallName)
		{
			// Same lookup as BasicBallData, but against the Pro database. The glow is not
			// activated here, so it keeps its current active state.
			int indexOfThisBall = MyBag.instance.GetBallIndexInList(BallType.Pro, thisBallName);

			// Sets the name
			selectedBallName.text = ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Pro].ballInfoList[indexOfThisBall].ballDisplayName;

			// Sets the ball image
			selectedBallImage.SetActive(true);

			// set ball image based on index ball type and index for ball
			selectedBallImage.sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase[BallTypeindex.Pro].ballInfoList[indexOfThisBall].ballSprite;

			selectedBallGlow.color = ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Pro].ballInfoList[indexOfThisBall].ballGlowColor;

			// Sets the each ball stats in UI
			// Get the Power of the ball and the set the fill bar out of this power
			powerFillBar.sprite = accuracyFillBar.sprite = controlFillBar.sprite = ClassReferencesData.instance.ballDataReferences.commonData.proFillBar;

			// to get fill value from thisIndex of value list
			thisIndex =
				ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Pro].ballInfoList[indexOfThisBall].stats.power - 1;

			powerFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];


			thisIndex =
				ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Pro].ballInfoList[indexOfThisBall].stats.control - 1;

			controlFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];

			thisIndex =
				ClassReferencesData.instance.ballData.ballDatabase[BallTypeindex.Pro].ballInfoList[indexOfThisBall].stats.accuracy - 1;

			accuracyFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue[thisIndex];
		}
		#endregion Methods
	}
}
