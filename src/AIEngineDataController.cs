/*
 * Keeps pools of recorded bowling frames grouped by outcome and refreshes them with the player's
 * own shots. UpdateFrameAIEndingeDataInDatabase sorts a finished frame into a category with
 * TotalTurnRecordingInFrameAndCurrentFramelist. It then picks a slot with
 * CheckForUpdateAndGetFrameIndex, overwrites that slot with the player's turns and saves it.
 * CheckUseOfFrame hands out the least-used non-blank slot and PutBackFrame returns one. Both
 * adjust the usedCounter that decides which slots get replaced. The methods share currentFrameList
 * and currentFrameStatsList, so each step works on whichever category was selected last.
 */
using Com.Quavovel.GameStateRecorder;
using Com.Quavovel.Bowling.Utils;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.CameraManage;
using static GameModel;

using UnityEngine;

namespace Com.Quavovel.Bowling.AIEngine
{
    public sealed class AIEngineDataController : MonoBehaviour
    {
        /// <summary>
        /// Singleton reference assigned in Awake; the last instance to wake wins.
        /// </summary>
        public static AIEngineDataController instance;

        GameStateRecorderController.TurnAttributes gameRecordedDatabaseForOpponent;
        GameStateRecorderController.TurnAttributes blankTurn;

        /// <summary>
        /// Frame data of the category selected last; ApplyPlayerShotDataInDatabase writes into it.
        /// </summary>
        AIEngineDatabase.FrameDatabase currentFrameList;
        /// <summary>
        /// Usage stats of the category selected last, set by classification, CheckUseOfFrame and
        /// PutBackFrame; CheckNeedForUpdate reads it, so calls on different categories must not
        /// interleave between selection and use.
        /// </summary>
        AIEngineDatabase.FrameStatsList currentFrameStatsList;

        bool needUpdate = false;

        private void Awake()
        {
            
            instance = this;
        }

        public void UpdateFrameAIEndingeDataInDatabase(GameStateRecorderController.FrameAttributes shotRecordedDatabaseFrame)
        {

            // Sets currentFrameList and currentFrameStatsList as a side effect; both stay null
            // when the frame fits no category, which the check below relies on.
            int totalTurnRecordedInThisFrame = TotalTurnRecordingInFrameAndCurrentFramelist(shotRecordedDatabaseFrame);

            int selectedFrameInCurrentList = 0;

            if (currentFrameStatsList != null)
            {
                // Computed before the needUpdate test; it returns 0 when no refresh is due, and
                // the index is then unused.
                selectedFrameInCurrentList = CheckForUpdateAndGetFrameIndex();

                // A slot is overwritten only when the category has a blank slot or one used up to
                // the maximum.
                if(currentFrameStatsList!= null && totalTurnRecordedInThisFrame>0 && currentFrameStatsList.needUpdate)
                {
                    Debug.Log(currentFrameStatsList.databaseType+ " Need Updtae");
                    // Runs before the copy so that the turn entries past the copied count are also
                    // passed through ClearTurn.
                    ClearFrameFromeAIEngineRecordedDatabase(currentFrameStatsList, currentFrameList, selectedFrameInCurrentList);

                    // Copies turns 0 to n-1, so the recorded frame needs at least 3 turns for the
                    // last frame, 2 for spares and open frames, and 1 for a strike.
                    for (int i = 0; i < totalTurnRecordedInThisFrame; i++)
                    {
                        ApplyPlayerShotDataInDatabase(currentFrameStatsList, shotRecordedDatabaseFrame.turn[i], selectedFrameInCurrentList, i);
                    }

                    // Must follow the copy, which reset this slot's counter and blank flag; the
                    // category's flag is then recomputed from the remaining slots.
                    CheckNeedForUpdate();
                    AIEngineDatabaseReferences.instance.SaveParticularFrame(selectedFrameInCurrentList);
                }
                else if (totalTurnRecordedInThisFrame > 0 && !currentFrameStatsList.needUpdate)
                {
                    Debug.Log(currentFrameStatsList.databaseType+ " is not available");
                }
                else if(totalTurnRecordedInThisFrame==0)
                {
                    // The pin total is computed only for this log message.
                    int total = shotRecordedDatabaseFrame.turn[0].fallenPins + shotRecordedDatabaseFrame.turn[1].fallenPins;
                    Debug.Log("Total Turn is 0/Frame is less than 8, total is " + total);

                }
                else if (!currentFrameStatsList.needUpdate)
                {
                    Debug.Log(currentFrameStatsList.databaseType+ " No need to update");
                }
            }
        }

        /// <summary>
        /// Returns the stored frame at the given slot without changing any usage counter; UseFrame
        /// below does the same.
        /// </summary>
        public GameStateRecorderController.FrameAttributes PickFrame(AIEngineDatabase.FrameDatabase thisCurrentFrameList, int selectedFrame)
        {
            return thisCurrentFrameList.framesList[selectedFrame].frames;
        }

