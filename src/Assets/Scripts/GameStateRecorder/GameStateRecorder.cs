/*
 * Records and replays the position and rotation of one bowling object, driven by EventManager
 * events and stepped in FixedUpdate. Starting a recording makes each physics step append the
 * transform to the local objectState lists. Completing it copies those lists into a shared
 * database slot chosen by frame_User_1, turn_User_1 and this object's id, then empties them.
 * Playing forward sizes the replay from the opponent's or the bot's stored lists and writes one
 * stored sample back to the transform per step until the longer list runs out. Objects whose id is
 * 9 or less after GetID are handled as pins, which record and replay only while the player is
 * under the recording area.
 */
using Com.Quavovel.Bowling.Gameplay;
using System;
using UnityEngine;

namespace Com.Quavovel.GameStateRecorder
{
    /// <summary>
    /// Relies on state from GameStateRecorderModel: canRecordState, canPlayRecordedStateForward and
    /// commandToPlayForward pick what each FixedUpdate does, listPointer is the sample index during
    /// playback, and the three length fields bound playback.
    /// </summary>
    public class GameStateRecorder : GameStateRecorderModel
    {
        /// <summary>
        /// newPosition here and newRotation below hold the transform value read on the current
        /// recording step, overwritten each step before being appended.
        /// </summary>
        Vector3 newPosition;
        Vector3 filteredPosition;
        Quaternion newRotation;
        Quaternion filterRotation;
        /// <summary>
        /// Copies the id from the component that matches this object's tag, then lowers it by one
        /// so it can index objectState in the databases and drive isPin. With no matching tag, id
        /// keeps whatever value it already had and is still lowered.
        /// </summary>
        void GetID()
        {
            if (this.gameObject.tag == "Pin")
            {
                id = gameObject.GetComponent<CollisionDetector>().pinScript.id;
            }
            else if (this.gameObject.tag == "Player")
            {
                id = ClassReferencesGamePlayModel.instance.playerControllerScript.id;
            }
            else if (this.gameObject.tag == "PlayerMeshParent")
            {
                id = ClassReferencesGamePlayModel.instance.playerMeshParent.id;
            }
            else if (this.gameObject.tag == "PlayerMesh")
            {
                id = ClassReferencesGamePlayModel.instance.playerMeshScript.id;
            }

            // Example: a source id of 10 becomes 9, which isPin still treats as a pin, while 11
            // becomes 10 and is not.
            id -= 1; // Convention used instead of 0-9
            
        }

