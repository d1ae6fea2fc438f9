/*
 * Drives one arena card in the arena selector. On Start and on each UpdateArenaCard event, it
 * fills the card's labels from the shared arena list entry at arenaId. When this arena holds the
 * user's running jackpot, it also shows a jackpot badge with a countdown that updates every
 * second. Selecting the card checks ball charge and coins, then compares arenaId with the stored
 * jackpot arena to keep, carry or give up the jackpot, sometimes through a popup that is handed
 * this card. Paths that skip the popup end in GoToRivalScreen, which splits the entry fee into
 * jackpot and match parts and passes them to the arena manager.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using static BallStatsZone;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Network;

namespace Com.Quavovel.Bowling.GameUI
{
	public class ArenaDataUpdate : MonoBehaviour
{
		public int arenaId; // INDICATE THAT THIS IS ARENA NO. 0 OR 1 OR 2 OR ETC. which is INDEX OF ARENA LIST

		public GameObject jackpotAvailable;                     // available gameobject jackpot image

		string areanName;                                       // ARENA ACTUAL NAME
		int arenaEntryFee;                                      // ARENA ACTUAL ENTRY FEE
		int arenaWinnigAmount;                                  // ARENA ACTUAL WINING AMOUNT
		int arenaFrameNo;                                       // NUMBER OF FRAME FOR ARENA
 
		int arenajackpotAmount;                                 // calculated jackpot amount
		int jackpotWinMargin;                                   // win margin
		int arenaIDjackpot;

		/// <summary>
		/// These values are computed in GoToRivalScreen, while oldJackpotAmount is set in
		/// ApplyDetails only when the user's jackpot is nonzero and available.
		/// </summary>
		int finalEntryFee;
		int oldJackpotAmount;

		/// <summary>
		/// This is the jackpot carried into the match: oldJackpotAmount when the jackpot is kept or
		/// carried, and 0 when it is given up or absent.
		/// </summary>
		int finalOldJackpotAmount;
		int finalArenaWiningAmount;
		int jackpotWinAmount;

		public ArenaCategory.Category arenaCategory;	// gameobject reference wheather it is questt or arena
		public ArenaCategory.ArenaType arenaType;       // gameobject reference wheather it is questt or arena
		public RawImage arenaIcon;						// ICON AS PER ARENA
		public RuleEngine ruleEngine;					// LEGACY OR MODERN
		public Feature.Module jackpotModule;            // ACTIVE OR DISABLE 
		public int totalSuperShot;                      // count of total special powerups

		public GameObject jackpotObject;                        // refernece of jackpot object
		public GameObject ruleObject;                           // refernece of rules object
		public Text ruleName;                                   // name of rule "legacy or modern"
		public Text arenaName;                                  // ARENA NAME
		public Text winningAmount;                              // WINING AMOUNT
		public Text entryFee;                                   // ENTRY FEE
		public Text frameNo;                                    // COUNT OF FRAME 
		public Text jackpotAmoutText;
		public Text jackpotExpiredTimer;

		GameObject newGameObject;                               // tempory purpose

		public TweenScale arenaTweenScale;                      // manage the scale effect when arena is selected

		/// <summary>
		/// Holds a reference to the shared arena list, taken in Start; ApplyDetails and
		/// GoToRivalScreen index it by arenaId, so arenaId must be within its range.
		/// </summary>
		List<ArenaData.ArenaField> currentArenaField;

		public TweenRotation cardTweenRotation;
		public GameObject playSection;
		public GameObject ruleSection;
		/// <summary>
		/// True while the rules face is showing.
		/// </summary>
		bool showRules;
	
		/// <summary>
		/// Each subscription is paired with an unsubscription in OnDisable, so a disabled card
		/// stops reacting to find-rival, card-selection and refresh events.
		/// </summary>
		void OnEnable()
		{
			EventManager.OnGoToFindRival += SkipAndGotoFindRival;
			EventManager.OnSelectedArenaCard += ArenaCardSelected;
			EventManager.UpdateArenaCard += ApplyDetails;
		}

		void OnDisable()
		{
			EventManager.OnGoToFindRival -= SkipAndGotoFindRival;
			EventManager.OnSelectedArenaCard -= ArenaCardSelected;
			EventManager.UpdateArenaCard -= ApplyDetails;
		}

		/// <summary>
		/// showRules is set to true before ShowPlayArea so that its guard passes and the card flips
		/// to the play face.
		/// </summary>
		void Start () 
		{
			// copy all data to local variable
			currentArenaField = ClassReferencesData.instance.arenaData.arenaField;

			ApplyDetails(); // derive all arena information for UI   
			showRules = true;
			ShowPlayArea ();
		}

		/// <summary>
		/// This is reapplied every frame while the rules face shows, which keeps the slider and
		/// scrolling off even if something else re-enables them.
		/// </summary>
		void Update()
		{
			if (showRules) {
				ClassReferencesUIModel.instance.arenaManagerScript.sliderManager.gameObject.SetActive (false);
				ClassReferencesUIModel.instance.arenaManagerScript.scrollOfArena.horizontal = false;	
			}
		}

		void ArenaCardSelected()
		{
			// Only the card centred in the slider scales up; every other card plays its scale
			// tween back.
			if (SliderManager.instance.currentCenterId == arenaId) 
			{
				arenaTweenScale.PlayForward ();

			} 
			else 
			{
				arenaTweenScale.PlayReverse ();
			}
		}

		void ApplyDetails()
		{
			// The badge is hidden first so that a card that no longer holds the jackpot loses it
			// when refreshed.
			jackpotAvailable.SetActive (false);

			// put to local variable

			arenaIcon.texture 			= AvatarUIController.instance.myArenaField [arenaId].arenaIcon;
		 
			areanName 					= currentArenaField [arenaId].arenaName;
			arenaFrameNo 				= currentArenaField [arenaId].noOfFrame;
			arenaEntryFee 				= currentArenaField [arenaId].entryFee;
			arenaCategory 				= currentArenaField [arenaId].arenaCategory;
			arenaType 					= currentArenaField [arenaId].arenaType;

			jackpotModule 				= currentArenaField [arenaId].jackpotModule;
			totalSuperShot              = currentArenaField[arenaId].numberOfSuperShot;

			// Displayed winnings are double the full fee, so a fee of 500 shows 1,000; the jackpot
			// cut is subtracted only later, in GoToRivalScreen.
			arenaWinnigAmount 			= arenaEntryFee * 2;

			jackpotWinMargin 			= currentArenaField [arenaId].jackpotWinMargin;

			ruleEngine 					= currentArenaField [arenaId].ruleEngine;

			arenaName.text 				= areanName;
			frameNo.text 				= arenaFrameNo.ToString ();
			// This format groups digits and still prints 0 for zero, so 12500 becomes 12,500 under
			// a comma-grouping culture.
			entryFee.text 				= string.Format("{0:#,###0}",arenaEntryFee);
			winningAmount.text 			= string.Format("{0:#,###0}",arenaWinnigAmount);

			// The badge and timer appear only on the card whose arenaId equals the stored jackpot
			// arena id.
			if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotAmount!=0 && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isJackpotAvailable)
			{
				oldJackpotAmount = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotAmount;
				int currentRunningJackpotArena = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotArenaId;

				if(arenaId == currentRunningJackpotArena)
				{
					jackpotAmoutText.text = string.Format("{0:#,###0}",oldJackpotAmount);
					arenaIDjackpot = arenaId;
					// Cancelling before InvokeRepeating keeps repeated refreshes from stacking
					// timers, and the first tick has no delay.
					CancelInvoke ("ShowJackpotTimer");
					InvokeRepeating ("ShowJackpotTimer", 0f, 1.0f);
					jackpotAvailable.SetActive(true);
				}
			}

			// Any other rule engine value leaves ruleName unchanged.
			if(ruleEngine == RuleEngine.Legacy)
				ruleName.text   = ClassReferencesData.instance.arenaData.common.ruleName_Legacy;
			else if(ruleEngine == RuleEngine.Modern)
				ruleName.text   = ClassReferencesData.instance.arenaData.common.ruleName_Modern;

			// These two lines run regardless of the badge state.
			jackpotObject.SetActive (false);
			ruleObject.SetActive (true);
		}

		void ShowJackpotTimer()
		{
			jackpotExpiredTimer.text = JackpotManager.Instance.timeRemainInDayTimeFormat ();
		}

		// CALL IF ARENA IS SELCETED BY VALIDATING SUFFICIENT AMOUNT AVAILABLE FOR THIS ARENA
		public void OnSelectedAreana()
		{
            // In friend-request mode, only the coin balance is checked before the request is sent;
            // ball charge and jackpot handling are skipped.
            if (ClassReferencesUIModel.instance.arenaManagerScript.sendinPlayRequestToFriend)
			{
				if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency >= arenaEntryFee)
				{
					ClassReferencesUIModel.instance.arenaManagerScript.SendPlayRequest(arenaId);
				}
				else
				{
					// The shortfall is passed on, so a fee of 1000 with 600 coins shows 400
					// missing.
					ClassReferencesUIModel.instance.uIModelScript.ShowNotEnoughCoinsToPlay(arenaEntryFee-DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency);
				} 
			}
			else                                                                                                // direct play
			{
				ClassReferencesUIModel.instance.arenaManagerScript.currentSelectedArenaId = arenaId;            // mark the current selected arena
				SingletonFB<FBToastCanvas>.Instance.RejectCurrentRequest();                                     // expire the older play request

				SingletonFB<FBToastCanvas>.Instance.RejectCurrentConfirmation();                                // TAKE CONFIRMATION IF WANT TO CANCEL REQUEST

				DashboardManager.Instance.dashboardInfo.save(false);                                            // DONT SYNC LATER

				SliderManager.lastselectedcourt = ClassReferencesUIModel.instance.arenaManagerScript.currentSelectedArenaId;

				// A drained ball opens the recharge popup and stops here; the rival search starts
				// only when the ball has charge left.
				if(!CheckAndShowForBallRecharge())
				{
					GoToFindRival ();
				}
			}
		}

		/// <summary>
		/// Unlike OnSelectedAreana, this does not reject pending requests or check ball charge, and
		/// the path it calls never shows the jackpot popups.
		/// </summary>
		public void OnSelectedArenaByDirectPlay()                                                           // Direct Paly
		{
			Debug.Log("OnSelectedAreanaByDirectPlay");

			ClassReferencesUIModel.instance.arenaManagerScript.currentSelectedArenaId = arenaId;            // mark the current selected arena
			DashboardManager.Instance.dashboardInfo.save(false);                                            // DONT SYNC LATER
			SliderManager.lastselectedcourt = ClassReferencesUIModel.instance.arenaManagerScript.currentSelectedArenaId;

			GoToFindRival_DirectPlay();
		}


		/// <summary>
		/// This skips the ball-charge check that OnSelectedAreana makes.
		/// </summary>
		void SkipAndGotoFindRival()
		{
			// GO TO FIND RIVAL ONLY PERSON WHOSE ARENA ID IS SELECTED
			if(arenaId 	== ClassReferencesUIModel.instance.arenaManagerScript.currentSelectedArenaId)
			{
				SliderManager.lastselectedcourt = ClassReferencesUIModel.instance.arenaManagerScript.currentSelectedArenaId;
				GoToFindRival();
			}
		}

		/// <summary>
		/// Looks up the ball at MyStats' current dashboard index. Exactly zero charge disables the
		/// slider, spawns the out-of-charge popup under the popup canvas and stores it on the
		/// gameplay references.
		/// </summary>
		bool CheckAndShowForBallRecharge()
		{
			if(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[MyStats.instance.currentIndexInDashboardList].chargeRemaining == 0)
			{
				SliderManager.instance.OnSLiderDisable();	// Disable Slider	
				newGameObject = ObjectGenerator.GenerateUI("UI/OutOfChargePopUp");
				newGameObject.transform.SetParent (ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.outOfChargePopUp = newGameObject;
				return true;
			}
			else
			{
				return false;
			}
		}

		// GO TO FIND RIVAL IS A COMMON FUNCTION    
		void GoToFindRival()
		{
			// All callers share this coin check, and a shortfall shows the missing amount instead
			// of continuing.
			if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency >= arenaEntryFee)
			{

				ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival = true; 			// Keep watedog true to disable app pause

				ClassReferencesGamePlayModel.instance.gameControllerScript.lastTime = DateTime.UtcNow;				// update last time

				ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaIsJackpotGiveUp = false;	// CHECK FOR PLAYERPREF SETTING VALUES FOR JACKPOT GIVE UP VIA POP UP
				ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaIsJackpotContinue = false;	// CHECK FOR PLAYERPREF SETTING VALUES FOR JACKPOT CAARY VIA POP UP


				// Unlike the direct-play variant, this also requires the global jackpot module to
				// be enabled; otherwise play goes on with no carried jackpot.
				if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotAmount!=0 && 
					DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isJackpotAvailable &&
					ClassReferencesData.instance.ballStateZoneData.gameSystem.jackpotModule == Feature.Module.Enable)
				{
					int currentRunningJackpotArena = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotArenaId;

					// Arenas are compared by index. With the jackpot on arena 1, choosing arena 1
					// keeps it, choosing arena 2 carries it and choosing arena 0 gives it up.
					if(arenaId == currentRunningJackpotArena)
					{
						finalOldJackpotAmount = oldJackpotAmount;
						GoToRivalScreen();
					}
					else if (arenaId > currentRunningJackpotArena) 
					{
						// The popup shows only when the stored flag is 1, and OnContinueJackpot
						// sets it to 0, so later carries skip the popup.
						if(PlayerPrefs.GetInt(LocalDatabase.instance.is_Jackpot_Continue_First_Time) == 1)
							ShowJackpotContinuePopUp();
						else 
						{
							// Setting this flag before the call makes OnContinueJackpot leave
							// JackpotArenaId unchanged.
							ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaIsJackpotContinue = true;
							OnContinueJackpot();
						}
					}
					else                                                           
					{
						// Zeroed here so that a give-up through either the popup or the direct
						// call carries nothing into the match.
						finalOldJackpotAmount = 0;

						if(PlayerPrefs.GetInt(LocalDatabase.instance.is_Jackpot_Giveup_First_Time) == 1)
							ShowJackpotGiveUpPopUp();
						else 
						{
							// With this flag true, OnGiveUpJackpot keeps the stored jackpot amount
							// and availability rather than clearing them.
							ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaIsJackpotGiveUp = true;
							OnGiveUpJackpot();
						}
					}
				}
				else 
				{
					finalOldJackpotAmount = 0;
					GoToRivalScreen();
				}
			}
			else
			{
				ClassReferencesUIModel.instance.uIModelScript.ShowNotEnoughCoinsToPlay(arenaEntryFee - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency);
			}
		
		}

		/// <summary>
		/// Mirrors GoToFindRival but skips the global jackpot module check and the popups, so a
		/// higher arena always carries and a lower one always gives up.
		/// </summary>
		void GoToFindRival_DirectPlay()
		{
			if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency >= arenaEntryFee)
			{
				ClassReferencesGamePlayModel.instance.gameControllerScript.isSearchingForRival = true; 			// Keep watedog true to disable app pause

				ClassReferencesGamePlayModel.instance.gameControllerScript.lastTime = DateTime.UtcNow;				// update last time

				ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaIsJackpotGiveUp = false;	// CHECK FOR PLAYERPREF SETTING VALUES FOR JACKPOT GIVE UP VIA POP UP
				ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaIsJackpotContinue = false;	// CHECK FOR PLAYERPREF SETTING VALUES FOR JACKPOT CAARY VIA POP UP

				if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotAmount!=0 && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isJackpotAvailable)
				{
					int currentRunningJackpotArena = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotArenaId;

					if(arenaId == currentRunningJackpotArena)
					{
						finalOldJackpotAmount = oldJackpotAmount;
						GoToRivalScreen();
					}
					else if (arenaId > currentRunningJackpotArena) 
					{
						ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaIsJackpotContinue = true;
						OnContinueJackpot();
						
					}
					else                                                           
					{
						finalOldJackpotAmount = 0;
						ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaIsJackpotGiveUp = true;
						OnGiveUpJackpot();
					}
				}
				else 
				{
					finalOldJackpotAmount = 0;
					GoToRivalScreen();
				}
			}
			else
			{
				ClassReferencesUIModel.instance.uIModelScript.ShowNotEnoughCoinsToPlay(arenaEntryFee - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency);
			}

		}

		/// <summary>
		/// The popup receives this card as arenaDataUpdate, and the slider is disabled.
		/// </summary>
		void ShowJackpotGiveUpPopUp()
		{
			GameObject newGameObject = ObjectGenerator.GenerateUI("UI/JackpotGiveUpPopUp");
			newGameObject.transform.SetParent (ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
			JackpotGiveUpPopUp tempScript = (JackpotGiveUpPopUp)newGameObject.GetComponent ("JackpotGiveUpPopUp");
			tempScript.arenaDataUpdate = this;
			SliderManager.instance.OnSLiderDisable();
		}

		/// <summary>
		/// When selectedArenaIsJackpotGiveUp is false, the stored jackpot is zeroed and marked
		/// unavailable.
		/// </summary>
		public void OnGiveUpJackpot()                               // If card is selcted
		{
			if(!ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaIsJackpotGiveUp)
			{
				DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotAmount = 0;
				DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isJackpotAvailable = false;
			}

			// GoToRivalScreen recomputes this from the arena's jackpot percentage before passing
			// it on.
			jackpotWinAmount = arenajackpotAmount * 2;
			// Clearing this flag stops the give-up popup from appearing on later selections.
			PlayerPrefs.SetInt (LocalDatabase.instance.is_Jackpot_Giveup_First_Time, 0);
			NetworkManager.instance.CancelPushNotification ("Jackpot");

			GoToRivalScreen();
		
		}

		/// <summary>
		/// Same pattern as the give-up popup: it is handed this card, and the slider is disabled.
		/// </summary>
		void ShowJackpotContinuePopUp()
		{
			GameObject newGameObject 		= ObjectGenerator.GenerateUI("UI/JackpotCarryPopUp");
			newGameObject.transform.SetParent (ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
			JackpotCarryPopup tempScript 	= (JackpotCarryPopup)newGameObject.GetComponent ("JackpotCarryPopup");
			tempScript.arenaDataUpdate 		= this;
			SliderManager.instance.OnSLiderDisable();
		}

		/// <summary>
		/// When selectedArenaIsJackpotContinue is false, the running jackpot is moved to this
		/// arena; the carried amount is the one read in ApplyDetails.
		/// </summary>
		public void OnContinueJackpot()                                     // if card is selected and have records
		{
			if(!ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaIsJackpotContinue)
			{
				DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotArenaId = arenaId;
			}

			finalOldJackpotAmount = oldJackpotAmount;
			PlayerPrefs.SetInt (LocalDatabase.instance.is_Jackpot_Continue_First_Time, 0);
			GoToRivalScreen();

		}

		// common function to all thw rival screen

		void GoToRivalScreen()                      //NO DONT CHNAGE DATA IN THIS FUNCTION OTHER WIER IT CAN DISTURB THE WALLET
		{
			Debug.Log("GoToRivalScreen "+ruleEngine);


			// This arena's rule engine, jackpot module and supershot count are written into shared
			// gameplay state before the screen switch.
			ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine 		= ruleEngine;
			ClassReferencesData.instance.ballStateZoneData.gameSystem.jackpotModule 	= jackpotModule;

			ClassReferencesGamePlayModel.instance.gameControllerScript.totalSuperShot   = totalSuperShot;

			ClassReferencesUIModel.instance.uIModelScript.HideAllScreenForFindRival ();
			ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene (ScreenName.FindRivalScreen);
			AudioManager.instance.PlayOneShotSound("ButtonClick");
			int jackpotPercentage = currentArenaField [arenaId].jackpotPercentage;
			
			// This reads the module just copied from this arena, so an arena with the jackpot
			// disabled takes no jackpot cut.
			if (ClassReferencesData.instance.ballStateZoneData.gameSystem.jackpotModule == Feature.Module.Disable) 
			{
				jackpotPercentage = 0;
			}

			// Integer math truncates. A fee of 1000 at 10% gives a jackpot of 100, a match fee of
			// 900, match winnings of 1800 and a jackpot win of 200, while a fee of 55 at 10% gives
			// a jackpot of 5 and a match fee of 50.
			arenajackpotAmount = arenaEntryFee * jackpotPercentage / 100;						// CALCULATION OF JACKPOT AMOUNT
			finalEntryFee 		= arenaEntryFee - arenajackpotAmount;
			finalArenaWiningAmount = finalEntryFee * 2;
			jackpotWinAmount = arenajackpotAmount * 2;

			// The arena manager receives both the full and the split fees, the carried jackpot and
			// the win margin.
			ClassReferencesUIModel.instance.arenaManagerScript.OnArenaSelect(arenaId, areanName, arenaCategory, arenaType, arenaFrameNo, arenaEntryFee , finalEntryFee , finalArenaWiningAmount , arenajackpotAmount, jackpotWinAmount, finalOldJackpotAmount, jackpotWinMargin);

		}

		public void JackpotInfoButton()
		{
			GameObject jackpotInfoPopUp = ObjectGenerator.GenerateUI("UI/JackpotInfoPopUp");
			// The color and size tags render only if rich text is enabled on the Text component.
			jackpotInfoPopUp.GetComponent<JackpotInfoPopup> ().marginMasage.text = "Win the match by a margin of <color=yellow><size=26> " + jackpotWinMargin + " </size></color> to win the JACKPOT.";
			jackpotInfoPopUp.transform.SetParent (ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
			SliderManager.instance.OnSLiderDisable();
		}

		/// <summary>
		/// Turns off the slider and horizontal scrolling while the rules face shows; the guard
		/// makes repeated calls do nothing.
		/// </summary>
		public void ShowRuleArea()
		{
			if (!showRules) {
				ClassReferencesUIModel.instance.arenaManagerScript.sliderManager.gameObject.SetActive (false);
				ClassReferencesUIModel.instance.arenaManagerScript.scrollOfArena.horizontal = false;
				showRules = true;
				cardTweenRotation.PlayForward ();
			}
		}

		/// <summary>
		/// Reverses ShowRuleArea; both play the same tween forward to flip the card.
		/// </summary>
		public void ShowPlayArea()
		{
			if (showRules) {
				ClassReferencesUIModel.instance.arenaManagerScript.sliderManager.gameObject.SetActive (true);
				ClassReferencesUIModel.instance.arenaManagerScript.scrollOfArena.horizontal = true;
				showRules = false;
				cardTweenRotation.PlayForward ();
			}
		}

		/// <summary>
		/// The faces are chosen by reading showRules, so it must already hold the new state when
		/// this runs.
		/// </summary>
		public void OnRotationComplete()
		{
			if(showRules)
			{
				playSection.SetActive (false);
				ruleSection.SetActive (true);	
			}
			else
			{
				playSection.SetActive (true);
				ruleSection.SetActive (false);	
			}
		}
    }

}
