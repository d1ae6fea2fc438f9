/*
 * Drives the gameplay side of starting and ending a bowling match and records each match's
 * outcome. Awake registers this component in the shared ClassReferencesGamePlayModel holder, and
 * MakeGameReady then starts play and hides the lobby screens. Each public game-over entry point
 * (opponent left, scores compared, tie, local player left) first records a result type through the
 * GameManager factory. For the multiplayer modes it also updates progression, AI data and
 * ServerDatabase.gameStatsAtEnd. It then shows the game-over view, ends the game, deactivates the
 * platform environment and logs the result screen. The private helpers map the local player's
 * priority (First or Second) onto the user ID 1 or 2 slots of the server stats.
 */
namespace Com.Quavovel.Bowling.Gameplay
{
    using Com.Quavovel.Bowling.Data;
    using Com.Quavovel.Bowling.GameUI;
    using UnityEngine;

    public class GameView : MonoBehaviour
    {
        /// <summary>
        /// Holds the board type chosen by SetGameLength, which writes it through the registered
        /// instance rather than through this reference directly.
        /// </summary>
        public RuleEngineModel.RuleBoardType gameLength;
        public GameObject canvasRoot;

        private void Awake()
        {
            // Unity runs every active object's Awake before any Start, so other scripts can find
            // this view through the holder from their own Start.
            ClassReferencesGamePlayModel.instance.gameViewScript = this;
        }

        private void Start()
        {
            canvasRoot.SetActive(true);
        }

        public void MakeGameReady()
        {
            // The controller is readied first; each screen is then hidden only if it is assigned,
            // because an unassigned Unity object reference tests false.
            ClassReferencesGamePlayModel.instance.gameControllerScript.GameReady();
            if (ClassReferencesUIModel.instance.uIModelnewScript.findRivalScreen)
            { ClassReferencesUIModel.instance.uIModelnewScript.findRivalScreen.SetActive(false); }
            if (ClassReferencesUIModel.instance.uIModelnewScript.practiceModeScreen)
            { ClassReferencesUIModel.instance.uIModelnewScript.practiceModeScreen.SetActive(false); }
        }

        public void GameOverViewOnOpponentLeft()
        {
            // The won result is recorded for every game type, including single player, before the
            // multiplayer-only server bookkeeping.
            GameManager.CreateFactory().SetGameResultType_Won();
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                // OpponetLeft_Game_Won repeats this game-type check and sets the won result a
                // second time.
                OpponetLeft_Game_Won();
            }
            ClassReferencesUIModel.instance.uIViewScript.GameOverView();
            ClassReferencesGamePlayModel.instance.gameControllerScript.EndGame();
            Debug.Log("DeactivateEnvironment");
            // The shared tail follows: result view, EndGame, environment off and analytics screen
            // log, in that order.
            PlatformEnvironment.instance.DeactivateEnvironment();
            GoogleAnalyticsV4.instance.LogScreen(" Game Result Screen");
        }
        //On Game Over 
        public void GameOverOnMatchOver()
        {
            // Single player goes to PracticeOver, which records no result type or server stats
            // here.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
            {
                PracticeOver();
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                // The three comparisons cover every ordering of the two totals. For example, 150
                // against 142 gives a win, 142 against 150 a loss, and 150 against 150 a tie.
                if (MyStats.instance.totalScore > RivalProfile.instance.totalScore)
                {
                    GameResult_Won();
                }
                else if (MyStats.instance.totalScore < RivalProfile.instance.totalScore)
                {
                    GameResult_Lost();
                }
                else if (MyStats.instance.totalScore == RivalProfile.instance.totalScore)
                {
                    GameResult_Tie();
                }
            }
            // This tail runs for every game type, including a type matching none of the branches
            // above.
            ClassReferencesUIModel.instance.uIViewScript.GameOverView();
            ClassReferencesGamePlayModel.instance.gameControllerScript.EndGame();
            PlatformEnvironment.instance.DeactivateEnvironment();
            GoogleAnalyticsV4.instance.LogScreen(" Game Result Screen");
        }

