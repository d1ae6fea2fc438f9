/*
 * Builds a per-match schedule of bonus pin placements and spawns bonus objects on the lane when a
 * player's next frame matches a scheduled entry. SelectBonusPins draws how many bonuses to place,
 * picks a pattern type for each by cumulative percentage, picks a pattern index and a free frame,
 * then sorts the list by frame. In multiplayer, the first-priority player builds the list and
 * sends it to the second player, whose copy is replaced through AssignBonusPinsFromFirstPlayer.
 * CheckForBonusPins first clears the previous bonus objects, then checks the current user's
 * pointer entry against that user's next frame; on a match it lays out the pattern grid and
 * advances the pointer. Spawned objects live in a list on the object references controller, which
 * ResetBonus and BonusObject both remove from.
 */
using UnityEngine;
using System;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using System.Collections.Generic;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class BonusController : MonoBehaviour
    {
        //Assign Data
        private BonusPlacementData bonusPlacementData;
        /// <summary>
        /// World spacing along X for each grid column; a cell at column 2 with columnFactor 0.5
        /// lands at X = 1.0. The grid origin is world zero.
        /// </summary>
        public float columnFactor;
        /// <summary>
        /// World spacing along Z for each grid row, so row 3 with rowFactor 0.4 sits at Z = 1.2.
        /// </summary>
        public float rowFactor;
        /// <summary>
        /// Scratch reference shared by ResetBonus and SetPositiveBonus; it holds only the object
        /// currently being handled.
        /// </summary>
        private GameObject newGameObject;
        /// <summary>
        /// Master switch. When false, CheckForBonusPins spawns nothing and SelectAndSendBonusPins
        /// builds no schedule.
        /// </summary>
        public bool bonusPins;

        public float bonusObjectPositionInY = 3.3f;
        /// <summary>
        /// Written by GetArenaDatabaseIndex and read only inside it during the name search.
        /// </summary>
        private String selectedArena = String.Empty;

        //Instance
        public static BonusController instance;

        /// <summary>
        /// Number of bonuses drawn by SelectBonusPins. The list can end up shorter when no free
        /// frame is found for an entry.
        /// </summary>
        public int totalNumberOfTimes;

        /// <summary>
        /// One scheduled bonus: which table to use, which pattern in it, and the frame it appears
        /// on.
        /// </summary>
        [Serializable]
        public class SelectedBonusPattern
        {
            public PinPatternType pinPatternType;
            public int frameNumber;
            public int patternIndex;
        }

        [Serializable]
        public enum PinPatternType { None,Single, Double, Triple}

        /// <summary>
        /// Sorted ascending by frameNumber after selection. Both pointers move only forward through
        /// this order.
        /// </summary>
        public List<SelectedBonusPattern> selectedBonusPattern;

        /// <summary>
        /// Index of the next entry that is checked for User_1; it advances only when that entry
        /// fires.
        /// </summary>
        private int bonusPointer_1;
        /// <summary>
        /// Index of the next entry that is checked for User_2. It walks the same list independently
        /// of bonusPointer_1.
        /// </summary>
        private int bonusPointer_2;
        BonusObject bonusObjectScript;

        void Awake()
        {
            instance = this;
        }

        //Use this for initialization
        void Start()
        {
            // SelectBonusPins, SetBounus and GetArenaDatabaseIndex read this cached asset, so they
            // need Start to have run first.
            bonusPlacementData = ClassReferencesData.instance.bonusPlacementData;
        }

        public void ResetBonus()
        {
            // Takes objects from the front of the list until it is empty. Destroy is deferred, but
            // each object leaves the list immediately.
            while (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.bonusPositiveObjectList.Count > 0)
            {
                newGameObject = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.bonusPositiveObjectList[0];
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.bonusPositiveObjectList.RemoveAt(0);
                Destroy(newGameObject);
            }
        }

        public void CheckForBonusPins()
        {
            // A failure while clearing is logged, and the bonus check below still runs.
            try
            {
                ResetBonus();
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
            // Single player is excluded here even though GetArenaDatabaseIndex has a branch for
            // it.
            if (bonusPins && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
            {
                // The entry's frame is compared with the user's frame counter plus one. For
                // example, an entry with frameNumber 4 fires when frame_User_1 is 3. Only the
                // pointer entry is compared, so later entries wait until it matches.
                if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && bonusPointer_1 < selectedBonusPattern.Count
                    && selectedBonusPattern[bonusPointer_1].frameNumber == ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1+1)
                {
                    SetBounus(selectedBonusPattern[bonusPointer_1].pinPatternType, selectedBonusPattern[bonusPointer_1].patternIndex);
                    bonusPointer_1++;
                }else
                if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2 && bonusPointer_2 < selectedBonusPattern.Count
                    && selectedBonusPattern[bonusPointer_2].frameNumber == ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2 + 1)
                {
                    SetBounus(selectedBonusPattern[bonusPointer_2].pinPatternType, selectedBonusPattern[bonusPointer_2].patternIndex);
                    bonusPointer_2++;
                }
            }
        }

        private void SetBounus(PinPatternType thisPinPatternType,int thisPattern)
        {
            // Spawning happens only when the rule engine is not Modern; under Modern this method
            // places nothing.
            if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine != BallStatsZone.RuleEngine.Modern)
            {
                int arenaPatternDatabaseIndex = GetArenaDatabaseIndex();
                // Starts from the single-pin table, so an entry typed None still lays out a
                // single-pin pattern.
                BonusPlacementData.BonusTable[] thisBonus = bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].bounusPlacementDatabaseForSinglePin;
                if (thisPinPatternType == PinPatternType.Single)
                {
                    thisBonus = bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].bounusPlacementDatabaseForSinglePin;
                }
                else if (thisPinPatternType == PinPatternType.Double)
                {
                    thisBonus = bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].bounusPlacementDatabaseForDoublePin;
                }
                else if (thisPinPatternType == PinPatternType.Triple)
                {
                    thisBonus = bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].bounusPlacementDatabaseForTriplePin;
                }
                
                // The row count comes from the chosen pattern, and the column count is fixed at
                // five to match type1 through type5.
                for (int i = 0; i < thisBonus[thisPattern].bounusRow.Length; i++)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        CheckForBonusType(thisBonus, j, i, arenaPatternDatabaseIndex, thisPattern);
                    }
                }

            }
        }

        /// <summary>
        /// In single player, returns index 0. Otherwise it returns the first entry whose arenaName
        /// exactly equals the arena manager's selected name, or 0 if none match.
        /// </summary>
        private int GetArenaDatabaseIndex()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
            {
                selectedArena = bonusPlacementData.bonusObjcectArrangementDatabeForArena[0].arenaName;
                return 0;
            }
            else
            {
                selectedArena = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaName;

                for (int i = 0; i < bonusPlacementData.bonusObjcectArrangementDatabeForArena.Length; i++)
                {
                    if (bonusPlacementData.bonusObjcectArrangementDatabeForArena[i].arenaName == selectedArena)
                    {
                        return i;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds the schedule from scratch. Random.Range with integers excludes its upper bound,
        /// so maxNumberOfTime 3 gives a count of 1 to 3, and 0 or less gives no bonuses.
        /// </summary>
        public void SelectBonusPins()
        {
            selectedBonusPattern.Clear();
            int arenaPatternDatabaseIndex = 0;
            arenaPatternDatabaseIndex = GetArenaDatabaseIndex();
            if(bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].maxNumberOfTime > 0)
            {
                totalNumberOfTimes = UnityEngine.Random.Range(1, bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].maxNumberOfTime+1);
            }
            else
            {
                totalNumberOfTimes = 0;
            }
            
            for(int i=0; i < totalNumberOfTimes; i++)
            {
                SelectedBonusPattern thisSelectedBonusPattern = new SelectedBonusPattern();
                // Rolls 0 to 99. With percentages of 50, 30 and 10, rolls 0–49 give Single, 50–79
                // give Double, 80–89 give Triple, and 90–99 leave None with patternIndex 0.
                int randomIndex = UnityEngine.Random.Range(0, 100);
                int tempIndex = 0;
                int frameNumber = 2;
                if (randomIndex < bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].singlePinPercentage)
                {
                    thisSelectedBonusPattern.pinPatternType = PinPatternType.Single;
                    tempIndex = UnityEngine.Random.Range(0, bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].bounusPlacementDatabaseForSinglePin.Length);
                    thisSelectedBonusPattern.patternIndex = tempIndex;
                }
                else if (randomIndex < bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].singlePinPercentage
                    + bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].doublePinPercentage)
                {
                    thisSelectedBonusPattern.pinPatternType = PinPatternType.Double;
                    tempIndex = UnityEngine.Random.Range(0, bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].bounusPlacementDatabaseForDoublePin.Length);
                    thisSelectedBonusPattern.patternIndex = tempIndex;
                }
                else if (randomIndex < bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].singlePinPercentage
                    + bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].doublePinPercentage
                    + bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].triplePinPercentage)
                {
                    thisSelectedBonusPattern.pinPatternType = PinPatternType.Triple;
                    tempIndex = UnityEngine.Random.Range(0, bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].bounusPlacementDatabaseForTriplePin.Length);
                    thisSelectedBonusPattern.patternIndex = tempIndex;
                }

                // The upper bound is exclusive here, so min 2 and max 8 draw frames 2 to 7. Only
                // the stepping below can reach maxAppearingFrame itself.
                frameNumber = UnityEngine.Random.Range(bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].minAppearingFrame,
                    bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].maxAppearingFrame);
                // Checks up to three frames. A taken frame steps forward by one, and a taken max
                // wraps to min. For example, with min 2 and max 5, a draw of 4 that is taken moves
                // to 5; if 5 is free, the entry goes there. If all three frames are taken, the
                // entry is dropped.
                for (int j = 0; j < 3; j++)
                {
                    if (isFrameAvailable(frameNumber))
                    {
                        if (frameNumber == bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].maxAppearingFrame)
                        {
                            frameNumber = bonusPlacementData.bonusObjcectArrangementDatabeForArena[arenaPatternDatabaseIndex].minAppearingFrame;
                        }
                        else
                        {
                            frameNumber++;
                        }
                    }
                    else
                    {
                        thisSelectedBonusPattern.frameNumber = frameNumber;
                        selectedBonusPattern.Add(thisSelectedBonusPattern);
                        break;
                    }
                }
            }
            // Orders entries by frame so the per-user pointers in CheckForBonusPins meet them in
            // play order.
            selectedBonusPattern.Sort((a, b) => a.frameNumber.CompareTo(b.frameNumber));
        }

        /// <summary>
        /// Returns true when an entry already holds the frame, so true means the frame is taken.
        /// </summary>
        private bool isFrameAvailable(int thisFrameNumber)
        {
            for (int i = 0; i < selectedBonusPattern.Count; i++)
            {
                if (selectedBonusPattern[i].frameNumber == thisFrameNumber)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps column 0–4 to type1–type5 of the given row. Any other column places nothing, and
        /// only Positive cells spawn an object.
        /// </summary>
        private void CheckForBonusType(BonusPlacementData.BonusTable[] newBonusTable, int column, int row, int arenaPatternDatabaseIndex, int thisPattern)
        {
            switch (column)
            {
                case 0:
                    if (newBonusTable[thisPattern].bounusRow[row].type1 == BonusPlacementData.BonusType.Positive)
                    {
                        SetPositiveBonus(new Vector3(column * columnFactor, bonusObjectPositionInY, row * rowFactor));
                    }
                    break;

                case 1:
                    if (newBonusTable[thisPattern].bounusRow[row].type2 == BonusPlacementData.BonusType.Positive)
                    {
                        SetPositiveBonus(new Vector3(column * columnFactor, bonusObjectPositionInY, row * rowFactor));
                    }
                    break;

                case 2:
                    if (newBonusTable[thisPattern].bounusRow[row].type3 == BonusPlacementData.BonusType.Positive)
                    {
                        SetPositiveBonus(new Vector3(column * columnFactor, bonusObjectPositionInY, row * rowFactor));
                    }
                    break;

                case 3:
                    if (newBonusTable[thisPattern].bounusRow[row].type4 == BonusPlacementData.BonusType.Positive)
                    {
                        SetPositiveBonus(new Vector3(column * columnFactor, bonusObjectPositionInY, row * rowFactor));
                    }
                    break;

                case 4:
                    if (newBonusTable[thisPattern].bounusRow[row].type5 == BonusPlacementData.BonusType.Positive)
                    {
                        SetPositiveBonus(new Vector3(column * columnFactor, bonusObjectPositionInY, row * rowFactor));
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the object, positions it, and sets its score from the current arena entry before
        /// activating it. It then registers the object so ResetBonus and BonusObject can find it.
        /// GetArenaDatabaseIndex runs again for every spawned object.
        /// </summary>
        private void SetPositiveBonus(Vector3 thisPosition)
        {
            newGameObject = ObjectGenerator.GenerateObject("Bonus/Bonus Positive");
            newGameObject.transform.position = thisPosition;
            bonusObjectScript = newGameObject.GetComponent<BonusObject>();
            bonusObjectScript.scorevalue = bonusPlacementData.bonusObjcectArrangementDatabeForArena[GetArenaDatabaseIndex()].pinScoreValue;
            newGameObject.SetActive(true);
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.bonusPositiveObjectList.Add(newGameObject);
        }

        /**
         * @brief   Select and Send Bonus Pins to the Server
         * @param   No parameters
         * @return  No return type
         */
        public void SelectAndSendBonusPins()
        {
            // Only the first-priority player builds the schedule. Against a real player it is sent
            // over the network; against a bot it stays local. Other game types build nothing.
            if (bonusPins && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
            {
                SelectBonusPins();
                SendBonusPinsToSecondPlayer();
            }
            else if (bonusPins && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
            {
                SelectBonusPins();
                Debug.Log("SelectAndSendBonusPins");
            }
        }

        private void SendBonusPinsToSecondPlayer()
        {
            // Packs the current sorted list, so this must follow SelectBonusPins.
            ServerDataController.instance.SendData(ServerDataController.instance.CreateBonusPinsDataPacket(selectedBonusPattern));
        }
        public void AssignBonusPinsFromFirstPlayer(List<SelectedBonusPattern> thisSelectedBonusPins)
        {
            // Replaces the list reference outright and leaves both pointers unchanged.
            this.selectedBonusPattern = thisSelectedBonusPins;
        }
    }
}