        public GameStateRecorderController.FrameAttributes UseFrame( AIEngineDatabase.FrameDatabase thisCurrentFrameList, int selectedFrame)
        {
            return thisCurrentFrameList.framesList[selectedFrame].frames;
        }

        /// <summary>
        /// Chooses the least-used non-blank slot, e.g. counters [2,1,1] pick id 1 then id 2, since
        /// ties go to the later entry. The count becomes 2, and the slot is flagged for refresh
        /// once it reaches maximumUsageOfFrame. The id is reused as a list index, so each id must
        /// parse to its own position. If entry 0 is blank and no other slot is at or below its
        /// counter, entry 0 is still returned.
        /// </summary>
        public int CheckUseOfFrame(AIEngineDatabase.FrameStatsList thisCurrentFrameStatsList)
        {
            currentFrameStatsList = thisCurrentFrameStatsList;
            int leastUsedCounter = currentFrameStatsList.frameStatsList[0].usedCounter;
            int leastUsedId = int.Parse(currentFrameStatsList.frameStatsList[0].id);

            foreach (AIEngineDatabase.FrameStats frame in currentFrameStatsList.frameStatsList)
            {
                if (frame.usedCounter <= leastUsedCounter && !frame.isBlank)
                {
                    leastUsedCounter = frame.usedCounter;
                    leastUsedId = int.Parse(frame.id);
                }
            }

            // Pre-increment, so the use being handed out now counts toward the limit.
            if((++currentFrameStatsList.frameStatsList[leastUsedId].usedCounter) >= AIEngineDatabaseReferences.instance.maximumUsageOfFrame)
            {
                currentFrameStatsList.needUpdate = true;
            }

            return int.Parse(currentFrameStatsList.frameStatsList[leastUsedId].id);
        }

        /// <summary>
        /// Selects and counts a slot exactly as the single-argument overload does.
        /// </summary>
        public int CheckUseOfFrame(AIEngineDatabase.FrameStatsList thisCurrentFrameStatsList, int fallenPinsOnFirstShot)
        {
            currentFrameStatsList = thisCurrentFrameStatsList;
            int leastUsedCounter = currentFrameStatsList.frameStatsList[0].usedCounter;
            int leastUsedId = int.Parse(currentFrameStatsList.frameStatsList[0].id);

            foreach (AIEngineDatabase.FrameStats frame in currentFrameStatsList.frameStatsList)
            {
                if (frame.usedCounter <= leastUsedCounter && !frame.isBlank)
                {
                    leastUsedCounter = frame.usedCounter;
                    leastUsedId = int.Parse(frame.id);
                }
            }

            if ((++currentFrameStatsList.frameStatsList[leastUsedId].usedCounter) >= AIEngineDatabaseReferences.instance.maximumUsageOfFrame)
            {
                currentFrameStatsList.needUpdate = true;
            }
          
            return int.Parse(currentFrameStatsList.frameStatsList[leastUsedId].id);
        }

        /// <summary>
        /// Undoes one use of a slot, clamped at 0, then recomputes whether the category needs a
        /// refresh, which can clear the flag.
        /// </summary>
        public void PutBackFrame(AIEngineDatabase.FrameStatsList thisCurrentFrameStatsList, int index)
        {
            currentFrameStatsList = thisCurrentFrameStatsList;
            currentFrameStatsList.frameStatsList[index].usedCounter--;
            if(currentFrameStatsList.frameStatsList[index].usedCounter<0)
            {
                currentFrameStatsList.frameStatsList[index].usedCounter = 0;
            }
            CheckNeedForUpdate();
        }