        /// <summary>
        /// Declares a tie unconditionally, without comparing scores, and then runs the same tail as
        /// GameOverOnMatchOver.
        /// </summary>
        public void OnGameTie()
        {
            GameResult_Tie();
            ClassReferencesUIModel.instance.uIViewScript.GameOverView();
            ClassReferencesGamePlayModel.instance.gameControllerScript.EndGame();
            PlatformEnvironment.instance.DeactivateEnvironment();
            GoogleAnalyticsV4.instance.LogScreen(" Game Result Screen");
        }
        //On Left from Game
        public void GameOverViewWhenYouLeft()
        {
            // GameOver is called here before EndGame, which the other game-over paths do not do.
            GameManager.CreateFactory().SetGameResultType_Lost();
            ClassReferencesGamePlayModel.instance.gameControllerScript.GameOver();
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                // The flag is set before the lost progression runs. This path writes nothing to
                // gameStatsAtEnd.
                GameResult.instance.isYouLeft = true;
                GameResult.instance.ResultProgressionAtGameLost();
            }
            ClassReferencesUIModel.instance.uIViewScript.GameOverView();
            ClassReferencesGamePlayModel.instance.gameControllerScript.EndGame();
            PlatformEnvironment.instance.DeactivateEnvironment();
            GoogleAnalyticsV4.instance.LogScreen(" Game Result Screen");
        }

        private void PracticeOver()
        {
            string BallId = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.ballTier.ToString(); //Ball id is kind of no longer used
        }

        /// <summary>
        /// Used only from the multiplayer branch of GameOverOnMatchOver. MultiPlayer also refreshes
        /// the AI engine database, while MultiPlayer_Bot only updates the legacy recent status and
        /// progression.
        /// </summary>
        private void GameResult_Won()
        {
            GameManager.CreateFactory().SetGameResultType_Won();
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
            {
                AIAlgorithm.instance.UpdateRecentGameStatus_Legacy();
                ClassReferencesGamePlayModel.instance.gameControllerScript.UpdateAIEngineDatabase(); //this will become useless too but still have to update the data.
                GameResult.instance.ResultProgressionAtGameWon();
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                AIAlgorithm.instance.UpdateRecentGameStatus_Legacy();
                GameResult.instance.ResultProgressionAtGameWon();
            }

            // Priority First means the local player occupies slot 1. The winner's credits are the
            // arena fee and the loser's are the same text prefixed with "-", so a fee of 50 gives
            // "50" and "-50". Neither quit flag is set.
            if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
            {
                // A priority other than First or Second leaves gameStatsAtEnd untouched.
                ServerDatabase.instance.gameStatsAtEnd.winnerID = ServerDatabase.instance.gameStatsAtStart.userID1;
                ServerDatabase.instance.gameStatsAtEnd.credsEarned1 = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString(); //winners ka creds earned
                ServerDatabase.instance.gameStatsAtEnd.credsEarned2 = "-" + ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();
                ServerDatabase.instance.gameStatsAtEnd.player1Quit = "N";
                ServerDatabase.instance.gameStatsAtEnd.player2Quit = "N";
            }
            else if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
            {
                ServerDatabase.instance.gameStatsAtEnd.winnerID = ServerDatabase.instance.gameStatsAtStart.userID2;
                ServerDatabase.instance.gameStatsAtEnd.credsEarned2 = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();//winners ka creds earned
                ServerDatabase.instance.gameStatsAtEnd.credsEarned1 = "-" + ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();
                ServerDatabase.instance.gameStatsAtEnd.player1Quit = "N";
                ServerDatabase.instance.gameStatsAtEnd.player2Quit = "N";
            }
        }

        /// <summary>
        /// Mirrors GameResult_Won with the slots swapped, so the winner is the opponent's slot.
        /// </summary>
        private void GameResult_Lost()
        {
            GameManager.CreateFactory().SetGameResultType_Lost();
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
            {
                AIAlgorithm.instance.UpdateRecentGameStatus_Legacy();
                ClassReferencesGamePlayModel.instance.gameControllerScript.UpdateAIEngineDatabase();
                GameResult.instance.ResultProgressionAtGameLost();
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                AIAlgorithm.instance.UpdateRecentGameStatus_Legacy();
                GameResult.instance.ResultProgressionAtGameLost();
            }

            //Update server database on your loss.
            if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
            {
                // As First, losing makes userID2 the winner and gives slot 2 the positive fee.
                ServerDatabase.instance.gameStatsAtEnd.winnerID = ServerDatabase.instance.gameStatsAtStart.userID2;
                ServerDatabase.instance.gameStatsAtEnd.credsEarned2 = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString(); //winners ka creds earned
                ServerDatabase.instance.gameStatsAtEnd.credsEarned1 = "-" + ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();
                ServerDatabase.instance.gameStatsAtEnd.player1Quit = "N";
                ServerDatabase.instance.gameStatsAtEnd.player2Quit = "N";
            }
            else if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
            {
                // As Second, losing makes userID1 the winner and gives slot 1 the positive fee.
                ServerDatabase.instance.gameStatsAtEnd.winnerID = ServerDatabase.instance.gameStatsAtStart.userID1;
                ServerDatabase.instance.gameStatsAtEnd.credsEarned1 = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();//winners ka creds earned
                ServerDatabase.instance.gameStatsAtEnd.credsEarned2 = "-" + ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();
                ServerDatabase.instance.gameStatsAtEnd.player1Quit = "N";
                ServerDatabase.instance.gameStatsAtEnd.player2Quit = "N";
            }
        }

        /// <summary>
        /// Same game-type split as the win and loss helpers, with tie progression.
        /// </summary>
        private void GameResult_Tie()
        {
            GameManager.CreateFactory().SetGameResultType_Tie();
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
            {
                AIAlgorithm.instance.UpdateRecentGameStatus_Legacy();
                ClassReferencesGamePlayModel.instance.gameControllerScript.UpdateAIEngineDatabase();
                GameResult.instance.ResultProgressionAtGameTie();
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                AIAlgorithm.instance.UpdateRecentGameStatus_Legacy();
                GameResult.instance.ResultProgressionAtGameTie();
            }

            // Both priority branches write identical values: no winner ("N"), both credits "0" and
            // no quitter.
            if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
            {
                ServerDatabase.instance.gameStatsAtEnd.winnerID = "N";
                ServerDatabase.instance.gameStatsAtEnd.player1Quit = "N";
                ServerDatabase.instance.gameStatsAtEnd.player2Quit = "N";
                ServerDatabase.instance.gameStatsAtEnd.credsEarned2 = "0";//winners ka creds earned
                ServerDatabase.instance.gameStatsAtEnd.credsEarned1 = "0";
            }
            else if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
            {
                ServerDatabase.instance.gameStatsAtEnd.winnerID = "N";
                ServerDatabase.instance.gameStatsAtEnd.player1Quit = "N";
                ServerDatabase.instance.gameStatsAtEnd.player2Quit = "N";
                ServerDatabase.instance.gameStatsAtEnd.credsEarned2 = "0";//winners ka creds earned
                ServerDatabase.instance.gameStatsAtEnd.credsEarned1 = "0";
            }
        }

        /// <summary>
        /// Records a win caused by the opponent quitting. The opponent's slot gets the quit flag
        /// "Y", and the fee transfer matches a normal win.
        /// </summary>
        private void OpponetLeft_Game_Won()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                // As First the opponent is slot 2, so player2Quit is "Y". As Second the opponent
                // is slot 1, so player1Quit is "Y".
                if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.First)
                {
                    ServerDatabase.instance.gameStatsAtEnd.winnerID = ServerDatabase.instance.gameStatsAtStart.userID1;
                    ServerDatabase.instance.gameStatsAtEnd.credsEarned1 = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString(); //winners ka creds earned
                    ServerDatabase.instance.gameStatsAtEnd.credsEarned2 = "-" + ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();
                    ServerDatabase.instance.gameStatsAtEnd.player1Quit = "N";
                    ServerDatabase.instance.gameStatsAtEnd.player2Quit = "Y";
                }
                else if (MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
                {
                    ServerDatabase.instance.gameStatsAtEnd.winnerID = ServerDatabase.instance.gameStatsAtStart.userID2;
                    ServerDatabase.instance.gameStatsAtEnd.credsEarned1 = "-" + ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();
                    ServerDatabase.instance.gameStatsAtEnd.credsEarned2 = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFinalEntryFee.ToString();//winners ka creds earned
                    ServerDatabase.instance.gameStatsAtEnd.player1Quit = "Y";
                    ServerDatabase.instance.gameStatsAtEnd.player2Quit = "N";
                }

                // The server stats are written before the result type and progression. Unlike
                // GameResult_Won, this path calls UpdateWinningPercentage instead of
                // UpdateRecentGameStatus_Legacy and UpdateAIEngineDatabase.
                GameManager.CreateFactory().SetGameResultType_Won();
                GameResult.instance.ResultProgressionAtGameWon();

                AIAlgorithm.instance.UpdateWinningPercentage();
            }

        }

        /// <summary>
        /// Maps a frame count onto the board type. Only 3, 5, 7 and 10 are recognised. Any other
        /// value, such as 0, 1, 4 or a negative number, falls back to Frames_1 and logs that the
        /// length is unavailable.
        /// </summary>
        public void SetGameLength(int thisGameLength)
        {
            if (thisGameLength == 3)
            {
                ClassReferencesGamePlayModel.instance.gameViewScript.gameLength = RuleEngineModel.RuleBoardType.Frames_3;
                Debug.Log("Generate 3 frame Game");
            }
            else if (thisGameLength == 5)
            {
                ClassReferencesGamePlayModel.instance.gameViewScript.gameLength = RuleEngineModel.RuleBoardType.Frames_5;
                Debug.Log("Generate 5 frame Game");

            }
            else if (thisGameLength == 7)
            {
                ClassReferencesGamePlayModel.instance.gameViewScript.gameLength = RuleEngineModel.RuleBoardType.Frames_7;
                Debug.Log("Generate 7 frame Game");
            }

            else if (thisGameLength == 10)
            {
                ClassReferencesGamePlayModel.instance.gameViewScript.gameLength = RuleEngineModel.RuleBoardType.Frames_10;
                Debug.Log("Generate 10 frame Game");
            }
            else
            {
                ClassReferencesGamePlayModel.instance.gameViewScript.gameLength = RuleEngineModel.RuleBoardType.Frames_1;
                Debug.Log(thisGameLength + " frames of game is not available");
            }
        }
    }

    //End of ClassGameView
}
