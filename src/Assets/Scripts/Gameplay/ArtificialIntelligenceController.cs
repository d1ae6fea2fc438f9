/*
 * Plays an AI opponent back from a recorded game database. Shot positions, ball type, ball name
 * and whether a turn was recorded are read from aIRecordDatabase. GetRandomFrameFromDatabase
 * returns the game controller's frame_User_2 on every call, so each lookup follows the live frame
 * of the second user. The whole database, or one frame of it, can also be exported as JSON text
 * passed through CompressString.
 */
using Com.Quavovel.GameStateRecorder;
using UnityEngine;
using Com.Quavovel.Bowling.Database;
using UnityEngine.SceneManagement;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class ArtificialIntelligenceController : ArtificialIntelligenceModel
    {

        public static ArtificialIntelligenceController instance
        {
            get;
            set;
        }

        private int randomDatabaseFrame
        {
            get;
            set;
        }

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Destroys the whole GameObject carrying this controller.
        /// </summary>
        public void ResetAI()
        {
            Destroy(gameObject);    
        }

        /// <summary>
        /// Both throw-position getters read the recorded shot at the current frame and at the
        /// controller's turn_User_2.
        /// </summary>
        public float GetThrowPositionAndShotForFirstTurn()
        {
            return aIRecordDatabase.frame[GetRandomFrameFromDatabase()].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.shotPosition;
        }

        public float GetThrowPositionAndShotForSecondTurn(GameModel.ShotType previousShotType)
        {
            return aIRecordDatabase.frame[GetRandomFrameFromDatabase()].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.shotPosition;
        }

        public void SetRandomFrameFromDatabase()
        {
            randomDatabaseFrame = ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2;
        }

        public void SetRandomFrameFromDatabase(int thisFrame)
        {
            randomDatabaseFrame = thisFrame;
        }

        public int GetRandomFrameFromDatabase()
        {			
            return ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2;
        }

        public BallType GetBallType(int turn)
        {
            return aIRecordDatabase.frame[GetRandomFrameFromDatabase()].turn[turn].shotRecordedState.ballType;
        }

        public string GetBallName(int turn)
        {
            return aIRecordDatabase.frame[GetRandomFrameFromDatabase()].turn[turn].shotRecordedState.ballName;
        }

        public bool IsRecorded(int turn)
        {
            // A turn counts as recorded only when its flag is exactly Y.
            if (aIRecordDatabase.frame[GetRandomFrameFromDatabase()].turn[turn].isRecorded == "Y")
                return true;

            return false;
        }

        public string GetRecorededDatabase()
        {
            return CompressString.StringCompressor.CompressString(JsonUtility.ToJson(aIRecordDatabase));
        }

        public string GetRecorededFrame(int thisFrameNumber)
        {
            return CompressString.StringCompressor.CompressString(JsonUtility.ToJson(aIRecordDatabase.frame[thisFrameNumber]));
        }
    }
}
