/*
 * Sends one shot's recorded data to the server once the recorder has it. SendDataForCall starts a
 * coroutine that waits frame by frame until the shot is recorded. It then sends ten shot-zone JSON
 * packets and marks the turn as sent in CurrentMatchStatus. Finally it sets flags that the owner
 * can poll.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Utility;
using Com.Quavovel.GameStateRecorder;
using System.Collections;
using UnityEngine;

public class PlayerShotDataPacket : MonoBehaviour {
    /// <summary>
    /// dataSent, isRecorded and notAvailable show which path the coroutine took. destroyObject
    /// becomes true only at the end, one frame after the sent mark is set in CurrentMatchStatus.
    /// </summary>
    public bool dataSent = false, destroyObject = false, isRecorded = false, notAvailable = false;

    public void SendDataForCall(int thisFrame, int thisTurn) {
        StartCoroutine(WaitAndSendData(thisFrame, thisTurn));
    }

    IEnumerator WaitAndSendData(int thisFrame, int thisTurn) {
        // If the turn entry is null, the coroutine skips waiting and sending. It still falls
        // through to set sentShotForCallData and destroyObject.
        if (GameStateRecorderController.instance.gameRecordedDatabase.frame[thisFrame].turn[thisTurn] != null) {
            while (true) {
                yield return new WaitForEndOfFrame();
                if (GameStateRecorderController.instance.IsShotRecorded(thisFrame, thisTurn)) {
                    isRecorded = true;
                    yield return new WaitForEndOfFrame();
                    break;
                }
            }

            int shotZone = 0;
            
            // Sends zones 0 to 9, one SendData call each. After the tenth send, shotZone reaches
            // 10 and the loop stops.
            while (true) {
                dataSent = true;
                ServerDataController.instance.SendData(GameStateRecorderController.instance.GetJsonOfShotZone(thisFrame, thisTurn, shotZone));
                shotZone++;
                if (shotZone >= 10)
                    break;
            }

            #region debug
            Debug.Log("Data sent  frame " + thisFrame + " Turn " + thisTurn);
            #endregion debug

        } else {
            notAvailable = true;
            Debug.Log("gameRecordedDatabase is not available for frame " + thisFrame + " Turn " + thisTurn);
        }
        CurrentMatchStatus.instance.frameStatusForDataSent[thisFrame].turnStatus[thisTurn].sentShotForCallData = true;
        yield return new WaitForEndOfFrame();
        destroyObject = true;
    }
}