        /// <summary>
        /// Sets the flag if any slot is blank or at or over maximumUsageOfFrame, and clears it
        /// otherwise.
        /// </summary>
        private void CheckNeedForUpdate()
        {
            currentFrameStatsList.needUpdate = false;
            foreach(AIEngineDatabase.FrameStats frame in currentFrameStatsList.frameStatsList)
            {
                if(frame.isBlank || frame.usedCounter>= AIEngineDatabaseReferences.instance.maximumUsageOfFrame)
                {
                    currentFrameStatsList.needUpdate = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns how many turns to copy: 3 for the last frame, 1 for a strike, 2 otherwise. The
        /// last-frame test comes first, so a strike or spare there still goes to the last-frame
        /// pool. The strike test comes before spare and pin totals. Open frames go by pin total,
        /// e.g. 4+4=8 uses the score-8 pool, while 3+4=7 matches none and returns 0.
        /// </summary>
        private int TotalTurnRecordingInFrameAndCurrentFramelist(GameStateRecorderController.FrameAttributes shotRecordedDatabaseFrame)
        {
            int totalTurnRecording = 0;
            // Frames appear zero-based here; with a game length of 10, frame 9 is the last.
            if (shotRecordedDatabaseFrame.turn[0].frame == ClassReferencesGamePlayModel.instance.ruleBoardScript.GetGameLength() - 1)
            {
                currentFrameList = AIEngineDatabaseReferences.instance.frameList_LastFrame;
                currentFrameStatsList = AIEngineDatabaseReferences.instance.frameList_LastFrame_CounterList;
                // Passes the chosen pool and its counter file to the shared references object
                // before any save.
                AIEngineDatabaseReferences.instance.SetParticularFrameFileSavingStats(currentFrameList, AIEngineDatabaseReferences.instance.File_Frame_Last_Counter);
                totalTurnRecording = 3;
                return totalTurnRecording;
            }
            else if (shotRecordedDatabaseFrame.turn[0].shotType == ShotType.Strike)
            {
                currentFrameList = AIEngineDatabaseReferences.instance.frameList_Score_10_Strike;
                currentFrameStatsList = AIEngineDatabaseReferences.instance.frameList_Score_10_Strike_CounterList;
                AIEngineDatabaseReferences.instance.SetParticularFrameFileSavingStats(currentFrameList, AIEngineDatabaseReferences.instance.File_Frame_Strike_Counter);
                totalTurnRecording = 1;
                return totalTurnRecording;
            }
            else if (shotRecordedDatabaseFrame.turn[1].shotType == ShotType.Spare)
            {

                currentFrameList = AIEngineDatabaseReferences.instance.frameList_Score_10_Spare;
                currentFrameStatsList = AIEngineDatabaseReferences.instance.frameList_Score_10_Spare_CounterList;
                AIEngineDatabaseReferences.instance.SetParticularFrameFileSavingStats(currentFrameList, AIEngineDatabaseReferences.instance.File_Frame_Spare_Counter);
                totalTurnRecording = 2;
                return totalTurnRecording;
            }
            else
            {
                int totalScore = shotRecordedDatabaseFrame.turn[0].fallenPins + shotRecordedDatabaseFrame.turn[1].fallenPins;
                if (totalScore == 8)
                {
                    currentFrameList = AIEngineDatabaseReferences.instance.frameList_Score_8;
                    currentFrameStatsList = AIEngineDatabaseReferences.instance.frameList_Score_8_CounterList;
                    AIEngineDatabaseReferences.instance.SetParticularFrameFileSavingStats(currentFrameList, AIEngineDatabaseReferences.instance.File_Frame_8_Counter);
                    totalTurnRecording = 2;
                    return totalTurnRecording;
                }
                else if (totalScore == 9)
                {
                    currentFrameList = AIEngineDatabaseReferences.instance.frameList_Score_9;
                    currentFrameStatsList = AIEngineDatabaseReferences.instance.frameList_Score_9_CounterList;
                    AIEngineDatabaseReferences.instance.SetParticularFrameFileSavingStats(currentFrameList, AIEngineDatabaseReferences.instance.File_Frame_9_Counter);
                    totalTurnRecording = 2;
                    return totalTurnRecording;
                }
                else if (totalScore == 6)
                {
                    currentFrameList = AIEngineDatabaseReferences.instance.frameList_Score_6;
                    currentFrameStatsList = AIEngineDatabaseReferences.instance.frameList_Score_6_CounterList;
                    AIEngineDatabaseReferences.instance.SetParticularFrameFileSavingStats(currentFrameList, AIEngineDatabaseReferences.instance.File_Frame_6_Counter);
                    totalTurnRecording = 2;
                    return totalTurnRecording;
                }
                else if (totalScore <= 5)
                {
                    currentFrameList = AIEngineDatabaseReferences.instance.frameList_Score_Less_5;
                    currentFrameStatsList = AIEngineDatabaseReferences.instance.frameList_Score_Less_5_CounterList;
                    AIEngineDatabaseReferences.instance.SetParticularFrameFileSavingStats(currentFrameList, AIEngineDatabaseReferences.instance.File_Frame_Less_5_Counter);
                    totalTurnRecording = 2;
                    return totalTurnRecording;
                }
                else
                {
                    // Totals of 7, or 10 or more without a spare mark, have no pool; the nulls
                    // make the caller skip the update.
                    currentFrameList = null;
                    currentFrameStatsList = null;
                    return 0;
                }
            }
        }
        /// <summary>
        /// Only runs when the refresh flag is set. It returns the first blank slot, or else the
        /// slot whose count is highest above the limit; e.g. counters [3,5,4] with a maximum of 3
        /// give id 1, and ties keep the earlier slot. Falls back to 0 in all other cases.
        /// </summary>
        private int CheckForUpdateAndGetFrameIndex()
        {
            int maxUsedCount = 0;
            int selectedFrameInCurrentList = 0;

            if (currentFrameStatsList.needUpdate)
            {
                foreach (AIEngineDatabase.FrameStats frame in currentFrameStatsList.frameStatsList)
                {
                    if (frame.isBlank)
                    {
                        selectedFrameInCurrentList = int.Parse(frame.id);
                        return selectedFrameInCurrentList;
                    }
                }

                foreach (AIEngineDatabase.FrameStats frame in currentFrameStatsList.frameStatsList)
                {
                    if (frame.usedCounter >= AIEngineDatabaseReferences.instance.maximumUsageOfFrame)
                    {
                        if (frame.usedCounter > maxUsedCount)
                        {
                            maxUsedCount = frame.usedCounter;
                            selectedFrameInCurrentList = int.Parse(frame.id);
                        }
                    }
                }

                // Zero means no slot reached the limit, so the fallback index 0 is returned.
                if (maxUsedCount != 0)
                {

                    return selectedFrameInCurrentList;
                }
            }
            return 0;
        }
        /// <summary>
        /// Writes field by field into currentFrameList, but updates stats in the list passed in.
        /// Both must refer to the same category.
        /// </summary>
        private void ApplyPlayerShotDataInDatabase(AIEngineDatabase.FrameStatsList thisCurrentFrameStatsList, GameStateRecorderController.TurnAttributes shotRecordedDatabaseTurn, int frameIndex, int turn)
        {
            currentFrameList.framesList[frameIndex].frames.turn[turn].dataType = shotRecordedDatabaseTurn.dataType;
            currentFrameList.framesList[frameIndex].frames.turn[turn].fallenPins = shotRecordedDatabaseTurn.fallenPins;
            currentFrameList.framesList[frameIndex].frames.turn[turn].frame = shotRecordedDatabaseTurn.frame;
            currentFrameList.framesList[frameIndex].frames.turn[turn].isTimeOut = shotRecordedDatabaseTurn.isTimeOut;
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotType = shotRecordedDatabaseTurn.shotType;
            currentFrameList.framesList[frameIndex].frames.turn[turn].turn = shotRecordedDatabaseTurn.turn;
            currentFrameList.framesList[frameIndex].frames.turn[turn].handType = shotRecordedDatabaseTurn.handType;
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.ballType = shotRecordedDatabaseTurn.shotRecordedState.ballType;
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.ballName = shotRecordedDatabaseTurn.shotRecordedState.ballName;
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.sideForce = shotRecordedDatabaseTurn.shotRecordedState.sideForce;
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.shotAngle = shotRecordedDatabaseTurn.shotRecordedState.shotAngle;
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.shotForce = shotRecordedDatabaseTurn.shotRecordedState.shotForce;
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.shotPosition = shotRecordedDatabaseTurn.shotRecordedState.shotPosition;
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.shotSpin = shotRecordedDatabaseTurn.shotRecordedState.shotSpin;
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.shotSpinPosition = shotRecordedDatabaseTurn.shotRecordedState.shotSpinPosition;
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.ballInitialPosition = shotRecordedDatabaseTurn.shotRecordedState.ballInitialPosition;
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.ballChargeRemaining = shotRecordedDatabaseTurn.shotRecordedState.ballChargeRemaining;
            // The slot's existing object-state collection is emptied before the field is assigned
            // the recorded turn's objectState.
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.objectState.Clear();
            currentFrameList.framesList[frameIndex].frames.turn[turn].shotRecordedState.objectState = shotRecordedDatabaseTurn.shotRecordedState.objectState;
            // Marks the turn entry as filled from a real recording.
            currentFrameList.framesList[frameIndex].frames.turn[turn].isRecorded = "Y";
            // Resetting the counter and clearing isBlank makes the refreshed slot the least-used
            // one for CheckUseOfFrame.
            thisCurrentFrameStatsList.frameStatsList[frameIndex].usedCounter = 0;
            thisCurrentFrameStatsList.frameStatsList[frameIndex].isBlank = false;
        }
        
        /// <summary>
        /// Loops over every turn entry in the slot, regardless of how many turns will be copied
        /// afterwards.
        /// </summary>
        public void ClearFrameFromeAIEngineRecordedDatabase(AIEngineDatabase.FrameStatsList thisCurrentFrameStatsList, AIEngineDatabase.FrameDatabase thisCurrentFrameList, int frameIndex)
        {
            for (int i = 0; i < thisCurrentFrameList.framesList[frameIndex].frames.turn.Count; i++)
            {
                ClearTurn(thisCurrentFrameList.framesList[frameIndex].frames.turn[i]);
            }
        }


        private void ClearTurn(GameStateRecorderController.TurnAttributes shotRecordedDatabaseTurn)
        {
            shotRecordedDatabaseTurn = blankTurn;
        }
    }
}
