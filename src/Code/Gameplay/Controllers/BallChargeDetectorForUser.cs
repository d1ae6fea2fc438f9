/*
 * Records the balls the user and the opponent use during a match, each as a new MyBall holding a
 * copy of its name, type, auto-recharge and charge. It may also take one charge from the user's
 * ball. Entries are keyed by database display name plus type string, and the add methods never add
 * a ball that is already listed. UpdateBallListForGameplay adds the user's ball without deducting.
 * AddBallToGamePlayToUser_ChargeDeduction deducts once per entry and retries on later calls while
 * an entry's flag is still false. Opponent entries are marked as deducted from the start.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;

public class BallChargeDetectorForUser : MonoBehaviour {
	
	/// <summary>
	/// One entry per ball the user has used this match; isChargeDeducted shows whether that ball's
	/// charge has been taken yet.
	/// </summary>
	public List<GameplayBalls> gameplayBallListOfUser;

	public List<GameplayBalls> gameplayBallListOfOpponent;

	/// <summary>
	/// Reassigned in every Awake, so the last component to wake is the one used.
	/// </summary>
	public static BallChargeDetectorForUser instance;

	private void Awake()
	{
		instance = this;
	}

	[System.Serializable]
	public class GameplayBalls
	{
		public MyBall usingBall;
		public bool isChargeDeducted;
	}

	public void AddBallToGamePlayToUser_ChargeDeduction(BallType thisBallType, string thisBallName)
	{
		int thisBallIndex = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);
		int thisBallDashboardIndex = MyBag.instance.GetIndexInDashboardList(thisBallType, thisBallName);

		// Both charges start at 0, so when deduction is skipped they stay equal and the new entry
		// is flagged as not deducted.
		int thisBallAssetBundle = 0;
		int thisInitialCharge = 0;
		int finalCharge = 0;

		// Database slot 0 is used for Basic and slot 1 for Pro; any other type falls back to slot
		// 0.
		if(thisBallType == BallType.Basic)
		{
			thisBallAssetBundle = 0;
		}
		else if(thisBallType == BallType.Pro)
		{
			thisBallAssetBundle = 1;
		}

		string thisBallDisplayName = ClassReferencesData.instance.ballData.ballDatabase[thisBallAssetBundle].ballInfoList[thisBallIndex].ballDisplayName;

		Debug.Log("Charge Remaining " + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[thisBallDashboardIndex].chargeRemaining);

		if(IsContainsInUserList(thisBallType, thisBallDisplayName) == false)
		{
			if(!MyBag.instance.IsDefaultBall(thisBallType, thisBallName))//Charge Deducation Logic
			{
				// Deduction happens only outside the FTUE, outside the first FTUE match and
				// outside single-player games.
				if(!GameManager.CreateFactory().isFTUE && !GameManager.CreateFactory().isFTUE_First_Match && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
				{
					//Get initial charge, before reducing
					thisInitialCharge = MyBag.instance.GetChargeRemaining(thisBallType, thisBallName);

					//Reduce Charge By one
					ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.ReduceCharge(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);

					//Get final charge, after reducing
					finalCharge = MyBag.instance.GetChargeRemaining(thisBallType, thisBallName);
				}
			}
			GameplayBalls tempGameplayBalls = new GameplayBalls();
			tempGameplayBalls.usingBall = new MyBall();

			tempGameplayBalls.usingBall.ballName = thisBallDisplayName;
			tempGameplayBalls.usingBall.ballType = thisBallType.ToString();
			tempGameplayBalls.usingBall.autoRecharge = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[thisBallDashboardIndex].autoRecharge;
			// Copied after any reduction, so the entry holds the charge as it stands after
			// deduction.
			tempGameplayBalls.usingBall.chargeRemaining = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[thisBallDashboardIndex].chargeRemaining;

			// The flag follows whether the charge count actually changed: 3 before and 2 after
			// marks the entry as deducted, while an unchanged count leaves it false.
			if(thisInitialCharge == finalCharge)
			{
				tempGameplayBalls.isChargeDeducted = false;
			}
			else
			{
				tempGameplayBalls.isChargeDeducted = true;
			}

			gameplayBallListOfUser.Add(tempGameplayBalls);
		}
		else if(IsContainsInUserList(thisBallType, thisBallDisplayName) == true && IsChargeDeducted(thisBallType, thisBallDisplayName) == false)
		{
			if(!MyBag.instance.IsDefaultBall(thisBallType, thisBallName))//Charge Deducation Logic
			{
				if(!GameManager.CreateFactory().isFTUE && !GameManager.CreateFactory().isFTUE_First_Match && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
				{
					//Get initial charge, before reducing
					thisInitialCharge = MyBag.instance.GetChargeRemaining(thisBallType, thisBallName);

					//Reduce Charge By one
					ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.ReduceCharge(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);

					//Get final charge, after reducing
					finalCharge = MyBag.instance.GetChargeRemaining(thisBallType, thisBallName);

					if(thisInitialCharge != finalCharge)
					{
						// The index lookup cannot return -1 here, because the ball was just found
						// in the list.
						gameplayBallListOfUser[GetIndexInGameplayBallList(thisBallType, thisBallDisplayName)].isChargeDeducted = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Entries added here start as not deducted, so a later charge deduction call for the same ball
	/// goes through the retry branch.
	/// </summary>
	void AddBallToGamePlayToUser_NoChargeDeduction(BallType thisBallType, string thisBallName)
	{
		int thisBallIndex = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);
		int thisBallDashboardIndex = MyBag.instance.GetIndexInDashboardList(thisBallType, thisBallName);

		int thisBallAssetBundle = 0;

		if(thisBallType == BallType.Basic)
		{
			thisBallAssetBundle = 0;
		}
		else if(thisBallType == BallType.Pro)
		{
			thisBallAssetBundle = 1;
		}

		string thisBallDisplayName = ClassReferencesData.instance.ballData.ballDatabase[thisBallAssetBundle].ballInfoList[thisBallIndex].ballDisplayName;

		if(IsContainsInUserList(thisBallType, thisBallDisplayName) == false)
		{
			GameplayBalls tempGameplayBalls = new GameplayBalls();
			tempGameplayBalls.usingBall = new MyBall();

			tempGameplayBalls.usingBall.ballName = thisBallDisplayName;
			tempGameplayBalls.usingBall.ballType = thisBallType.ToString();
			tempGameplayBalls.usingBall.autoRecharge = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[thisBallDashboardIndex].autoRecharge;
			tempGameplayBalls.usingBall.chargeRemaining = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[thisBallDashboardIndex].chargeRemaining;

			tempGameplayBalls.isChargeDeducted = false;

			gameplayBallListOfUser.Add(tempGameplayBalls);
		}
	}

	public void UpdateBallListForGameplay()
	{
		// User_1 adds the user's ball. User_2 adds the rival's real ball in MultiPlayer or the
		// bot's dummy ball in MultiPlayer_Bot; any other game type adds nothing.
		if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
		{
			AddBallToGamePlayToUser_NoChargeDeduction(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
		}
		else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
		{
			if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
			{
				instance.AddBallToGamePlayToOpponent(RivalProfile.instance.currentUsingBallType, RivalProfile.instance.currentUsingBallName);
			}
			else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
			{
				instance.AddBallToGamePlayToOpponent(RivalProfile.instance.dummyBallTypeForBot, RivalProfile.instance.dummyBallNameForBot);
			}
		}
	}

	/// <summary>
	/// A match needs both the display name and the type string to be equal.
	/// </summary>
	bool IsContainsInUserList(BallType thisBallType, string thisBallDispalyName)
	{
		for(int i = 0; i < gameplayBallListOfUser.Count; i++)
		{
			if(gameplayBallListOfUser[i].usingBall.ballName == thisBallDispalyName && gameplayBallListOfUser[i].usingBall.ballType == thisBallType.ToString())
			{
				return true;
			}
		}

		return false;
	}

	int GetIndexInGameplayBallList(BallType thisBallType, string thisBallDispalyName)
	{
		for(int i = 0; i < gameplayBallListOfUser.Count; i++)
		{
			if(gameplayBallListOfUser[i].usingBall.ballName == thisBallDispalyName && gameplayBallListOfUser[i].usingBall.ballType == thisBallType.ToString())
			{
				return i;
			}
		}

		// Returns -1 when the ball is not listed.
		return -1;
	}

	bool IsChargeDeducted(BallType thisBallType, string thisBallDispalyName)
	{
		for(int i = 0; i < gameplayBallListOfUser.Count; i++)
		{
			if(gameplayBallListOfUser[i].usingBall.ballName == thisBallDispalyName && gameplayBallListOfUser[i].usingBall.ballType == thisBallType.ToString())
			{
				return gameplayBallListOfUser[i].isChargeDeducted;
			}
		}

		// An unlisted ball counts as already deducted.
		return true;
	}

	public void AddBallToGamePlayToOpponent(BallType thisBallType, string thisBallName)
	{
		int thisBallIndex = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);
		int thisBallAssetBundle = 0;

		if(thisBallType == BallType.Basic)
		{
			thisBallAssetBundle = 0;
		}
		else if(thisBallType == BallType.Pro)
		{
			thisBallAssetBundle = 1;
		}

		// The opponent's ball is resolved through the same bag index lookup used for the user.
		if(IsContainsInOpponentList(thisBallType, ClassReferencesData.instance.ballData.ballDatabase[thisBallAssetBundle].ballInfoList[thisBallIndex].ballDisplayName) == false)
		{
			GameplayBalls tempGameplayBalls = new GameplayBalls();
			tempGameplayBalls.usingBall = new MyBall();

			tempGameplayBalls.usingBall.ballName = ClassReferencesData.instance.ballData.ballDatabase[thisBallAssetBundle].ballInfoList[thisBallIndex].ballDisplayName;
			tempGameplayBalls.usingBall.ballType = thisBallType.ToString();
			// Opponent entries get fixed values and are marked as deducted, so they never go
			// through charge deduction.
			tempGameplayBalls.usingBall.autoRecharge = "Y";
			tempGameplayBalls.usingBall.chargeRemaining = 5;
			tempGameplayBalls.isChargeDeducted = true;

			gameplayBallListOfOpponent.Add(tempGameplayBalls);
		}
	}

	bool IsContainsInOpponentList(BallType thisBallType, string thisBallDispalyName)
	{
		for(int i = 0; i < gameplayBallListOfOpponent.Count; i++)
		{
			if(gameplayBallListOfOpponent[i].usingBall.ballName == thisBallDispalyName && gameplayBallListOfOpponent[i].usingBall.ballType == thisBallType.ToString())
			{
				return true;
			}
		}

		return false;
	}

	public string GetUserListOfBallInMatch()
	{
		string tempBallListayString = string.Empty;
		// Each name is followed by a comma, so two balls A and B give "A,B," and an empty list
		// gives an empty string.
		for(int i = 0; i < gameplayBallListOfUser.Count; i++)
		{
			tempBallListayString += (gameplayBallListOfUser[i].usingBall.ballName + ",");
		}

		return tempBallListayString;
	}

	public string GetOpponentListOfBallInMatch()
	{
		string tempBallListayString = string.Empty;
		// Built the same way as the user list, with a trailing comma after each name.
		for(int i = 0; i < gameplayBallListOfOpponent.Count; i++)
		{
			tempBallListayString += (gameplayBallListOfOpponent[i].usingBall.ballName + ",");
		}
		
		return tempBallListayString;
	}
}
