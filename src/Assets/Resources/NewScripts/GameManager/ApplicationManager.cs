/*
 * Scene-wide singleton that handles the app going to the background and returning. On pause it
 * sends any unsent multiplayer shot data, saves and syncs dashboard data, records the pause time
 * and drops the online tracking socket. On resume it records the resume time, asks the server for
 * the current time, and from the two stamps computes elapsed seconds for the jackpot, pack, cred
 * bonus and leaderboard timers before telling those managers to advance. Timer gaps use server
 * time, while the gameplay gap uses the device UTC clock; the results are kept in public
 * properties that other classes can read.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Events;
using Debug = UnityEngine.Debug;
using GameStateRecorder = Com.Quavovel.GameStateRecorder;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Network;

/// <summary>
/// Serializable so JsonUtility.FromJsonOverwrite can fill the public fields; the field names have
/// to match the keys in the server's JSON reply.
/// </summary>
[System.Serializable]
public class GetLatestServerTime
{
    public string ServerTime;
    public string elapsedTime;
}

public class ApplicationManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several instances exist, the last one to wake wins.
    /// </summary>
    public static ApplicationManager instance;

    //Fps Controller
    public int FPS_GamePlay;
    public int FPS_Menu;
    public int FPS_GameResult;

    //Check if its pausing gameplay in time
    public bool timeDifferenceCheckForGamePlay;

    /// <summary>
    /// A single buffer reused and overwritten by every server time reply, both at pause and at
    /// resume.
    /// </summary>
    GetLatestServerTime LatestTimeFromServer = new GetLatestServerTime();
    private bool wasApplicationPaused { get; set; }

    /// <summary>
    /// Pause and resume stamps taken from server time; the timer gaps below are computed from these
    /// two.
    /// </summary>
    public System.DateTime timeAtGamePaused { get; set; }
    public System.DateTime timeAtGameUnpaused { get; set; }

    public System.DateTime timeAtGamePausedForCredBonus { get; set; }

    /// <summary>
    /// Gameplay stamps use DateTime.UtcNow, so the gameplay gap follows the device clock and not
    /// the server clock.
    /// </summary>
    public System.DateTime timeAtGamePausedForGameplay { get; set; }
    public System.DateTime timeAtGameUnpausedForGameplay{ get; set; }

    /// <summary>
    /// All values are in seconds; the jackpot, pack and credit gaps are made non-negative, while
    /// the gameplay and leaderboard gaps keep their sign.
    /// </summary>
    public double differenceInTimeForGamePlay { get; set; }
    public double differenceInTimeForCreditBonus { get; set; }
    public double differenceInTimeForJackpot { get; set; }
    public double differenceInTimeForPack { get; set; }
    public double differenceInTimeForLeaderboard { get; set; }

    private void Awake()
    {
        instance = this;
    }

    //For resuming the game
    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("OnApplicationPause " + pauseStatus);
        // On pause, shot data is sent before SyncAll and the time stamp, so anything still unsent
        // is included in the sync.
        if(pauseStatus == true)
        {
            SendRemainingPlayerShotData();
            SyncAll();
            TimeAtGamePause();
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
            {
                // Only a pause during a running game changes the network state; a pause in menus
                // leaves the connection handling alone.
                NetworkManager.instance.ActiveConnectingOnApplicationMinimize(NetworkManager.NetworkCheckArea.OnGameRunning);
            }
            //Let it always be last so that all necessary work can be done
            if (SocketManager.Instance != null)
            {
                SocketManager.Instance.DisconnectOnlineTrackingSocket();
            }
        }
        else if (pauseStatus == false)
        {
            // The resume stamp is taken before the leaderboard check and the socket reconnect, and
            // the server time callback finishes later on its own.
            TimeAtGameUnpaused();
            GameUnpausedLeaderBoardReward();
            if (SocketManager.Instance != null)
            {
                SocketManager.Instance.ConnectOnlineTrackingSocket();
                Debug.Log("OnApplicationPause Coonect " + pauseStatus);
            }
        }
    }

    private void GameUnpausedLeaderBoardReward()
    {
        // The tournament reward is fetched again only when the home screen is showing and no
        // reward is already active, so resuming elsewhere or with a reward open does not start a
        // second fetch.
        if (HomeScreen.isHomeScreenActive && !LeaderBoardRewardManager.tourementRewardIsActive)
        {
            LeaderBoardRewardManager.Instance.GetTournamentReward();
        }
    }

    private void TimeAtGamePause()
    {
        // Seeded at once from the cached server time so it holds a value even if the request below
        // fails or is slow; the reply overwrites it once it arrives.
        timeAtGamePaused = System.Convert.ToDateTime( FindLatestServerTime.latestTimeFromServer);
        if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
        {
            timeAtGamePausedForGameplay = System.DateTime.UtcNow;
            timeDifferenceCheckForGamePlay = true;
        }

        // The callback runs after the request finishes; on a parse error the message is logged and
        // the cached value set above is kept.
        DashboardManager.Instance.GetServerTimeSync(result =>
        {
            try
            {
                JsonUtility.FromJsonOverwrite(result, LatestTimeFromServer);
                timeAtGamePaused = System.Convert.ToDateTime(LatestTimeFromServer.ServerTime);
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex.Message);
            }
        });
    }

    private void TimeAtGameUnpaused()
    {
        // Stamped synchronously so the gameplay gap at the end of this method can use it without
        // waiting for the server.
        timeAtGameUnpausedForGameplay = System.DateTime.UtcNow;
        DashboardManager.Instance.GetServerTimeSync(result =>
        {
            // A reply that contains the download error marker falls back to the cached server time
            // instead of being parsed.
            if(result != null && result.Contains("Error_In_Download"))
            {
                timeAtGameUnpaused = System.Convert.ToDateTime(FindLatestServerTime.latestTimeFromServer);
            }
            else
            {
                try
                {
                    JsonUtility.FromJsonOverwrite(result, LatestTimeFromServer);
                    timeAtGameUnpaused = System.Convert.ToDateTime(LatestTimeFromServer.ServerTime);
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.Message);
                }
            }

            // Each timer is credited only while it is still running. For example, a pause at
            // 10:00:00 and a resume at 10:05:30 give 330 seconds; if the stamps come out reversed,
            // −330 is flipped to 330. The value is stored before IncreaseTimer is called, so it is
            // already in place when that call runs.
            if(JackpotManager.Instance.isJackpotTimeFinished == false)
            {
                differenceInTimeForJackpot = (timeAtGameUnpaused - timeAtGamePaused).TotalSeconds;
                if (differenceInTimeForJackpot < 0)
                {
                    differenceInTimeForJackpot = differenceInTimeForJackpot * (-1);
                }
                JackpotManager.Instance.IncreaseTimer();
            }
            if(PacksTimer.Instance.isPacksTimeFinished == false)
            {
                differenceInTimeForPack = (timeAtGameUnpaused - timeAtGamePaused).TotalSeconds;
                if (differenceInTimeForPack < 0)
                {
                    differenceInTimeForPack = differenceInTimeForPack * (-1);
                }
                PacksTimer.Instance.IncreaseTimer();
            }
            if(CredBonusCalculations.Instance.isCredBoostMaxedOut == false)
            {
                differenceInTimeForCreditBonus = (timeAtGameUnpaused - timeAtGamePaused).TotalSeconds;
                if (differenceInTimeForCreditBonus < 0)
                {
                    differenceInTimeForCreditBonus = differenceInTimeForCreditBonus * (-1);
                }
                CredBonusManager.Instance.IncreaseTimer();
            }

            	// Computed on every resume without a running-timer check, and the sign is not
            	// flipped.
            	differenceInTimeForLeaderboard = (timeAtGameUnpaused - timeAtGamePaused).TotalSeconds;
        });
        // This runs right away, not in the callback, using the two device UTC stamps; for example,
        // a pause and resume 45 seconds apart give 45.
        if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
        {
            differenceInTimeForGamePlay = (timeAtGameUnpausedForGameplay - timeAtGamePausedForGameplay).TotalSeconds;
            // Only multiplayer-type games that were paused while running tell the network manager
            // the app is back; single-player skips it.
            if (GameManager.CreateFactory().GetGameType() != GameModel.GameType.SinglePlayer && timeDifferenceCheckForGamePlay == true)
            {
                NetworkManager.instance.DeactiveConnectingOnApplicationMaximize();
            }
        }
    }

    /// <summary>
    /// Saves local dashboard data first, then pushes it to the server, so the sync sends the
    /// freshly saved state.
    /// </summary>
    public void SyncAll()
    {
        DashboardManager.Instance.dashboardInfo.save(false);
        DashboardManager.Instance.SyncWithServer();
    }

    /// <summary>
    /// In multiplayer, once the game is over on this side but not on the opponent's, and nobody has
    /// left or timed out, any recorded shot not yet marked sent is sent now; the null checks on the
    /// singletons keep a missing controller from stopping the pause handling.
    /// </summary>
    public void SendRemainingPlayerShotData()
    {
        Debug.Log("SendRemainingPlayerShotData" );

        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
        {
            if ((GameManager.CreateFactory().gameState == GameModel.GameState.GameOver) &&
                CurrentMatchStatus.instance &&
                CurrentMatchStatus.instance.isGameCompletedOnMySide &&
                !CurrentMatchStatus.instance.isGameCompletedOnOpponentSide &&
                !CurrentMatchStatus.instance.isYouLeft &&
                !CurrentMatchStatus.instance.isOpponentLeft &&
                !CurrentMatchStatus.instance.isTimeOut &&
                GameStateRecorder.GameStateRecorderControllerForOpponent.instance &&
                ServerDataController.instance)
            {
                Debug.Log("Trying to SendRemainingPlayerShotData");
                // The loop bounds come from the opponent recorder's frame and turn lists, while
                // the shot data and the recorded check come from GameStateRecorderController.
                for (int i = 0; i < GameStateRecorder.GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame.Count; i++)
                {
                    for (int j = 0; j < GameStateRecorder.GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[i].turn.Count; j++)
                    {
                        if (CurrentMatchStatus.instance.frameStatusForDataSent[i].turnStatus[j].sentShotForCallData == false && GameStateRecorder.GameStateRecorderController.instance.IsShotRecorded(i, j))
                        {
                            // Sends exactly ten payloads per shot, for zone indexes 0 through 9,
                            // before the loop breaks.
                            int k = 0;
                            while (true)
                            {
                                ServerDataController.instance.SendData(GameStateRecorder.GameStateRecorderController.instance.GetJsonOfShotZone(i, j, k));
                                k++;
                                if (k >= 10)
                                {
                                    break;
                                }
                            }
                            // Marks the shot as sent so a later pause does not send it again.
                            CurrentMatchStatus.instance.frameStatusForDataSent[i].turnStatus[j].sentShotForCallData = true;
                            Debug.Log("Data sentFrame " + i + " Trun " + j);
                        }
                    }
                }
            }
        }
    }
}
