/*
 * Gathers a two-player bowling match's figures into two records and posts each as JSON to the
 * game-stats URL, once at match start and once at match end; single-player games fill the records
 * but send nothing. The local player's priority (First or Second) decides which of the server's
 * player1/player2 slots receives the local figures, so every write is mirrored for the two
 * priorities. The start upload also pre-fills the end record as a quit by the local player. The
 * end methods in this file then overwrite scores, stats, jackpots and frames, but never touch the
 * winner, the credits or the quit flags. Bot matches and menu quits use a separate end method that
 * always records the AI tuning values.
 */
using UnityEngine;
using UnityEngine.Events;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Data;

public class ServerDatabase : MonoBehaviour
{
    #region Variables

    /// <summary>
    /// Set in Awake with no duplicate check, so the last ServerDatabase to wake is the one callers
    /// reach. The methods below write through it, which is this object when only one exists.
    /// </summary>
    public static ServerDatabase instance;
    /// <summary>
    /// Passed as the request name to SendRequest and also stored in each record's Action field, so
    /// the JSON itself says which phase it reports.
    /// </summary>
    const string Match_Start = "MATCH_START";
    const string Match_End = "MATCH_END";
    /// <summary>
    /// Rebuilt in Start. The record's AC initializer reads DashboardManager.Instance.dashboardInfo
    /// at construction, so that object must exist before this component's Start runs.
    /// </summary>
    public GameStatsAtStart gameStatsAtStart;
    public GameStatsAtEnd gameStatsAtEnd;
    /// <summary>
    /// Scratch value reused by CalculateTotoalNumberOfFrames for each player in turn; its starting
    /// 1 is overwritten before any read.
    /// </summary>
    int totalNumberOfFrame = 1;


    /// <summary>
    /// Flat record serialized with JsonUtility for the start upload; every value, ratings included,
    /// is sent as text.
    /// </summary>
    public class GameStatsAtStart
    {
        public string matchID, playedOn, startTime, arenaSelected, player1eloRating,
         player2eloRating, nickName1, nickName2, userID1, userID2, player2RealPerson;
        public string Action = ServerDatabase.Match_Start;
        /// <summary>
        /// Read once when the record is constructed, not when it is sent, so a later change to the
        /// dashboard's AC reaches the JSON only after the record is rebuilt.
        /// </summary>
        public string AC = DashboardManager.Instance.dashboardInfo.AC;


    }


    /// <summary>
    /// Record for the end upload, filled in stages: quit defaults at match start, then stats and
    /// frames at match end.
    /// </summary>
    public class GameStatsAtEnd
    {
        public string matchID, ballSelected1, ballSelected2, player1StrikeOuts, player2StrikeOuts,
         player1SpareOuts, player2SpareOuts, player1GutterOuts, player2GutterOuts, player1Score, player2Score, player1Quit, player2Quit, player1QuitByMenu, player2QuitByMenu, player1CurrentFrame, player2CurrentFrame, player1TimeOut, player2TimeOut,
         player1BonusPins, player2BonusPins, player1WinJackpot, player2WinJackpot, credsEarned1, credsEarned2, endTime, winnerID,
          adjustmentFactor, targetWinP, aiBallStats, randomAi, bestBall, botTargetScore, playWithFriends, ruleType, superShot;
        public string Action = ServerDatabase.Match_End;
        public string AC = DashboardManager.Instance.dashboardInfo.AC;


    }

    #endregion

