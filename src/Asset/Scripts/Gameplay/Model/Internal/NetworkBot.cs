/*
 * Replays an opponent's recorded bowling shots in a multiplayer match. PlayTurn starts a named
 * coroutine that asks the server once for a turn's shot data. It then polls every frame until the
 * opponent database marks that turn "Y", and either handles a time-out or places the avatar, waits
 * a second, aims and throws with the recorded values. Per-turn sendCallForShotData flags in
 * CurrentMatchStatus are shared by every request path so no turn is asked for twice. Shot reads
 * use the game controller's frame_User_2 and turn_User_2, and timeOutCounter ends the game after
 * repeated time-outs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.GameStateRecorder;
using Com.Quavovel.Bowling.Network;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class NetworkBot : MonoBehaviour
    {
        bool canMoveAvatar = false;
        /// <summary>
        /// Holds the recorded shotPosition of the current opponent turn; only the avatar's X is
        /// replaced with it.
        /// </summary>
        float targetPositionInX = 0;
        /// <summary>
        /// Set in Awake to whichever NetworkBot woke last; the Ask methods call RequestForData
        /// through it, so it must be assigned before they run.
        /// </summary>
        public static NetworkBot instance;

        /// <summary>
        /// Counts time-outs since the last shot that arrived without one; cleared when a shot plays
        /// and after the game-over call.
        /// </summary>
        int timeOutCounter = 0;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Entry point for replaying a shot whose data has arrived; it returns at once and the
        /// throw happens at least one second later.
        /// </summary>
        public void MoveThrowPositionByNetworkBots()
        {
            StopMovementAndPlayShot();
        }

        /// <summary>
        /// Reads the recorded turn again at call time, so frame_User_2 and turn_User_2 must still
        /// name the turn that WaitAndPlayShot placed the avatar for.
        /// </summary>
        void TakeShotByNetworkBots()
        {
            // Local input is turned off before the replayed throw starts.
            ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
            ClassReferencesGamePlayModel.instance.gameControllerScript.PlayerIsReadyToThrowBall(GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.shotForce);
            // The swing gets zero vectors and zero for its third argument; only the recorded
            // shotForce and the Forward direction come from the record.
            ClassReferencesGamePlayModel.instance.playerControllerScript.SetSwingBehaviour(Vector3.zero, Vector3.zero, 0, GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.shotForce, PlayerModel.SwingDirection.Forward);
        }

        #region "Enable Disable MovementController"

        /// <summary>
        /// Clears the movement flag first, then starts the timed placement and throw as a
        /// coroutine.
        /// </summary>
        void StopMovementAndPlayShot()
        {
            StopAvatarMovement();
            StartCoroutine(WaitAndPlayShot());
        }

        IEnumerator WaitAndPlayShot()
        {
            targetPositionInX = GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.shotPosition;
            // Only X is replaced; Y and Z are read back from the avatar's current transform, so
            // its height and lane depth stay as they were.
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatar.transform.position = new Vector3(targetPositionInX, ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatar.transform.position.y, ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatar.transform.position.z);
            // The avatar is shown only after it has been moved, so it appears at the recorded
            // position.
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.ShowAvatar();
            // The indices are read again after this pause, so if frame_User_2 or turn_User_2
            // change during the second, the aim comes from the new turn.
            yield return new WaitForSeconds(1f);
            // The recorded shotAngle fills only the Y component; for an angle of 5 the vector is
            // (0, 5, 0).
            ClassReferencesGamePlayModel.instance.bowlingAvatarScript.SetThrowDirection(new Vector3(0, GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.shotAngle, 0));

            // The throw is taken only if User_2 is still the current user after the wait;
            // otherwise the avatar stays placed and aimed without throwing.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                TakeShotByNetworkBots();
            }
        }

        void StopAvatarMovement()
        {
            canMoveAvatar = false;
        }
        #endregion
        #region "Play Turn"

        /// <summary>
        /// Frame and turn are packed into one array because the string form of StartCoroutine
        /// passes a single argument. Stopping by name first means a new turn replaces any poll
        /// still waiting for an earlier one.
        /// </summary>
        public void PlayTurn(int thisFrame, int thisTurn)
        {
            int[] thisFrameAndTurn = { thisFrame, thisTurn };
            Debug.Log("PlayTurn Frame " + thisFrame + " Turn " + thisTurn);
            StopCoroutine("WaitAndCheckToPlayShot");
            StartCoroutine("WaitAndCheckToPlayShot", thisFrameAndTurn);
        }

        /// <summary>
        /// Sends a call-for-shot-data packet at most once per frame and turn; a later call for the
        /// same pair only logs.
        /// </summary>
        public void RequestForData(int thisFrame, int thisTurn)
        {
            Debug.Log("RequestForData  Frame " + thisFrame + " Turn " + thisTurn);
            if (!CurrentMatchStatus.instance.frameStatus[thisFrame].turnStatus[thisTurn].sendCallForShotData)
            {
                int[] thisFrameAndTurn = { thisFrame, thisTurn };
                GameStateRecorderController.TurnAttributes newTurnAttributes = new GameStateRecorderController.TurnAttributes();
                newTurnAttributes.frame = thisFrameAndTurn[0];
                newTurnAttributes.turn = thisFrameAndTurn[1];
                ServerDataController.instance.SendData(ServerDataController.instance.CreateCallForShotDataPacket(newTurnAttributes));
                // The flag is set after the send and is read by every other request path in this
                // class.
                CurrentMatchStatus.instance.frameStatus[thisFrame].turnStatus[thisTurn].sendCallForShotData = true;
            }
        }
        /// <summary>
        /// Started and stopped by name, so PlayTurn and ShowTimeOutByTimer can cancel it.
        /// </summary>
        IEnumerator WaitAndCheckToPlayShot(int[] thisFrameAndturn)
        {
            int frame = thisFrameAndturn[0];
            int turn = thisFrameAndturn[1];

            GameStateRecorderController.TurnAttributes newTurnAttributes = new GameStateRecorderController.TurnAttributes();
            newTurnAttributes.frame = frame;
            newTurnAttributes.turn = turn;

            // Requests only when the turn is neither recorded nor already requested; this uses the
            // same flag as RequestForData, so the two paths never send twice for one turn.
            if (GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[turn].isRecorded.ToString() != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[turn].sendCallForShotData)
            {
                ServerDataController.instance.SendData(ServerDataController.instance.CreateCallForShotDataPacket(newTurnAttributes));
                CurrentMatchStatus.instance.frameStatus[frame].turnStatus[turn].sendCallForShotData = true;
            }

            bool isDataRecorded = false;
            // Polls once per frame with no limit of its own. The loop ends only when isRecorded
            // reads exactly "Y", or when the coroutine is stopped by name.
            while (!isDataRecorded)
            {
                if (GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[turn].isRecorded.ToString() != "" && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[turn].isRecorded.ToString() == "Y")
                {
                    isDataRecorded = true;
                    Debug.Log("isDataRecorded " + isDataRecorded);
                }

                yield return new WaitForEndOfFrame();
            }
            // One more end-of-frame wait after the data appears, before isTimeOut and shotType are
            // read.
            yield return new WaitForEndOfFrame();

            // A recorded turn can be a time-out; in that case no shot is played and the time-out
            // counter advances.
            if (GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[turn].isTimeOut.ToString() == "Y")
            {
                ShowTimeOutByOpponent();
            }
            else
            {
                OpponentShotDataReceivedAndNoTimeOut();
                // The platform collider is set from the recorded shotType right after the replay
                // starts, which is at least one second before the throw.
                Platform.instance.SetPlatformCollider(GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[turn].shotType);
            }
            Debug.Log("WaitAndCheckToPlayShot End  frame " + frame + " Turn " + turn);
        }

        /// <summary>
        /// Resets the time-out count, stops the opponent timer and lets the ball be set before the
        /// replay starts.
        /// </summary>
        void OpponentShotDataReceivedAndNoTimeOut()
        {
            Debug.Log("OpponentShotDataReceivedAndNoTimeOut");
            timeOutCounter = 0;
            ClassReferencesUIModel.instance.inputManagerScript.StopTimerForOpponent();
            ClassReferencesUIModel.instance.inputManagerScript.userCanSetBall = true;
            MoveThrowPositionByNetworkBots();
        }

        /// <summary>
        /// The local timer ran out before data arrived. Stopping the poll by name keeps a late
        /// record from replaying the shot, and the time-out is still counted.
        /// </summary>
        public void ShowTimeOutByTimer()
        {
            StopCoroutine("WaitAndCheckToPlayShot");
            ClassReferencesUIModel.instance.inputManagerScript.userCanSetBall = false;

            ClassReferencesUIModel.instance.inputManagerScript.ActionAfterTimeOut();
            CheckForTimeOutCounter();
        }

        /// <summary>
        /// The opponent's record reported the time-out. The poll has already finished, so this
        /// stops the opponent timer through StopTimerForOpponentTimeOut instead.
        /// </summary>
        void ShowTimeOutByOpponent()
        {
            ClassReferencesUIModel.instance.inputManagerScript.userCanSetBall = false;
            ClassReferencesUIModel.instance.inputManagerScript.StopTimerForOpponentTimeOut();
            ClassReferencesUIModel.instance.inputManagerScript.ActionAfterTimeOut();
            CheckForTimeOutCounter();
        }

        void CheckForTimeOutCounter()
        {
            timeOutCounter++;

            // The first time-out makes 1 and nothing happens; the second makes 2 and, with a
            // network, leaves and resets to 0. Without a network the count keeps rising, and
            // because the test is >= 2 the next time-out with a network triggers it.
            if (timeOutCounter >= 2 && NetworkManager.instance.IsNetworkAvailable())
            {
                SocketManager.Instance.LeaveCircleByOpponentAndGameOver();
                timeOutCounter = 0;
            }
        }

        #endregion

        #region "Data"

        /// <summary>
        /// Picks from game type, current user, last-frame state and turn_User_1 which opponent turn
        /// of frame frame_User_2 to request ahead of the result. Its conditions exclude each other,
        /// so at most one turn is requested per call.
        /// </summary>
        public void AskForShotDataBeforeResult_Legacy_FirstTurn_User_1()
        {
            // The frame index is the opponent's counter, while the turn tests use turn_User_1.
            int frame = ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2;
            Debug.Log("AskForShotDataBeforeResult " + frame);

            // Any exception in these conditions, such as a null reference or an index out of
            // range, is caught and only logged, so the method never throws.
            try
            {
                //Frame is not last frame and current turn is Turn 0. 
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrame() == false && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 0 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[0].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[0].sendCallForShotData)
                {

                }

                //Not Last Frame and turn = 1
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrame() == false && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 1 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[1].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[1].sendCallForShotData)
                {
                    // User_1 on turn 1 of a non-final frame requests the opponent's turn 1 of the
                    // same frame index.
                    instance.RequestForData(frame, 1);
                }
                //Last Frame and turn = 0
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrame() == true && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 0 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[0].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[0].sendCallForShotData)
                {

                }
                //Last Frame And turn =1
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrame() == true && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 1 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[1].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[1].sendCallForShotData)
                {

                }
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrameForOpponent() == false && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 0 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[1].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[1].sendCallForShotData)
                {
                    // For example, when User_2 is current in a non-final opponent frame and
                    // turn_User_1 is 0, turn 1 of frame_User_2 is requested unless it is recorded
                    // or already asked for.
                    instance.RequestForData(frame, 1);
                }
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrameForOpponent() == true && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 1 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[2].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[2].sendCallForShotData)
                {
                    // In the opponent's last frame with turn_User_1 at 1, turn 2 is requested; it
                    // is the only branch that reaches a third turn.
                    instance.RequestForData(frame, 2);
                }
            }
            catch (System.Exception)
            {
                Debug.Log("Some NullReferences in IF statement");
            }
        }

        /// <summary>
        /// Uses the same decision table as the legacy method, and every matching case sends a
        /// request. User_1 asks for turn 0 or 1 to match turn_User_1 in final and non-final frames,
        /// and at most one turn is requested per call.
        /// </summary>
        public void AskForShotDataBeforeResult_Modern_FirstTurn_User_1()
        {
            // The frame comes from frame_User_2, as in the legacy method, while the turn is chosen
            // from turn_User_1.
            int frame = ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2;
            Debug.Log("AskForShotDataBeforeResult " + frame);

            // Failures anywhere in the conditions are swallowed and logged, as in the legacy
            // method.
            try
            {
                //Frame is not last frame and current turn is Turn 0. 
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrame() == false && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 0 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[0].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[0].sendCallForShotData)
                {
                    // User_1 is on turn 0 of a non-final frame, so the opponent's turn 0 of the
                    // same frame index is requested.
                    instance.RequestForData(frame, 0);
                }

                //Not Last Frame and turn = 1
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrame() == false && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 1 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[1].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[1].sendCallForShotData)
                {
                    instance.RequestForData(frame, 1);
                }
                //Last Frame and turn = 0
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrame() == true && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 0 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[0].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[0].sendCallForShotData)
                {
                    // User_1 is on turn 0 of the last frame, so the opponent's turn 0 is
                    // requested.
                    instance.RequestForData(frame, 0);
                }
                //Last Frame And turn =1
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrame() == true && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 1 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[1].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[1].sendCallForShotData)
                {
                    // User_1 is on turn 1 of the last frame, so the opponent's turn 1 is
                    // requested.
                    instance.RequestForData(frame, 1);
                }
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrameForOpponent() == false && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 0 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[1].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[1].sendCallForShotData)
                {
                    // User_2 is current in a non-final opponent frame with turn_User_1 at 0, so
                    // turn 1 is requested.
                    instance.RequestForData(frame, 1);
                }
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2 && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrameForOpponent() == true && ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 1 && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame].turn[2].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[frame].turnStatus[2].sendCallForShotData)
                {
                    // The opponent is in its last frame with turn_User_1 at 1, so turn 2 is
                    // requested.
                    instance.RequestForData(frame, 2);
                }
            }
            catch (System.Exception)
            {
                Debug.Log("Some NullReferences in IF statement");
            }
        }

        /// <summary>
        /// Returns at once; the requests go out over the following seconds.
        /// </summary>
        public void AskForAllShotData()
        {
            StartCoroutine(WaitAndAskForData());
        }

        IEnumerator WaitAndAskForData()
        {
            // Two seconds pass before the sweep begins.
            yield return new WaitForSeconds(2f);

            // Walks every frame and turn of the opponent database in order, and CurrentMatchStatus
            // must hold a matching entry for each. For example, 10 frames with 3 unrequested turns
            // take 2 s plus 3 s of spacing.
            for (int thisFrame_User_2 = 0; thisFrame_User_2 < GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame.Count; thisFrame_User_2++)
            {
                for (int thisTurn_User_2 = 0; thisTurn_User_2 < GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[thisFrame_User_2].turn.Count; thisTurn_User_2++)
                {
                    if (GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[thisFrame_User_2].turn[thisTurn_User_2].isRecorded != "Y" && !CurrentMatchStatus.instance.frameStatus[thisFrame_User_2].turnStatus[thisTurn_User_2].sendCallForShotData)
                    {
                        // Each request waits a second first, so missing turns are asked for one
                        // per second and not all at once.
                        yield return new WaitForSeconds(1f);
                        // RequestForData checks the flag again, so a turn requested elsewhere
                        // during the wait is not sent twice.
                        instance.RequestForData(thisFrame_User_2, thisTurn_User_2);
                    }
                    else
                    {
                        // Turns that are already recorded or already requested are only logged.
                        Debug.Log("thisFrame_User_2 " + thisFrame_User_2);
                        Debug.Log("thisTurn_User_2 " + thisTurn_User_2);
                        Debug.Log("is Recorded " + GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[thisFrame_User_2].turn[thisTurn_User_2].isRecorded);
                        Debug.Log("SendcallforData " + CurrentMatchStatus.instance.frameStatus[thisFrame_User_2].turnStatus[thisTurn_User_2].sendCallForShotData);
                    }
                }
            }

            // The coroutine ends after one more frame.
            yield return new WaitForEndOfFrame();
        }
        #endregion

        /// <summary>
        /// Reads the turn named by frame_User_2 and turn_User_2, so the value is meaningful only
        /// while those indices name a recorded opponent turn.
        /// </summary>
        public float GetSideForce()
        {
            return GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.sideForce;
        }

        /// <summary>
        /// Uses the same indices as GetSideForce; the hand type is stored on the turn itself, not
        /// inside shotRecordedState.
        /// </summary>
        public PlayerStats.HandType GetHandType()
        {
            return GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].handType;
        }
    }
}