        /// <summary>
        /// Each enable subscribes all six handlers and reads id again, so id is set before any
        /// later event reaches SetListLength or PushRecordedDataToDatabase.
        /// </summary>
        void OnEnable()
        {
            EventManager.OnStartRecording += RecordObjectState;
            EventManager.OnRecordingCompleted += StopRecordingObjectState;
            EventManager.OnRecordingClear += ClearObjectState;
            EventManager.OnPlayRecordingForward += PlayForward;
            EventManager.OnPlayRecordingBackward += PlayBackward;
            EventManager.OnPlayRecordingCompleted += PlayRecordingCompleted;
            GetID();
        }
        /// <summary>
        /// Unsubscribing mirrors OnEnable so a disabled object gets no events.
        /// RecordingCompletedForThisObject then stops recording and playback without pushing, so
        /// samples from an interrupted recording stay only in the local lists.
        /// </summary>
        void OnDisable()
        {
            EventManager.OnStartRecording -= RecordObjectState;
            EventManager.OnRecordingCompleted -= StopRecordingObjectState;
            EventManager.OnRecordingClear -= ClearObjectState;
            EventManager.OnPlayRecordingForward -= PlayForward;
            EventManager.OnPlayRecordingBackward -= PlayBackward;
            EventManager.OnPlayRecordingCompleted -= PlayRecordingCompleted;
            RecordingCompletedForThisObject();
        }
        /// <summary>
        /// Empties only the local capture lists; data already pushed to a database is untouched.
        /// </summary>
        void ClearObjectState()
        {
            objectState.objectPosition.Clear();
            objectState.objectRotation.Clear();
        }
        /// <summary>
        /// Handler for OnStartRecording; from the next FixedUpdate each step appends a sample. The
        /// local lists are not cleared here, as clearing is left to ClearObjectState and
        /// PushRecordedDataToDatabase.
        /// </summary>
        void RecordObjectState()
        {
            ResetRecorder();
            canRecordState = true;
        }
        /// <summary>
        /// Handler for OnRecordingCompleted: stops recording and forward playback, then pushes the
        /// captured samples, which also clears the local lists.
        /// </summary>
        public void StopRecordingObjectState()
        {
            ResetRecorder();
            canRecordState = false;
            canPlayRecordedStateForward = false;
            PushRecordedDataToDatabase();
        }
        /// <summary>
        /// Same stop as StopRecordingObjectState but with no push, so captured samples stay in the
        /// local lists.
        /// </summary>
        public void RecordingCompletedForThisObject()
        {
            ResetRecorder();
            canRecordState = false;
            canPlayRecordedStateForward = false;
        }
        void PlayForward()
        {
            // Must run before SetListLength, because it zeroes the lengths that SetListLength then
            // fills in.
            ResetRecorder();
            canRecordState = false;
            SetListLength();
            // Playback reads the sample at listPointer, so it starts from the first one.
            listPointer = 0;
            // Can play recorded state forward directly
            if (isPin() == false)
            {   
                canPlayRecordedStateForward = true;
            }
            else // Play pin position only when ball has come under 'R' area
            {
                // FixedUpdate turns this into canPlayRecordedStateForward on the first step where
                // the player is under the recording area, and resets listPointer there.
                commandToPlayForward = true;
            }
        }
        /// <summary>
        /// Takes the sample counts for this object's id from the stored shot to replay: the bot
        /// database at the frame from GetRandomFrameFromDatabase in MultiPlayer_Bot, or the
        /// opponent database at frame_User_2 in MultiPlayer, both at turn_User_2. Any other game
        /// type leaves the lengths at zero from ResetRecorder, so no playback step runs.
        /// </summary>
        void SetListLength()
        {
            if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                listOfPositionLength = ArtificialIntelligenceController.instance.aIRecordDatabase.frame[ArtificialIntelligenceController.instance.GetRandomFrameFromDatabase()].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectPosition.Count;
                listOfRotationLength = ArtificialIntelligenceController.instance.aIRecordDatabase.frame[ArtificialIntelligenceController.instance.GetRandomFrameFromDatabase()].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectRotation.Count;
            }
            else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
            {
                listOfPositionLength = GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectPosition.Count;
                listOfRotationLength = GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectRotation.Count;
            }

