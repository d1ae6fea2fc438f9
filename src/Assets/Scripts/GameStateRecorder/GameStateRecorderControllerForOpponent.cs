/*
 * Rebuilds the opponent's game from incoming turn packets. Each packet carries scalar shot fields,
 * a zone number and one object state in slot 0, the same shape GetJsonOfShotZone builds.
 * ApplyPlayerShotDataInDatabase merges each packet into gameRecordedDatabaseForOpponent and marks
 * the turn complete once the summed zone numbers reach 45, also flagging CurrentMatchStatus for
 * that turn. UpdateAIDatabase later hands every stored frame to the AI engine and saves its
 * database one second afterwards.
 */
using UnityEngine;
using System.Collections;
using Com.Quavovel.Bowling.Gameplay;

namespace Com.Quavovel.GameStateRecorder
{
    public class GameStateRecorderControllerForOpponent : MonoBehaviour 
    {
        #region Variables
        /// <summary>
        /// The opponent's full game, indexed by frame and then by turn. Every frame, turn,
        /// shotRecordedState and objectState slot a packet addresses must already exist.
        /// </summary>
        public GameStateRecorderController.GameRecordedDatabase gameRecordedDatabaseForOpponent;

        /// <summary>
        /// Assigned in Awake; the last copy to wake is kept.
        /// </summary>
        public static GameStateRecorderControllerForOpponent instance { get; set; }
        #endregion

        #region User-Defined Functions
        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Merges one packet into slot [frame][turn]. A turn already marked "Y" ignores further
        /// packets, so late duplicates leave it unchanged. isRecorded is not copied from the
        /// packet; it is recomputed below from the zone total.
        /// </summary>
        public void ApplyPlayerShotDataInDatabase(GameStateRecorderController.TurnAttributes shotRecordedDatabaseTurn, int frame,int turn,int thisZone)
        {
            Debug.Log("ApplyPlayerShotDataInDatabase Frame " + frame + " Turn " + turn);
            if (gameRecordedDatabaseForOpponent.frame[frame].turn[turn].isRecorded != "Y")
            {
                if (shotRecordedDatabaseTurn != null)
                {
                    if (gameRecordedDatabaseForOpponent.frame[frame] != null)
                    {
                        if (gameRecordedDatabaseForOpponent.frame[frame].turn[turn] != null)
                        {
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].dataType = shotRecordedDatabaseTurn.dataType;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].fallenPins = shotRecordedDatabaseTurn.fallenPins;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].frame = shotRecordedDatabaseTurn.frame;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].isTimeOut = shotRecordedDatabaseTurn.isTimeOut;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotType = shotRecordedDatabaseTurn.shotType;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].turn = shotRecordedDatabaseTurn.turn;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].handType = shotRecordedDatabaseTurn.handType;

                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.ballType = shotRecordedDatabaseTurn.shotRecordedState.ballType;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.ballName = shotRecordedDatabaseTurn.shotRecordedState.ballName;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.sideForce = shotRecordedDatabaseTurn.shotRecordedState.sideForce;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.shotAngle = shotRecordedDatabaseTurn.shotRecordedState.shotAngle;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.shotForce = shotRecordedDatabaseTurn.shotRecordedState.shotForce;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.shotPosition = shotRecordedDatabaseTurn.shotRecordedState.shotPosition;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.shotSpin = shotRecordedDatabaseTurn.shotRecordedState.shotSpin;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.shotSpinPosition = shotRecordedDatabaseTurn.shotRecordedState.shotSpinPosition;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.ballInitialPosition = shotRecordedDatabaseTurn.shotRecordedState.ballInitialPosition;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.ballChargeRemaining = shotRecordedDatabaseTurn.shotRecordedState.ballChargeRemaining;

                            // This adds rather than assigns, so the stored zone is a running sum
                            // of packet zones. For example, stored 10 plus packet zone 5 gives 15,
                            // while the object state below still goes to slot 5, the packet's own
                            // zone.
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.zone += shotRecordedDatabaseTurn.shotRecordedState.zone;

                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.objectState[shotRecordedDatabaseTurn.shotRecordedState.zone].objectId = shotRecordedDatabaseTurn.shotRecordedState.objectState[0].objectId;
                            gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.objectState[shotRecordedDatabaseTurn.shotRecordedState.zone].objectStates = shotRecordedDatabaseTurn.shotRecordedState.objectState[0].objectStates;
                            Debug.Log("ApplyPlayerShotDataInDatabase Frame " + frame + " Turn " + turn + " Shotzone " + gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.zone);
                            // Completion needs the sum to equal 45 exactly; a sum that passes 45
                            // leaves the turn at "N". The match status is indexed by the frame and
                            // turn carried in the packet, not by this method's parameters.
                            if (gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotRecordedState.zone == 45)
                            {
                                gameRecordedDatabaseForOpponent.frame[frame].turn[turn].isRecorded = "Y";
                                CurrentMatchStatus.instance.frameStatus[shotRecordedDatabaseTurn.frame].turnStatus[shotRecordedDatabaseTurn.turn].receiveShotForCallData = true;
                            }
                            else
                            {
                                gameRecordedDatabaseForOpponent.frame[frame].turn[turn].isRecorded = "N";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends every frame to the AI engine in list order, then defers the save. StartCoroutine
        /// needs this component's GameObject to be active.
        /// </summary>
        public void UpdateAIDatabase()
        {
            for (int a = 0; a < gameRecordedDatabaseForOpponent.frame.Count; a++)
                Com.Quavovel.Bowling.AIEngine.AIEngineDataController.instance.UpdateFrameAIEndingeDataInDatabase(gameRecordedDatabaseForOpponent.frame[a]);
            StartCoroutine(WaitAndSaveDatabase());

        }

        /// <summary>
        /// Waits one second of scaled game time, then saves the AI database before deleting its
        /// object. Swapping these two calls would delete the object before it is saved.
        /// </summary>
        IEnumerator WaitAndSaveDatabase()
        {
            yield return new WaitForSeconds(1);
            Com.Quavovel.Bowling.AIEngine.AIEngineDatabaseReferences.instance.SaveDatabase();
            Com.Quavovel.Bowling.AIEngine.AIEngineDatabaseReferences.instance.DeleteDatabaseObject();
        }

        #endregion
    }
}
