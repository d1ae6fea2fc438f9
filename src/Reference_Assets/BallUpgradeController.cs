/*
 * Applies a chosen ball's stats to the live bowling physics, records which ball the local player
 * is using, and spends or refills that ball's charges. Each entry point maps the ball type to a
 * database slot with GetDatabaseIndex, checks the game state and whose turn it is, then calls
 * ApplyDataInGamePlay. That method turns the ball's power, control and accuracy tiers into force
 * limits, mass, pin settings, spin and guide length. ReduceCharge uses one charge per call and,
 * when the profile allows, calls AutoRecharge and then ApplyBallTierForUser. AutoRecharge shares
 * nameOfCurrentBall, priceTypeForRecharge and currencyWithUser with the two currency checks it
 * calls first.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.GameStateRecorder;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class BallUpgradeController : UpgradeModel
    {
        /// <summary>
        /// Slot in ballData.ballDatabase for the ball type last looked up: 0 for Basic, 1 for Pro
        /// and -1 otherwise. Each entry point overwrites it before use.
        /// </summary>
        BallData ballData;
        int databaseIndex;

        /// <summary>
        /// Backing value for thisIndex. ApplyDataInGamePlay reuses it as the row into the stat
        /// tables for each stat in turn.
        /// </summary>
        int indexValue;
        /// <summary>
        /// Negative values are clamped to 0, so a stat of 0 (0 - 1 = -1) reads row 0, the same row
        /// as a stat of 1.
        /// </summary>
        public int thisIndex
        {
            get
            {
                return indexValue;
            }

            set
            {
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

        /// <summary>
        /// Balance in the currency a recharge will be paid with, set by the
        /// CheckBallRechargeCurrencyType methods. If the ball's currency type is neither soft nor
        /// hard, it keeps its previous value.
        /// </summary>
        private int currencyWithUser;
        /// <summary>
        /// Currency the current recharge is priced in. AutoRecharge reads it after a currency check
        /// fills it, to choose which balance to debit and which currency to report.
        /// </summary>
        public BallData.currencyTypeForRecharge priceTypeForRecharge;
        /// <summary>
        /// Ball name the currency checks look up. AutoRecharge sets it before calling them.
        /// </summary>
        private string nameOfCurrentBall;

        void Awake()
        {
            // Registers this instance so other scripts, such as MyStats at Start, reach it through
            // ballUpgradeControllerScript.
            ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript = this;
        }

        void Start()
        {
            // Cached ball data read by ApplyDataInGamePlay and the Basic fallbacks, so those paths
            // need Start to have run first.
            ballData = ClassReferencesData.instance.ballData;
        }

        // == Ball Selection ==
        public void SelectBallTierForUser(BallType thisBallType, string thisBallName)
        {
            // Two different indices are used throughout. GetIndexInDashboardList gives the slot in
            // the saved MyStash.myBalls list, while GetBallIndexInList gives the slot in a
            // database's ballInfoList.
            int index = MyBag.instance.GetIndexInDashboardList(thisBallType, thisBallName);

            databaseIndex = GetDatabaseIndex(thisBallType);

            // Physics change only while the game is running, on User_1's turn, with no ball in
            // motion. In the ready or game-over states only the texture and green zone are
            // updated, and any other state changes neither.
            if (databaseIndex >= 0 && GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.playerControllerScript.ballState != PlayerModel.BallState.Running)
            {
                // A ball with no charges left keeps its own texture but plays with the stats of
                // the first Basic ball in database slot 0.
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].chargeRemaining == 0)
                {
                    ApplyDataInGamePlay(BallType.Basic, ballData.ballDatabase[0].ballInfoList[0].ballNameText, 0);
                }
                else
                {
                    ApplyDataInGamePlay(thisBallType, thisBallName, databaseIndex);
                }
                BallCustom.instance.SetUserBallTexture(thisBallType, thisBallName);

                if (ClassReferencesUIModel.instance.canvasGamePlayScript)
                {
                    // Green zone bounds come from the selected ball, even when the Basic fallback
                    // stats were applied above.
                    ClassReferencesUIModel.instance.canvasGamePlayScript.SetGreenZoneForce(MyBag.instance.GetMinForceForGreenZone(thisBallType, thisBallName), MyBag.instance.GetMaxForceForGreenZone(thisBallType, thisBallName));
                }

            }
            else if (databaseIndex >= 0 && GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameReady && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                BallCustom.instance.SetUserBallTexture(thisBallType, thisBallName);
                if (ClassReferencesUIModel.instance.canvasGamePlayScript)
                {
                    ClassReferencesUIModel.instance.canvasGamePlayScript.SetGreenZoneForce(MyBag.instance.GetMinForceForGreenZone(thisBallType, thisBallName), MyBag.instance.GetMaxForceForGreenZone(thisBallType, thisBallName));
                }

            }
            else if (databaseIndex >= 0 && GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameOver && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                BallCustom.instance.SetUserBallTexture(thisBallType, thisBallName);

                if (ClassReferencesUIModel.instance.canvasGamePlayScript)
                {
                    ClassReferencesUIModel.instance.canvasGamePlayScript.SetGreenZoneForce(MyBag.instance.GetMinForceForGreenZone(thisBallType, thisBallName), MyBag.instance.GetMaxForceForGreenZone(thisBallType, thisBallName));
                }

            }

                // The lines from here to the save run whichever branch was taken above, including
                // when databaseIndex is -1. The choice is therefore stored in MyStats and the
                // saved profile in every case.
                MyStats.instance.currentUsingBallType = thisBallType;
                MyStats.instance.currentUsingBallName = thisBallName;
                MyStats.instance.currentIndexInDashboardList = index;

                // The type is stored as its enum name, which MyStats.GetLastSavedBallType compares
                // back against Basic and Pro.
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballType = thisBallType.ToString();
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballName = thisBallName;

                if (BallChargeDetectorForUser.instance)
                {
                    BallChargeDetectorForUser.instance.UpdateBallListForGameplay();
                }

                // The event fires after MyStats and the profile already hold the new ball, so a
                // listener reading them sees the new choice.
                EventManager.OnSelectBallToUse();

                if (ClassReferencesUIModel.instance.resultScreenScript)
                {
                    ClassReferencesUIModel.instance.resultScreenScript.PlayersBallDetails();
                }

                // Persists the profile, including the current-ball fields set above.
                DashboardManager.Instance.dashboardInfo.save(false);
            
        }

        /// <summary>
        /// Records the ball in MyStats and saves. It does not touch physics, textures or the
        /// MyStash current-ball fields.
        /// </summary>
        public void AssignBallDetails(BallType thisBallType, string thisBallName)
        {
            int index = MyBag.instance.GetIndexInDashboardList(thisBallType, thisBallName);

            MyStats.instance.currentUsingBallType = thisBallType;
            MyStats.instance.currentUsingBallName = thisBallName;
            MyStats.instance.currentIndexInDashboardList = index;

            DashboardManager.Instance.dashboardInfo.save(false);
        }

        /// <summary>
        /// Reapplies a user ball during a running game; ReduceCharge calls it after a successful
        /// recharge. Unlike SelectBallTierForUser, it does not store the selection, but it does
        /// report the ball's charge to the state recorder.
        /// </summary>
        public void ApplyBallTierForUser(BallType thisBallType, string thisBallName)
        {
            int index = MyBag.instance.GetIndexInDashboardList(thisBallType, thisBallName);
            int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);

            databaseIndex = GetDatabaseIndex(thisBallType);
            if (databaseIndex >= 0 && GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.playerControllerScript.ballState != PlayerModel.BallState.Running)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].chargeRemaining == 0)
                {
                    ApplyDataInGamePlay(BallType.Basic, ballData.ballDatabase[0].ballInfoList[0].ballNameText, 0);
                }
                else
                {
                    ApplyDataInGamePlay(thisBallType, thisBallName, databaseIndex);
                }
                BallCustom.instance.SetUserBallTexture(thisBallType, thisBallName);
            }

            // Logs User_1's current frame, turn and remaining charge for this ball to the state
            // recorder when one exists.
            if (GameStateRecorderController.instance)
            {
                GameStateRecorderController.instance.UpdateBallStats(
                ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1,
                ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1,
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].chargeRemaining);
            }

            // Green zone bounds are refreshed regardless of game state.
            if (ClassReferencesUIModel.instance.canvasGamePlayScript)
            {
                ClassReferencesUIModel.instance.canvasGamePlayScript.SetGreenZoneForce(MyBag.instance.GetMinForceForGreenZone(thisBallType, thisBallName), MyBag.instance.GetMaxForceForGreenZone(thisBallType, thisBallName));
            }
        }

        /// <summary>
        /// Works like ApplyBallTierForUser but without the GameRunning check, so stats can be
        /// applied before play begins. It also does not refresh the green zone.
        /// </summary>
        public void ApplyBallTierForUserAtGameStart(BallType thisBallType, string thisBallName)
        {
            int index = MyBag.instance.GetIndexInDashboardList(thisBallType, thisBallName);
            int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);

            databaseIndex = GetDatabaseIndex(thisBallType);
            if (databaseIndex >= 0 && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.playerControllerScript.ballState != PlayerModel.BallState.Running)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].chargeRemaining == 0)
                {
                    ApplyDataInGamePlay(BallType.Basic, ballData.ballDatabase[0].ballInfoList[0].ballNameText, 0);
                }
                else
                {
                    ApplyDataInGamePlay(thisBallType, thisBallName, databaseIndex);
                }
                BallCustom.instance.SetUserBallTexture(thisBallType, thisBallName);
            }

            // Here the recorder instance is used without a presence check, so it must exist when
            // this runs.
            GameStateRecorderController.instance.UpdateBallStats(
                ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1,
                ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1,
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].chargeRemaining);
        }

        /// <summary>
        /// Applies the opponent's ball only while User_2 is up in a running game with no ball in
        /// motion.
        /// </summary>
        public void ApplyBallTierForOpponent(BallType thisBallType, string thisBallName)
        {
            databaseIndex = GetDatabaseIndex(thisBallType);

            if (databaseIndex >= 0 && GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2 && ClassReferencesGamePlayModel.instance.playerControllerScript.ballState != PlayerModel.BallState.Running)
            {
                // In MultiPlayer the charge comes from the recorded opponent shot at User_2's
                // current frame and turn, not from the local profile, and a recorded charge of 0
                // or less falls back to the first Basic ball's stats. Other game types use the
                // passed ball's stats.
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.ballChargeRemaining <= 0)
                {
                    ApplyDataInGamePlay(BallType.Basic, ballData.ballDatabase[0].ballInfoList[0].ballNameText, 0);
                }
                else
                {
                    ApplyDataInGamePlay(thisBallType, thisBallName, databaseIndex);
                }

                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
                {
                    // MultiPlayer shows the passed ball's texture, while MultiPlayer_Bot shows the
                    // bot's dummy ball from RivalProfile instead. Other game types change no
                    // texture.
                    BallCustom.instance.SetOpponentBallTexture(thisBallType, thisBallName);
                }
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
                {
                    BallCustom.instance.SetOpponentBallTexture_Only(RivalProfile.instance.dummyBallTypeForBot, RivalProfile.instance.dummyBallNameForBot);
                }
            }
        }

        /// <summary>
        /// Does nothing when the ball is not found in its database list (index below 0). The
        /// databaseIndex parameter shadows the field, so the fallback calls' 0 is used here while
        /// the field still holds the selected ball's slot.
        /// </summary>
        private void ApplyDataInGamePlay(BallType thisBallType, string thisBallName, int databaseIndex)
        {
            int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);

            if (ballIndexInList >= 0)
            {
                // Each stat is a 1-based tier. For example, power 3 reads row 2 of
                // ballStatsValue.power for the force limits, ball mass, pin weight and pin
                // bounciness.
                thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[ballIndexInList].stats.power - 1;
                ClassReferencesGamePlayModel.instance.playerControllerScript.minimumForce = ballData.ballStatsValue.power[thisIndex].ballMinForce;
                ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce = ballData.ballStatsValue.power[thisIndex].ballMaxForce;
                ClassReferencesGamePlayModel.instance.playerControllerScript.playerRigidbody.mass = ballData.ballStatsValue.power[thisIndex].ballWeight;

                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.pinWeight = ballData.ballStatsValue.power[thisIndex].pinWeight;
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.pinPhysicsMaterial.bounciness = ballData.ballStatsValue.power[thisIndex].pinBounciness;

                // The control tier also indexes ballStatsValue.power, taking that row's ballSpin.
                thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[ballIndexInList].stats.control - 1; // Spin
                ClassReferencesGamePlayModel.instance.playerControllerScript.SetSpin(ballData.ballStatsValue.power[thisIndex].ballSpin);

                // The accuracy tier indexes the separate ballAccuracy table instead.
                thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[ballIndexInList].stats.accuracy - 1; // SpinGuideLineLength
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.SetSpinGuideLineLength(ballData.ballStatsValue.ballAccuracy[thisIndex].spinGuideLineSize);

                // Raised once, after all the stats above are set.
                EventManager.OnChangeWeightMode();
            }
        }

        /// <summary>
        /// Only Basic and Pro have database slots. Callers that apply stats skip the -1 case, while
        /// the getters below index with the result directly.
        /// </summary>
        private int GetDatabaseIndex(BallType thisBallType)
        {
            if (thisBallType == BallType.Basic)
            {
                return 0;
            }
            else if (thisBallType == BallType.Pro)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// The icon comes from ballDataReferences, whereas the color and charge getters read
        /// ballData.
        /// </summary>
        public Sprite GetBallIcon(BallType thisBallType, string thisBallName)
        {
            int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);

            return ClassReferencesData.instance.ballDataReferences.ballDatabase[GetDatabaseIndex(thisBallType)].ballInfoList[ballIndexInList].ballSprite;
        }

        public Color GetBallColor(BallType thisBallType, string thisBallName)
        {
            int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);

            return ClassReferencesData.instance.ballData.ballDatabase[GetDatabaseIndex(thisBallType)].ballInfoList[ballIndexInList].ballGlowColor;
        }

        /// <summary>
        /// Charge count a recharge refills to; MyStats also starts new Basic balls with this value.
        /// </summary>
        public int GetBallFullCharge(BallType thisBallType, string thisBallName)
        {
            int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);

            return ClassReferencesData.instance.ballData.ballDatabase[GetDatabaseIndex(thisBallType)].ballInfoList[ballIndexInList].fullCharge;
        }

        /// <summary>
        /// Uses one charge of the user's ball on User_1's turn only; opponent charges are not
        /// changed here.
        /// </summary>
        public void ReduceCharge(BallType thisBallType, string thisBallName)
        {
            int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);
            int index = MyBag.instance.GetIndexInDashboardList(thisBallType, thisBallName);

            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                // Example: a charge of 1 drops to 0. With autoRecharge "Y" and enough currency,
                // AutoRecharge refills it to fullCharge and the ball's own stats are reapplied
                // instead of the Basic fallback a zero charge would give.
                if(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].chargeRemaining > 0)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].chargeRemaining -= 1;

                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].chargeRemaining == 0 && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].autoRecharge == "Y")
                    {
                        if (AutoRecharge(thisBallType, thisBallName) == true)
                        {
                            ApplyBallTierForUser(thisBallType, thisBallName);
                        }
                    }

                }
                else if(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].chargeRemaining <= 0)
                {
                    // An already empty ball is clamped to 0. A successful recharge then spends one
                    // charge straight away, so a fullCharge of 10 leaves 9.
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].chargeRemaining = 0;

                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].autoRecharge == "Y")
                    {
                        if (AutoRecharge(thisBallType, thisBallName) == true)
                        {
                            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[index].chargeRemaining -= 1;
                            ApplyBallTierForUser(thisBallType, thisBallName);
                        }
                    }
                }

                // The charge display is refreshed on User_1's turn whether or not anything
                // changed.
                ClassReferencesUIModel.instance.canvasGamePlayScript.UpdateBallChargeDisplay();
            }
        }

        /// <summary>
        /// Reads the recharge currency for the Basic ball named by nameOfCurrentBall and loads the
        /// matching balance into currencyWithUser.
        /// </summary>
        private void CheckBallRechargeCurrencyTypeBasicBall()
        {
            priceTypeForRecharge = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[MyBag.instance.GetBallIndexInList(BallType.Basic, nameOfCurrentBall)].rechargeCurrencyOpted;

            if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
            {
                currencyWithUser = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency;
            }
            else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
            {
                currencyWithUser = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency;
            }
        }

        /// <summary>
        /// Same as the Basic check, but against database slot 1 for Pro balls.
        /// </summary>
        private void CheckBallRechargeCurrencyTypeProBall()
        {
            priceTypeForRecharge = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[MyBag.instance.GetBallIndexInList(BallType.Pro, nameOfCurrentBall)].rechargeCurrencyOpted;

            if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
            {
                currencyWithUser = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency;
            }
            else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
            {
                currencyWithUser = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency;
            }
        }

        /// <summary>
        /// Returns true when the ball was refilled. It returns false when the balance is short or
        /// the type is neither Basic nor Pro, leaving charge and currency unchanged.
        /// </summary>
        bool AutoRecharge(BallType thisBallType, string thisBallName)
        {
            int ballIndex = MyBag.instance.GetIndexInDashboardList(thisBallType, thisBallName);
            // Must be set before the currency check below, which looks the ball up by this name.
            nameOfCurrentBall = thisBallName;

            if (thisBallType == BallType.Basic)
            {
                CheckBallRechargeCurrencyTypeBasicBall();

                int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);
                int currentCleaningPriceByCurrency = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndexInList].cleaningPriceValue;

                // Example: a price of 50 against a soft balance of 120 leaves 70 and refills the
                // charge to fullCharge, while a balance of 40 returns false.
                if (currencyWithUser >= currentCleaningPriceByCurrency)
                {
                    if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
                    {
                        // The balance is debited locally before the purchase request is sent. The
                        // request's result is only logged, so the local debit stands whatever the
                        // server replies.
                        DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency -= currentCleaningPriceByCurrency;
                    }
                    else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
                    {
                        DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency -= currentCleaningPriceByCurrency;
                    }

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[ballIndex].chargeRemaining = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndexInList].fullCharge;

                    if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
                    {
                        // Reports the spend as a PURCHASE carrying the price, the currency name
                        // and an item id of BALLRECHARGE_ plus the ball name.
                        DashboardManager.Instance.SendRequest("PURCHASE", APIConst.PURCHASE_ITEMS_URL, JsonUtility.ToJson(new GetPurchaseData(currentCleaningPriceByCurrency.ToString(), Currency.SOFTCURRENCY.ToString(), "BALLRECHARGE_" + thisBallName)), result =>
                        {
                            Debug.Log("Data : " + result);
                        });
                    }
                    else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
                    {
                        DashboardManager.Instance.SendRequest("PURCHASE", APIConst.PURCHASE_ITEMS_URL, JsonUtility.ToJson(new GetPurchaseData(currentCleaningPriceByCurrency.ToString(), Currency.HARDCURRENCY.ToString(), "BALLRECHARGE_" + thisBallName)), result =>
                        {
                            Debug.Log("Data : " + result);
                        });
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (thisBallType == BallType.Pro)
            {
                // The Pro path mirrors the Basic one, reading prices and full charge from database
                // slot 1.
                CheckBallRechargeCurrencyTypeProBall();

                int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);
                int currentCleaningPriceByCurrency = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndexInList].cleaningPriceValue;

                if (currencyWithUser >= currentCleaningPriceByCurrency)
                {
                    if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
                    {
                        DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency -= currentCleaningPriceByCurrency;
                    }
                    else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
                    {
                        DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency -= currentCleaningPriceByCurrency;
                    }

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[ballIndex].chargeRemaining = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndexInList].fullCharge;

                    if (priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
                    {
                        DashboardManager.Instance.SendRequest("PURCHASE", APIConst.PURCHASE_ITEMS_URL, JsonUtility.ToJson(new GetPurchaseData(currentCleaningPriceByCurrency.ToString(), Currency.SOFTCURRENCY.ToString(), "BALLRECHARGE_" + thisBallName)), result =>
                        {
                            Debug.Log("Data : " + result);
                        });
                    }
                    else if (priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
                    {
                        DashboardManager.Instance.SendRequest("PURCHASE", APIConst.PURCHASE_ITEMS_URL, JsonUtility.ToJson(new GetPurchaseData(currentCleaningPriceByCurrency.ToString(), Currency.HARDCURRENCY.ToString(), "BALLRECHARGE_" + thisBallName)), result =>
                        {
                            Debug.Log("Data : " + result);
                        });
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