    /// <summary>
    /// Registering in Awake makes the instance available to other components' Start methods,
    /// because Unity runs every Awake in a scene before any Start.
    /// </summary>
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // Most string fields start as a single space; fields left out of the reset chains stay
        // null until assigned.
        ResetGameStatsStartData();
        ResetGameStatsEndData();
    }

    #region GetGameDatafor GameStart Section
    /// <summary>
    /// Called at match start. It fills nicknames and Elo ratings into the slots given by the local
    /// priority, uploads the start record unless the game is single-player, then pre-fills the end
    /// record. If the priority is neither First nor Second, the name and rating fields keep their
    /// reset values.
    /// </summary>
    public void UpdateGameDataOnDatabaseAtGameStart()
    {
        // First priority puts the local profile in slot 1 and the opponent profile in slot 2; the
        // Second branch mirrors this. The local name comes from nickName and the opponent's from
        // PlayerName.
        if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
        {
            instance.gameStatsAtStart.nickName1 = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.nickName.ToString();
            instance.gameStatsAtStart.player1eloRating = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.EloRating.ToString();
            instance.gameStatsAtStart.nickName2 = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.PlayerName;
            instance.gameStatsAtStart.player2eloRating = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.EloRating.ToString();
        }
        else if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
        {
            instance.gameStatsAtStart.nickName1 = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.PlayerName.ToString();
            instance.gameStatsAtStart.player1eloRating = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.EloRating.ToString();
            instance.gameStatsAtStart.nickName2 = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.nickName;
            instance.gameStatsAtStart.player2eloRating = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.EloRating.ToString();
        }

        // While the local user's TotalMatches is at most the length of botData.initialMatches, the
        // opponent slot's Elo field carries that match count instead of a rating. Example: 3
        // matches, 5 initial entries and priority First put "3" in player2eloRating.
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches <= ClassReferencesData.instance.botData.initialMatches.Length && MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
        {
            instance.gameStatsAtStart.player2eloRating = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches.ToString();
        }
        else if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches <= ClassReferencesData.instance.botData.initialMatches.Length && MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
        {
            instance.gameStatsAtStart.player1eloRating = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches.ToString();
        }

        // Only non-single-player games serialize and post the record; the callback just logs the
        // server's reply.
        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
        {
            string json = JsonUtility.ToJson(gameStatsAtStart);
            Debug.Log(json.ToString());
            DashboardManager.Instance.SendRequest(Match_Start, APIConst.GAMESTATS_URL, json, delegate (string result)
            {
                Debug.Log(result);
            });
        }

        // Runs after the upload and also in single-player games, so the end record holds quit
        // defaults from the start of every match.
        UpdateDataForGameQuit();
    }
    #endregion

    #region GetGameDatafor GameOver Section
    /// <summary>
    /// Normal match-end path. It copies scores, strike, spare, gutter and bonus-pin counts and ball
    /// lists into the priority-mapped slots, then sets jackpots and AI fields, computes frames and
    /// uploads.
    /// </summary>
    public void UpdateGameDataOnDatabaseAtGameEnd()
    {
        if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
        {
            gameStatsAtEnd.player1Score = MyStats.instance.totalScore.ToString();
            gameStatsAtEnd.player2Score = RivalProfile.instance.totalScore.ToString();

            // Counters suffixed _User_1 go to the same slot as MyStats' score, and those suffixed
            // _User_2 go with RivalProfile's.
            gameStatsAtEnd.player1StrikeOuts = CurrentMatchStatus.instance.totalStrike_User_1.ToString();
            gameStatsAtEnd.player2StrikeOuts = CurrentMatchStatus.instance.totalStrike_User_2.ToString();

            gameStatsAtEnd.player1SpareOuts = CurrentMatchStatus.instance.totalSpare_User_1.ToString();
            gameStatsAtEnd.player2SpareOuts = CurrentMatchStatus.instance.totalSpare_User_2.ToString();

            gameStatsAtEnd.player1GutterOuts = CurrentMatchStatus.instance.totalGutter_User_1.ToString();
            gameStatsAtEnd.player2GutterOuts = CurrentMatchStatus.instance.totalGutter_User_2.ToString();

            gameStatsAtEnd.player1BonusPins = CurrentMatchStatus.instance.totalBonusPin_User_1.ToString();
            gameStatsAtEnd.player2BonusPins = CurrentMatchStatus.instance.totalBonusPin_User_2.ToString();

            // The local ball list follows the local slot, so it lands in ballSelected1 for First
            // and ballSelected2 for Second.
            gameStatsAtEnd.ballSelected1 = BallChargeDetectorForUser.instance.GetUserListOfBallInMatch();
            gameStatsAtEnd.ballSelected2 = BallChargeDetectorForUser.instance.GetOpponentListOfBallInMatch();

        }
        else if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
        {
            gameStatsAtEnd.player1Score = RivalProfile.instance.totalScore.ToString();
            gameStatsAtEnd.player2Score = MyStats.instance.totalScore.ToString();

            gameStatsAtEnd.player1StrikeOuts = CurrentMatchStatus.instance.totalStrike_User_2.ToString();
            gameStatsAtEnd.player2StrikeOuts = CurrentMatchStatus.instance.totalStrike_User_1.ToString();

            gameStatsAtEnd.player1SpareOuts = CurrentMatchStatus.instance.totalSpare_User_2.ToString();
            gameStatsAtEnd.player2SpareOuts = CurrentMatchStatus.instance.totalSpare_User_1.ToString();

            gameStatsAtEnd.player1GutterOuts = CurrentMatchStatus.instance.totalGutter_User_2.ToString();
            gameStatsAtEnd.player2GutterOuts = CurrentMatchStatus.instance.totalGutter_User_1.ToString();

            gameStatsAtEnd.player1BonusPins = CurrentMatchStatus.instance.totalBonusPin_User_2.ToString();
            gameStatsAtEnd.player2BonusPins = CurrentMatchStatus.instance.totalBonusPin_User_1.ToString();

            gameStatsAtEnd.ballSelected1 = BallChargeDetectorForUser.instance.GetOpponentListOfBallInMatch();
            gameStatsAtEnd.ballSelected2 = BallChargeDetectorForUser.instance.GetUserListOfBallInMatch();

        }


        // Same mapping written as conditionals. Priority Second sends jackpotAmount_User_2 to
        // player 1; any other priority, including neither value, sends _User_1 there.
        gameStatsAtEnd.player1WinJackpot = (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second ? CurrentMatchStatus.instance.jackpotAmount_User_2 : CurrentMatchStatus.instance.jackpotAmount_User_1).ToString();
        gameStatsAtEnd.player2WinJackpot = (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second ? CurrentMatchStatus.instance.jackpotAmount_User_1 : CurrentMatchStatus.instance.jackpotAmount_User_2).ToString();

        // AI tuning values apply only against a bot. Other game types send "0" in six fields,
        // while superShot keeps whatever value it already holds.
        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
        {
            SetAIVariables();
        }
        else
        {
            gameStatsAtEnd.adjustmentFactor = "0";
            gameStatsAtEnd.targetWinP = "0";
            gameStatsAtEnd.aiBallStats = "0";
            gameStatsAtEnd.randomAi = "0";
            gameStatsAtEnd.bestBall = "0";
            gameStatsAtEnd.botTargetScore = "0";
        }

        // The player who left loses their jackpot: if the opponent left, the opponent's slot is
        // zeroed; if the local player left, the local slot is. When both flags are set, only the
        // opponent branch runs.
        if (CurrentMatchStatus.instance.isOpponentLeft == true)
        {
            if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second) gameStatsAtEnd.player1WinJackpot = "0";
            else gameStatsAtEnd.player2WinJackpot = "0";
        }
        else if (CurrentMatchStatus.instance.isYouLeft == true)
        {
            if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second) gameStatsAtEnd.player2WinJackpot = "0";
            else gameStatsAtEnd.player1WinJackpot = "0";
        }

        // A first-time-user first match zeroes both jackpots. This overrides every jackpot value
        // set above, so it must stay after the leave checks.
        if (CurrentMatchStatus.instance.isFTUE_First_Match)
        {
            gameStatsAtEnd.player1WinJackpot = "0";
            gameStatsAtEnd.player2WinJackpot = "0";
        }


        // Frames are computed before serialization so they appear in the uploaded JSON.
        CalculateTotoalNumberOfFrames();

        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
        {
            string json = JsonUtility.ToJson(gameStatsAtEnd);
            Debug.Log(json.ToString());
            DashboardManager.Instance.SendRequest(Match_End, APIConst.GAMESTATS_URL, json, delegate (string result)
            {
                Debug.Log(result);
            });
        }

    }




    /// <summary>
    /// Does something only in bot matches: it flags the local slot's QuitByMenu with "Y" and then
    /// sends the bot end record. In any other game type it changes nothing.
    /// </summary>
    public void UpdateGameDataOnGameQuitByMenu()
    {
        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
        {
            if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
            {
                instance.gameStatsAtEnd.player1QuitByMenu = "Y";
            }
            else if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
            {
                instance.gameStatsAtEnd.player2QuitByMenu = "Y";
            }
            instance.UpdateGameDataOnDatabaseAtGameEnd_MatchWithBot();
        }
    }

    /// <summary>
    /// End path for bot matches and menu quits. It copies the same stats as the normal end method,
    /// but takes the jackpot from the selected arena instead of the match counters, and always runs
    /// SetAIVariables.
    /// </summary>
    public void UpdateGameDataOnDatabaseAtGameEnd_MatchWithBot()
    {
        if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
        {
            gameStatsAtEnd.player1Score = MyStats.instance.totalScore.ToString();
            gameStatsAtEnd.player2Score = RivalProfile.instance.totalScore.ToString();

            gameStatsAtEnd.player1StrikeOuts = CurrentMatchStatus.instance.totalStrike_User_1.ToString();
            gameStatsAtEnd.player2StrikeOuts = CurrentMatchStatus.instance.totalStrike_User_2.ToString();

            gameStatsAtEnd.player1SpareOuts = CurrentMatchStatus.instance.totalSpare_User_1.ToString();
            gameStatsAtEnd.player2SpareOuts = CurrentMatchStatus.instance.totalSpare_User_2.ToString();

            gameStatsAtEnd.player1GutterOuts = CurrentMatchStatus.instance.totalGutter_User_1.ToString();
            gameStatsAtEnd.player2GutterOuts = CurrentMatchStatus.instance.totalGutter_User_2.ToString();

            gameStatsAtEnd.player1BonusPins = CurrentMatchStatus.instance.totalBonusPin_User_1.ToString();
            gameStatsAtEnd.player2BonusPins = CurrentMatchStatus.instance.totalBonusPin_User_2.ToString();

            gameStatsAtEnd.ballSelected1 = BallChargeDetectorForUser.instance.GetUserListOfBallInMatch();
            gameStatsAtEnd.ballSelected2 = BallChargeDetectorForUser.instance.GetOpponentListOfBallInMatch();

        }
        else if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
        {
            gameStatsAtEnd.player1Score = RivalProfile.instance.totalScore.ToString();
            gameStatsAtEnd.player2Score = MyStats.instance.totalScore.ToString();

            gameStatsAtEnd.player1StrikeOuts = CurrentMatchStatus.instance.totalStrike_User_2.ToString();
            gameStatsAtEnd.player2StrikeOuts = CurrentMatchStatus.instance.totalStrike_User_1.ToString();

            gameStatsAtEnd.player1SpareOuts = CurrentMatchStatus.instance.totalSpare_User_2.ToString();
            gameStatsAtEnd.player2SpareOuts = CurrentMatchStatus.instance.totalSpare_User_1.ToString();

            gameStatsAtEnd.player1GutterOuts = CurrentMatchStatus.instance.totalGutter_User_2.ToString();
            gameStatsAtEnd.player2GutterOuts = CurrentMatchStatus.instance.totalGutter_User_1.ToString();

            gameStatsAtEnd.player1BonusPins = CurrentMatchStatus.instance.totalBonusPin_User_2.ToString();
            gameStatsAtEnd.player2BonusPins = CurrentMatchStatus.instance.totalBonusPin_User_1.ToString();

            gameStatsAtEnd.ballSelected1 = BallChargeDetectorForUser.instance.GetOpponentListOfBallInMatch();
            gameStatsAtEnd.ballSelected2 = BallChargeDetectorForUser.instance.GetUserListOfBallInMatch();

        }

        // The whole arena jackpot goes to the opponent's slot and "0" to the local one. Example:
        // priority First with an arena jackpot of 500 sends player1WinJackpot "0" and
        // player2WinJackpot "500".
        instance.gameStatsAtEnd.player1WinJackpot = MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second ? ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaJackpotAmount.ToString() : "0";
        instance.gameStatsAtEnd.player2WinJackpot = MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second ? "0" : ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaJackpotAmount.ToString();

        SetAIVariables();


        // As in the normal end path, a first-time-user first match zeroes both jackpots after they
        // are assigned.
        if (CurrentMatchStatus.instance.isFTUE_First_Match)
        {
            gameStatsAtEnd.player1WinJackpot = "0";
            gameStatsAtEnd.player2WinJackpot = "0";
        }


        CalculateTotoalNumberOfFrames();

        // Always true when reached from UpdateGameDataOnGameQuitByMenu, which calls this only for
        // bot matches.
        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
        {
            string json = JsonUtility.ToJson(gameStatsAtEnd);
            Debug.Log(json.ToString());
            DashboardManager.Instance.SendRequest(Match_End, APIConst.GAMESTATS_URL, json, delegate (string result)
            {
                Debug.Log(result);
            });
        }

    }

    /// <summary>
    /// Fills the AI fields from whichever rule engine the ball-stats data selects. Modern sends
    /// "NA" in place of Legacy's adjustment factor and bot target score; an engine matching neither
    /// branch leaves every AI field unchanged.
    /// </summary>
    void SetAIVariables()
    {

        if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy)
        {
            gameStatsAtEnd.adjustmentFactor = AIAlgorithm.instance.GetAdjustmentFactor().ToString();
            gameStatsAtEnd.targetWinP = AIAlgorithm.instance.GetWinPercentage().ToString();
            gameStatsAtEnd.aiBallStats = AIAlgorithm.instance.GetVirtualAIBallStats().ToString();
            gameStatsAtEnd.randomAi = AIAlgorithm.instance.GetRandomAISelection().ToString();
            gameStatsAtEnd.bestBall = MyBag.instance.GetMaxBallRatingInDashoboardList().ToString();
            gameStatsAtEnd.botTargetScore = AIAlgorithm.instance.GetTargetScore_BallStatsAlgo().ToString();
            // In this file superShot is set only here, so end uploads from non-bot matches keep
            // its reset value of a single space.
            gameStatsAtEnd.superShot = CurrentMatchStatus.instance.totalSuperShot.ToString();
        }
        else if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern)
        {
            gameStatsAtEnd.adjustmentFactor = "NA";

            gameStatsAtEnd.targetWinP = AIAlgorithmModern.instance.GetWinPercentage().ToString();
            gameStatsAtEnd.aiBallStats = AIAlgorithmModern.instance.GetVirtualAIBallStats().ToString();
            gameStatsAtEnd.randomAi = AIAlgorithmModern.instance.GetRandomAISelection().ToString();
            gameStatsAtEnd.bestBall = MyBag.instance.GetMaxBallRatingInDashoboardList().ToString();
            gameStatsAtEnd.botTargetScore = "NA";
            gameStatsAtEnd.superShot = CurrentMatchStatus.instance.totalSuperShot.ToString();
        }

    }


    /// <summary>
    /// Turns each player's frame index into a one-based count and writes it to the priority-mapped
    /// slot, subtracting one once if the count passes gameLength. Example with gameLength 10: index
    /// 9 gives 10, and index 10 gives 11, which is reduced to 10.
    /// </summary>
    void CalculateTotoalNumberOfFrames()
    {
        if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
        {
            totalNumberOfFrame = (ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1 + 1);
            if (totalNumberOfFrame > ClassReferencesGamePlayModel.instance.gameControllerScript.gameLength)
            {
                totalNumberOfFrame -= 1;
            }
            gameStatsAtEnd.player1CurrentFrame = totalNumberOfFrame.ToString();

            totalNumberOfFrame = (ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2 + 1);
            if (totalNumberOfFrame > ClassReferencesGamePlayModel.instance.gameControllerScript.gameLength)
            {
                totalNumberOfFrame -= 1;
            }
            gameStatsAtEnd.player2CurrentFrame = totalNumberOfFrame.ToString();

        }
        else if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
        {

            // Second priority writes frame_User_1 to player 2 and frame_User_2 to player 1,
            // matching the stats mapping.
            totalNumberOfFrame = (ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1 + 1);
            if (totalNumberOfFrame > ClassReferencesGamePlayModel.instance.gameControllerScript.gameLength)
            {
                totalNumberOfFrame -= 1;
            }
            gameStatsAtEnd.player2CurrentFrame = totalNumberOfFrame.ToString();

            totalNumberOfFrame = (ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2 + 1);
            if (totalNumberOfFrame > ClassReferencesGamePlayModel.instance.gameControllerScript.gameLength)
            {
                totalNumberOfFrame -= 1;
            }
            gameStatsAtEnd.player1CurrentFrame = totalNumberOfFrame.ToString();
        }
    }
    #endregion


    #region GameStart UpdateData

    /// <summary>
    /// Builds a new start record and sets its listed fields to a single space in one chained
    /// assignment; Action and AC come from the field initializers.
    /// </summary>
    void ResetGameStatsStartData()
    {
        gameStatsAtStart = new GameStatsAtStart();
        gameStatsAtStart.arenaSelected =
       gameStatsAtStart.matchID =
       gameStatsAtStart.nickName1 =
       gameStatsAtStart.nickName2 =
       gameStatsAtStart.playedOn =
       gameStatsAtStart.player1eloRating =
       gameStatsAtStart.player2eloRating =
       gameStatsAtStart.player2RealPerson =
       gameStatsAtStart.startTime =
       gameStatsAtStart.userID1 =
       gameStatsAtStart.userID2 = " ";
    }


    #endregion


    #region GameOver UpdateData
    /// <summary>
    /// Builds a new end record and blanks most fields to a single space. The credit, jackpot and
    /// ruleType fields are not in the chain and stay null until UpdateDataForGameQuit or an end
    /// method assigns them.
    /// </summary>
    void ResetGameStatsEndData()
    {
        gameStatsAtEnd = new GameStatsAtEnd();
        gameStatsAtStart.matchID =
        gameStatsAtEnd.ballSelected1 =
        gameStatsAtEnd.ballSelected2 =
        gameStatsAtEnd.endTime =
        gameStatsAtEnd.player1BonusPins =
        gameStatsAtEnd.player1Quit =
        gameStatsAtEnd.player1Score =
        gameStatsAtEnd.player1SpareOuts =
        gameStatsAtEnd.player1StrikeOuts =
        gameStatsAtEnd.player2BonusPins =
        gameStatsAtEnd.player2Quit =
        gameStatsAtEnd.player2Score =
        gameStatsAtEnd.player2SpareOuts =
        gameStatsAtEnd.player2StrikeOuts =
        gameStatsAtEnd.winnerID =
        gameStatsAtEnd.player1TimeOut =
        gameStatsAtEnd.player2TimeOut =
        gameStatsAtEnd.player1GutterOuts =
         gameStatsAtEnd.player2GutterOuts =
         gameStatsAtEnd.player1QuitByMenu =
         gameStatsAtEnd.player2QuitByMenu =
         gameStatsAtEnd.player1CurrentFrame =
         gameStatsAtEnd.player2CurrentFrame =
         gameStatsAtEnd.adjustmentFactor =
         gameStatsAtEnd.targetWinP =
         gameStatsAtEnd.aiBallStats =
         gameStatsAtEnd.randomAi =
         gameStatsAtEnd.bestBall =
         gameStatsAtEnd.botTargetScore =
         gameStatsAtEnd.playWithFriends =
         gameStatsAtEnd.superShot =" ";
    }

    /// <summary>
    /// Pre-fills the end record as a quit by the local player. The opponent becomes winnerID, the
    /// opponent is credited the final entry fee and the local player debited it, and only the local
    /// jackpot is zeroed. Example: a fee of 100 with priority First gives credsEarned2 "100" and
    /// credsEarned1 "-100".
    /// </summary>
    void UpdateDataForGameQuit()
    {
        if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
        {
            // Copies the start record's user ID as it stands now; a later change to that ID does
            // not update winnerID.
            instance.gameStatsAtEnd.winnerID = instance.gameStatsAtStart.userID2;
            instance.gameStatsAtEnd.credsEarned2 = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();
            instance.gameStatsAtEnd.credsEarned1 = "-" + ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();
            instance.gameStatsAtEnd.player1Quit = "Y";
            instance.gameStatsAtEnd.player2Quit = "N";
            instance.gameStatsAtEnd.player1TimeOut = "N";
            instance.gameStatsAtEnd.player2TimeOut = "N";
            instance.gameStatsAtEnd.player1WinJackpot = "0";
            instance.gameStatsAtEnd.player1QuitByMenu = "N";
            instance.gameStatsAtEnd.player2QuitByMenu = "N";
        }
        else if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
        {
            instance.gameStatsAtEnd.winnerID = instance.gameStatsAtStart.userID1;
            instance.gameStatsAtEnd.credsEarned1 = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();
            instance.gameStatsAtEnd.credsEarned2 = "-" + ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();
            instance.gameStatsAtEnd.player1Quit = "N";
            instance.gameStatsAtEnd.player2Quit = "Y";
            instance.gameStatsAtEnd.player1TimeOut = "N";
            instance.gameStatsAtEnd.player2TimeOut = "N";
            instance.gameStatsAtEnd.player2WinJackpot = "0";
            instance.gameStatsAtEnd.player2QuitByMenu  = "N";
            instance.gameStatsAtEnd.player1QuitByMenu = "N";

        }

        // Recorded as "Y" or "N" from the multiplayer handler's flag at the time of the start
        // upload.
        if (MultiplayerHandler.instance.playWithFriends)
        {
            instance.gameStatsAtEnd.playWithFriends = "Y";
        }
        else
        {
            instance.gameStatsAtEnd.playWithFriends = "N";
        }

        // ruleType is "C" for Legacy and "M" for Modern; any other engine value leaves it null.
        if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy)
        {
            instance.gameStatsAtEnd.ruleType = "C";
        }
        else if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern)
        {
            instance.gameStatsAtEnd.ruleType = "M";
        }
    }



    #endregion


}