            // listLength is the larger count; for example 120 positions and 118 rotations give
            // 120, and the last two steps then set position only.
            listLength = listOfPositionLength <= listOfRotationLength ? listOfRotationLength : listOfPositionLength;
        }
        void PlayBackward()
        {

        }
        /// <summary>
        /// Ends forward playback, including a pin still waiting for the recording area. listPointer
        /// is left where it stopped; the next PlayForward sets it back to 0.
        /// </summary>
        public void PlayRecordingCompleted()
        {
            ResetRecorder();
            canPlayRecordedStateForward = false;
            commandToPlayForward = false;
        }
        /// <summary>
        /// Samples are taken and replayed once per physics step, so one list entry stands for one
        /// fixed timestep. Recording is checked first and takes priority over playback when both
        /// flags are set.
        /// </summary>
        void FixedUpdate()
        {
            // Releases a waiting pin: once the player is under the recording area, playback starts
            // from sample 0.
            if (commandToPlayForward && isPin() && ClassReferencesGamePlayModel.instance.playerControllerScript.UnderRecordingArea())
            {
                canPlayRecordedStateForward = true;
                commandToPlayForward = false;
                listPointer = 0;
            }

            if (canRecordState)
            {
                // Non-pins capture on every step; pins capture only while the player is under the
                // recording area, so a pin's list can be shorter than a non-pin's for the same
                // shot.
                if (recordPosition && isPin() == false)
                {
                    //position from transform
                    newPosition = transform.position;
                    objectState.objectPosition.Add(newPosition);
                }
                else if(recordPosition && isPin() && ClassReferencesGamePlayModel.instance.playerControllerScript.UnderRecordingArea())
                {
                    //position from transform
                    newPosition = transform.position;
                    objectState.objectPosition.Add(newPosition);
                }

                if (recordRotation && isPin() == false)
                {
                    //rotation from transform
                    newRotation = transform.rotation;
                    //save the rotation
                    objectState.objectRotation.Add(newRotation);
                }
                else if(recordRotation && isPin() && ClassReferencesGamePlayModel.instance.playerControllerScript.UnderRecordingArea())
                {
                    //rotation from transform
                    newRotation = transform.rotation;
                    //save the rotation
                    objectState.objectRotation.Add(newRotation);
                }
                
                // Advances even on steps where a pin captured nothing; appending uses Add, so the
                // stored samples do not depend on this counter.
                listPointer += 1;
            }
            else if (canPlayRecordedStateForward && listPointer < listLength)
            {
                // Position and rotation are each checked against their own length, so when one
                // list runs out the other keeps playing until listLength.
                if (recordPosition && listPointer < listOfPositionLength && isPin() == false)
                {
                    //assigning the recorded list of positions to the new position
                    if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
                    {
                        // A list index past its end throws ArgumentOutOfRangeException, which
                        // derives from ArgumentException and is caught here: playback is ended for
                        // the following steps and the error is logged. Other exception types are
                        // not caught.
                        try
                        {
                            // The frame index is fetched again from GetRandomFrameFromDatabase on
                            // every step.
                            transform.position = ArtificialIntelligenceController.instance.aIRecordDatabase.frame[ArtificialIntelligenceController.instance.GetRandomFrameFromDatabase()].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectPosition[listPointer];
                        }
                        catch (ArgumentException e)
                        {
                            PlayRecordingCompleted();
                            Debug.Log(gameObject.name + " " + e);
                        }
                    }
                    else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
                    {
                        try
                        {
                            transform.position = GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectPosition[listPointer];
                        }
                        catch (ArgumentException e)
                        {
                            PlayRecordingCompleted();
                            Debug.Log(gameObject.name + " " + e);
                        }
                    }
                }
                else if(recordPosition && listPointer < listOfPositionLength && isPin() && ClassReferencesGamePlayModel.instance.playerControllerScript.UnderRecordingArea())
                {
                    //assigning the recorded list of positions to the new position
                    if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
                    {
                        try
                        {
                            transform.position = ArtificialIntelligenceController.instance.aIRecordDatabase.frame[ArtificialIntelligenceController.instance.GetRandomFrameFromDatabase()].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectPosition[listPointer];
                        }
                        catch (ArgumentException e)
                        {
                            PlayRecordingCompleted();
                            Debug.Log(gameObject.name + " " + e);
                        }
                    }
                    else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
                    {
                        try
                        {
                            transform.position = GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectPosition[listPointer];
                        }
                        catch (ArgumentException e)
                        {
                            PlayRecordingCompleted();
                            Debug.Log(gameObject.name + " " + e);
                        }
                    }
                }


                // Rotation playback mirrors the position branches above, guarded by
                // listOfRotationLength instead.
                if (recordRotation && listPointer < listOfRotationLength && isPin()== false)
                {
                    //assigning the recorded list of rotations to the new rotation
                    if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
                    {
                        try
                        {
                            transform.rotation = ArtificialIntelligenceController.instance.aIRecordDatabase.frame[ArtificialIntelligenceController.instance.GetRandomFrameFromDatabase()].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectRotation[listPointer];
                        }
                        catch (ArgumentException e)
                        {
                            PlayRecordingCompleted();
                            Debug.Log(gameObject.name + " " + e);
                        }
                    }
                    else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
                    {
                        try
                        {
                            transform.rotation = GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectRotation[listPointer];
                        }
                        catch (ArgumentException e)
                        {
                            PlayRecordingCompleted();
                            Debug.Log(gameObject.name + " " + e);
                        }
                    }
                }
                else if(recordRotation && listPointer < listOfRotationLength && isPin() && ClassReferencesGamePlayModel.instance.playerControllerScript.UnderRecordingArea())
                {
                    //assigning the recorded list of rotations to the new rotation
                    if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
                    {
                        try
                        {
                            transform.rotation = ArtificialIntelligenceController.instance.aIRecordDatabase.frame[ArtificialIntelligenceController.instance.GetRandomFrameFromDatabase()].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectRotation[listPointer];
                        }
                        catch (ArgumentException e)
                        {
                            PlayRecordingCompleted();
                            Debug.Log(gameObject.name + " " + e);
                        }
                    }
                    else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
                    {
                        try
                        {
                            transform.rotation = GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.objectState[id].objectStates.objectRotation[listPointer];
                        }
                        catch (ArgumentException e)
                        {
                            PlayRecordingCompleted();
                            Debug.Log(gameObject.name + " " + e);
                        }
                    }

                }

                // Advances even when a pin was not moved because the player was outside the
                // recording area, so those samples are skipped rather than delayed.
                listPointer += 1;

                // Example: with listLength 120, the step that plays sample 119 raises listPointer
                // to 120 and ends playback.
                if (listPointer >= listLength)
                {
                    PlayRecordingCompleted();
                }
            }
        }
        /// <summary>
        /// Writes into the slot at frame_User_1, turn_User_1 and id: the bot database when
        /// QuavovelAdmin's createAIDatabase is set in a MultiPlayer_Bot game, otherwise
        /// GameStateRecorderController's database. Samples are appended with Add, so anything
        /// already in that slot stays in front of them.
        /// </summary>
        private void PushRecordedDataToDatabase()
        {
            if(QuavovelAdmin.instance.createAIDatabase && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1].shotRecordedState.objectState[id].objectId = id.ToString();
            }
            else
            {
                GameStateRecorderController.instance.gameRecordedDatabase.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1].shotRecordedState.objectState[id].objectId = id.ToString();
            }

            // Lengths are recomputed from the local lists because StopRecordingObjectState has
            // just zeroed them.
            listOfPositionLength = objectState.objectPosition.Count;
            listOfRotationLength = objectState.objectRotation.Count;
            listLength = listOfPositionLength <= listOfRotationLength ? listOfRotationLength : listOfPositionLength;

            // Looping to the longer count with a check per list copies both lists fully even when
            // their counts differ.
            for (int c = 0; c < listLength; c++)
            {
                // A list whose record flag is off is not copied, leaving that database list as it
                // was.
                if (recordPosition && c < listOfPositionLength)
                {
                    if(QuavovelAdmin.instance.createAIDatabase && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
                    {
                        ArtificialIntelligenceController.instance.aIRecordDatabase.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1].shotRecordedState.objectState[id].objectStates.objectPosition.Add(objectState.objectPosition[c]);
                    }
                    else
                    {
                        GameStateRecorderController.instance.gameRecordedDatabase.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1].shotRecordedState.objectState[id].objectStates.objectPosition.Add(objectState.objectPosition[c]);
                    }
                }

                if (recordRotation && c < listOfRotationLength)
                {
                    if(QuavovelAdmin.instance.createAIDatabase && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
                    {
                        ArtificialIntelligenceController.instance.aIRecordDatabase.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1].shotRecordedState.objectState[id].objectStates.objectRotation.Add(objectState.objectRotation[c]);
                    }
                    else
                    {
                        GameStateRecorderController.instance.gameRecordedDatabase.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1].shotRecordedState.objectState[id].objectStates.objectRotation.Add(objectState.objectRotation[c]);
                    }
                }
            }

            // Resets and clears only after the copy, since the loop reads both local lists and
            // their counts.
            ResetRecorder();
            ClearObjectState();
        }
        /// <summary>
        /// Zeroes the three lengths and drops a pending pin start, but leaves listPointer and the
        /// other flags to the caller, which sets the flags it needs right after.
        /// </summary>
        void ResetRecorder()
        {
            listLength = 0;
            listOfPositionLength = 0;
            listOfRotationLength = 0;
            commandToPlayForward = false;
        }
        /// <summary>
        /// Relies on GetID having lowered id: any id of 9 or below, negatives included, counts as a
        /// pin.
        /// </summary>
        bool isPin()
        {
            if(id <= 9)
            {
                return true;
            }

            return false;
        }
    }
}
