/*
 * Records the local player's shots turn by turn and packages them for the opponent. Each Update
 * method takes a frame and turn index and writes one or two values into that turn's record. The
 * target record is chosen on every call: it is the AI controller's aIRecordDatabase when the game
 * is MultiPlayer_Bot with createAIDatabase on, and gameRecordedDatabase otherwise.
 * CheckForRecording fills the ball and position fields for User_1 before restarting the event
 * recording, or starts forward playback for User_2. GetJsonOfShotZone copies one turn into the
 * shared gameRecordedDatabaseForOpponent buffer, adds one zone's object state and hands the buffer
 * to the server controller to build a packet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.GameStateRecorder
{
    public class GameStateRecorderController : MonoBehaviour 
    {
        /// <summary>
        /// Static handle assigned in Awake. If several copies exist, the one whose Awake ran last
        /// is kept, and callers reading it before any Awake get null.
        /// </summary>
        public static GameStateRecorderController instance { get; set; }
        /// <summary>
        /// The local player's record, indexed by frame and then by turn. Every write needs both
        /// lists already long enough for the index, since List indexing throws
        /// ArgumentOutOfRangeException past the end.
        /// </summary>
        public GameRecordedDatabase gameRecordedDatabase;
        /// <summary>
        /// A single reusable turn that serves as the outgoing buffer. GetJsonOfShotZone overwrites
        /// it on each call, so a packet reflects only the latest call. Its shotRecordedState and at
        /// least one objectState entry must already exist.
        /// </summary>
        public TurnAttributes gameRecordedDatabaseForOpponent;

        #region User-Defined Functions
        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Stores the timeout as the string "Y" or "N" rather than a bool. The bool is mapped
        /// first, then the database is picked by the same game-type and createAIDatabase test the
        /// other Update methods use.
        /// </summary>
        public void UpdateTimeOut(int frame, int turn, bool thisValue)
        {
            if (thisValue)
            {
                // This routing test runs again on every call. If the game type or createAIDatabase
                // changes mid-match, later writes go to the other database while earlier ones stay
                // where they were.
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
                {
                    ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].isTimeOut = "Y";
                }
                else
                {
                    gameRecordedDatabase.frame[frame].turn[turn].isTimeOut = "Y";
                }
            }
            else
            {
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
                {
                    ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].isTimeOut = "N";
                }
                else
                {
                    gameRecordedDatabase.frame[frame].turn[turn].isTimeOut = "N";
                }
            }
        }

        /// <summary>
        /// CheckForRecording passes the avatar's x coordinate here, so only the horizontal
        /// component of its position is kept.
        /// </summary>
        public void UpdateShotPosition(int frame, int turn, float thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].shotRecordedState.shotPosition = thisValue;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.shotPosition = thisValue;
            }
        }

        /// <summary>
        /// Remaining ball charge is stored as an integer in the chosen turn's shot state.
        /// </summary>
        public void UpdateBallStats(int frame, int turn,int thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].shotRecordedState.ballChargeRemaining = thisValue;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.ballChargeRemaining = thisValue;
            }
        }

        /// <summary>
        /// CheckForRecording passes the player controller's world x position as the ball's starting
        /// position.
        /// </summary>
        public void UpdateBallInitialPosition(int frame, int turn,float thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].shotRecordedState.ballInitialPosition = thisValue;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.ballInitialPosition = thisValue;
            }
        }

        /// <summary>
        /// Stores the spin position alone; the spin amount goes through UpdateShotSpin.
        /// </summary>
        public void UpdateShotSpinPosition(int frame, int turn,float thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].shotRecordedState.shotSpinPosition = thisValue;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.shotSpinPosition = thisValue;
            }
        }

        /// <summary>
        /// Type and name are written together so the pair always describes the same ball.
        /// CheckForRecording passes MyStats' current ball type and name.
        /// </summary>
        public void UpdateBallTier(int frame, int turn, BallType thisBallType,string thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].shotRecordedState.ballType = thisBallType;
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].shotRecordedState.ballName = thisValue;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.ballType = thisBallType;
            	gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.ballName = thisValue;
            }
        }

        /// <summary>
        /// Angle, force and spin each have their own setter, so a caller can fill them at different
        /// moments of the throw.
        /// </summary>
        public void UpdateShotAngle(int frame, int turn, float thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].shotRecordedState.shotAngle = thisValue;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.shotAngle = thisValue;
            }
        }

        public void UpdateShotForce(int frame, int turn, float thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].shotRecordedState.shotForce = thisValue;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.shotForce = thisValue;
            }
        }

        public void UpdateShotSpin(int frame, int turn, float thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].shotRecordedState.shotSpin = thisValue;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.shotSpin = thisValue;
            }
        }

        /// <summary>
        /// Marks the turn "Y" or "N". IsShotRecorded tests for exactly "Y" but reads only
        /// gameRecordedDatabase, so a flag written to the AI database is not seen there.
        /// </summary>
        public void UpdateRecordingState(int frame, int turn, bool thisValue)
        {
            if (thisValue)
            {
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
                {
                    ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].isRecorded = "Y";
                }
                else
                {
                    gameRecordedDatabase.frame[frame].turn[turn].isRecorded = "Y";
                }
            }
            else
            {
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
                {
                    ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].isRecorded = "N";
                }
                else
                {
                    gameRecordedDatabase.frame[frame].turn[turn].isRecorded = "N";
                }
            }
        }

        /// <summary>
        /// Pin count and shot type are set in one call so both describe the same throw.
        /// </summary>
        public void UpdateFallenPinsAndShotType(int frame, int turn, int thisValue_fallenPin, GameModel.ShotType thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].fallenPins = thisValue_fallenPin;
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].shotType = thisValue;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].fallenPins = thisValue_fallenPin;
                gameRecordedDatabase.frame[frame].turn[turn].shotType = thisValue;
            }
        }

        /// <summary>
        /// Stores the sideways force of the shot in the chosen turn's shot state.
        /// </summary>
        public void UpdateSideForce(int frame, int turn, float thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].shotRecordedState.sideForce = thisValue;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.sideForce = thisValue;
            }
        }

        /// <summary>
        /// Hand type is kept on the turn itself, not inside shotRecordedState.
        /// </summary>
        public void UpdateHandType(int frame, int turn, PlayerStats.HandType thisValue)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].handType = thisValue;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].handType = thisValue;
            }
        }

        /// <summary>
        /// The first pair selects the slot and the second pair is the value stored in it.
        /// CheckForRecording passes the same indices for both, so slot frame 2, turn 1 stores
        /// frame=2, turn=1.
        /// </summary>
        public void UpdateFrameAndTurn(int frame, int turn,int thisValue_Frame,int thisValue_turn)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && QuavovelAdmin.instance.createAIDatabase)
            {
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].frame = thisValue_Frame;
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[frame].turn[turn].turn = thisValue_turn;
            }
            else
            {
                gameRecordedDatabase.frame[frame].turn[turn].frame = thisValue_Frame;
                gameRecordedDatabase.frame[frame].turn[turn].turn = thisValue_turn;
            }
        }
       
        #endregion

        #region Classes

        /// <summary>
        /// Pairs an id string with one object's recorded position and rotation lists.
        /// GetJsonOfShotZone sets the id to the zone number as text.
        /// </summary>
        [System.Serializable]
        public class ObjectState
        {
            public string objectId;
            public GameStateRecorderModel.ObjectTransform objectStates;
        }

        /// <summary>
        /// All per-shot inputs for one throw. zone and objectState are filled only by the packet
        /// path, never by the Update methods.
        /// </summary>
        [System.Serializable]
        public class ShotRecordedState
        {
            public BallType ballType;
            public string ballName;
            public int ballChargeRemaining;
            public float shotPosition;
            public float ballInitialPosition;
            public float shotAngle;
            public float shotSpinPosition;
            public float shotSpin;
            public float shotForce;
            public float sideForce;
            public int zone;
            public List<ObjectState> objectState = new List<ObjectState>();
        }

        /// <summary>
        /// One throw's record. dataType starts as "playerShotData" and isTimeOut and isRecorded as
        /// "N". shotRecordedState has no initializer, so it must be assigned before any shot field
        /// is written.
        /// </summary>
        [System.Serializable]
        public class TurnAttributes
        {
            public string dataType = "playerShotData";
            public int frame;
            public int turn;
            public int fallenPins;
            public string isTimeOut = "N";
            public PlayerStats.HandType handType;
            public GameModel.ShotType shotType;
            public string isRecorded = "N";

            public ShotRecordedState shotRecordedState;
        }

        /// <summary>
        /// One frame's throws, addressed by list index, plus the frame's total score.
        /// </summary>
        [System.Serializable]
        public class FrameAttributes
        {
            public List<TurnAttributes> turn;
            public int totalScore;
        }

        /// <summary>
        /// The whole game: frames by index, plus rating and total fields that no method here
        /// writes.
        /// </summary>
        [System.Serializable]
        public class GameRecordedDatabase
        {
            public List<FrameAttributes> frame;
            public int ELORating;
            public int totalScore;
        }

        /// <summary>
        /// Holds a single frame rather than a list of frames.
        /// </summary>
        [System.Serializable]
        public class SuperShotDatabase
        {
            public FrameAttributes frame;
        }

        /// <summary>
        /// Reacts to the current user. For User_1 with recordShot set, it fills the turn at
        /// frame_User_1/turn_User_1 and restarts recording. For User_2 it starts forward playback.
        /// In every other case it does nothing.
        /// </summary>
        public void CheckForRecording()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.gameControllerScript.recordShot)
            {
                // The turn's fields are written before ClearRecording and StartGameRecording run,
                // so they are in place before the new recording begins.
                UpdateBallTier(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1,MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
                UpdateShotPosition(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1,ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatarPosition.x);
                UpdateBallInitialPosition(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1,ClassReferencesGamePlayModel.instance.playerControllerScript.transform.position.x);
                UpdateFrameAndTurn(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1);
                EventManager.ClearRecording();
                EventManager.StartGameRecording();

            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                EventManager.PlayRecordingForward();
            }
        }

        /// <summary>
        /// Builds the outgoing packet for one zone of a turn. For example, with thisZone 3: the
        /// scalar fields are copied into the buffer, its zone becomes 3, the local objectState[3]
        /// gets objectId "3", and buffer slot 0 receives that id plus a reference to slot 3's
        /// transform lists, since ObjectTransform is a class. The local list needs more than
        /// thisZone entries. The source is always gameRecordedDatabase, whichever database the
        /// Update methods wrote to.
        /// </summary>
        public string GetJsonOfShotZone(int frame,int turn,int thisZone)
        {
            CreateTurnAttributes(frame, turn);
            gameRecordedDatabaseForOpponent.shotRecordedState.zone = thisZone;
            gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.objectState[thisZone].objectId = thisZone.ToString();
            gameRecordedDatabaseForOpponent.shotRecordedState.objectState[0].objectId = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.objectState[thisZone].objectId;
            gameRecordedDatabaseForOpponent.shotRecordedState.objectState[0].objectStates = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.objectState[thisZone].objectStates;
            return ServerDataController.instance.CreateShotDataPacket(gameRecordedDatabaseForOpponent);
        }

        /// <summary>
        /// Copies every scalar turn and shot field into the existing buffer but leaves zone and
        /// objectState alone, because the caller sets those next. It creates no objects, so the
        /// buffer's shotRecordedState must already exist.
        /// </summary>
        private void CreateTurnAttributes(int frame,int turn)
        {
            gameRecordedDatabaseForOpponent.dataType = gameRecordedDatabase.frame[frame].turn[turn].dataType;
            gameRecordedDatabaseForOpponent.fallenPins = gameRecordedDatabase.frame[frame].turn[turn].fallenPins;
            gameRecordedDatabaseForOpponent.frame = gameRecordedDatabase.frame[frame].turn[turn].frame;
            gameRecordedDatabaseForOpponent.isRecorded = gameRecordedDatabase.frame[frame].turn[turn].isRecorded;
            gameRecordedDatabaseForOpponent.isTimeOut = gameRecordedDatabase.frame[frame].turn[turn].isTimeOut;
            gameRecordedDatabaseForOpponent.shotType = gameRecordedDatabase.frame[frame].turn[turn].shotType;
            gameRecordedDatabaseForOpponent.turn = gameRecordedDatabase.frame[frame].turn[turn].turn;
            gameRecordedDatabaseForOpponent.handType = gameRecordedDatabase.frame[frame].turn[turn].handType;

            gameRecordedDatabaseForOpponent.shotRecordedState.ballType = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.ballType;
            gameRecordedDatabaseForOpponent.shotRecordedState.ballName = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.ballName;
            gameRecordedDatabaseForOpponent.shotRecordedState.sideForce = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.sideForce;
            gameRecordedDatabaseForOpponent.shotRecordedState.shotAngle = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.shotAngle;
            gameRecordedDatabaseForOpponent.shotRecordedState.shotForce = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.shotForce;
            gameRecordedDatabaseForOpponent.shotRecordedState.shotPosition = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.shotPosition;
            gameRecordedDatabaseForOpponent.shotRecordedState.shotSpin = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.shotSpin;
            gameRecordedDatabaseForOpponent.shotRecordedState.shotSpinPosition = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.shotSpinPosition;
            gameRecordedDatabaseForOpponent.shotRecordedState.ballInitialPosition = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.ballInitialPosition;
            gameRecordedDatabaseForOpponent.shotRecordedState.ballChargeRemaining = gameRecordedDatabase.frame[frame].turn[turn].shotRecordedState.ballChargeRemaining;
        }

        /// <summary>
        /// Returns true only for an exact "Y". "N", null or any other string gives false.
        /// </summary>
        public bool IsShotRecorded(int frame,int turn)
        {
            if (gameRecordedDatabase.frame[frame].turn[turn].isRecorded == "Y")
            {
                return true;
            }
            return false;
        }

        #endregion

       public void UpdateAIDatabase()
        {
        }

        IEnumerator WaitAndSaveDatabase()
        {
            yield return new WaitForSeconds(1);
            Com.Quavovel.Bowling.AIEngine.AIEngineDatabaseReferences.instance.SaveDatabase();
            Com.Quavovel.Bowling.AIEngine.AIEngineDatabaseReferences.instance.DeleteDatabaseObject();
            Debug.Log("Copy component of AI Databse - Save And Delete");
        }
    }
}
