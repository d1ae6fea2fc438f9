/*
 * Plans the bot's behaviour for modern-rule bowling matches and keeps the user's recent first-shot
 * history that this planning reads. Start fills six per-arena-type histories with default scores.
 * SetScoreConditionWithBot_Modern then interpolates a user win percentage from the user's best
 * ball rating and rolls random numbers against it to pick virtual ball ratings for the bot. For
 * each frame it adds a rating-based adjustment to the user's average first-shot pins, which gives
 * a target score and a shot symbol. UpdateRecentGameStatus_Modern writes each finished game's
 * first-shot pins back into the matching history as a rotating buffer, so later setups average
 * over the latest games. Data passes between steps through fields that one call sets and the next
 * helper reads, and other scripts reach the component through the static instance.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.AIEngine;
using System.Collections.Generic;

public class AIAlgorithmModern : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can use it from their Start onward. If several copies of
    /// this component exist, the one whose Awake ran last is kept.
    /// </summary>
    public static AIAlgorithmModern instance;
    /// <summary>
    /// Cached in Start from ClassReferencesData. Its arenaVariables list is indexed with the same
    /// arena ids as arenaData.arenaField, so the two lists are read in parallel.
    /// </summary>
    BotData botData;
    
    /// <summary>
    /// Serializable so Unity can show the public frameStatsList in the Inspector. Every field holds
    /// text made with ToString for one planned frame or super shot.
    /// </summary>
    [System.Serializable]
    public class FrameStats
    {
        public string frameNumber;
        public string averageScore;
        /// <summary>
        /// Kept at 1 or above: a planned score of zero or below is stored here as "1", while
        /// shotTypeList still gets '*' for that frame.
        /// </summary>
        public string targetAIScore;
        public string targetUserWinPercentage;
        /// <summary>
        /// Holds the rounded integer that was added to the frame's average score, not the raw float
        /// product.
        /// </summary>
        public string adjustmentFactor;
    }
    
    /// <summary>
    /// Rebuilt on each SetScoreConditionWithBot_Modern call with one entry per frame plus one per
    /// super shot, in the same order as shotTypeList.
    /// </summary>
    public List<FrameStats> frameStatsList;
    /// <summary>
    /// Reset to No_Condition at the start of each setup, then set to Loss_Condition or
    /// Win_Condition by SelectVirtualtBallForBot.
    /// </summary>
    public BotData.MatchCondition virtualMatchConditionForBot;
    /// <summary>
    /// Working value for the frame being planned. By the end of each loop pass it is at most 10,
    /// because strikes are capped.
    /// </summary>
    int targetScore_BallStatsAlgo;
    int userBallStats;
    /// <summary>
    /// Together with maxBallStats, the lower and upper ball rating bounds from ballData, read at
    /// each setup. They anchor the win-percentage interpolation and bound gameAIBallStats.
    /// </summary>
    int minBallStats;
    int maxBallStats;
    /// <summary>
    /// Half-width of the rating window around the user's rating from which the bot's virtual ball
    /// ratings are drawn.
    /// </summary>
    int rangeFactorOfBall;
    int indexOfSelectedArena;
    /// <summary>
    /// Rolls from 0 to 99 compared with the win percentages. The match roll is kept for
    /// GetRandomAISelection, and the frame roll below is redrawn for every frame.
    /// </summary>
    int randomAISelection;
    int randomAISelectionForFrame;
    /// <summary>
    /// Both percentages come from linear interpolation. They are compared against 0 to 99 rolls, so
    /// a value of 100 or more always picks the lower-rated bot ball and a value of 0 or less never
    /// does.
    /// </summary>
    public float targetFrameWinPercentageForUser;
    public float targetMatchWinPercentageForUser;
    /// <summary>
    /// Snapshot of the user's total match count, taken at setup.
    /// </summary>
    public int currentMatchNumber;
    float adjustmentFactor;
    int ballFactorScore;
    public List<string> shotTypeList;
    /// <summary>
    /// The bot's ball rating used in play: virtualAIBallStats clamped to the ball rating bounds by
    /// SetBallForBot.
    /// </summary>
    public int gameAIBallStats;

    // Default parameters for games
    int defaultArenaSize = 5;
    /// <summary>
    /// defaultArenaSize above is the number of game records created when an arena type's history is
    /// empty. This field is the number of first-shot slots given to each record that has none.
    /// </summary>
    int defaultFrameSize = 7;
    /// <summary>
    /// Virtual rating for the frame being planned. SelectVirtualtBallForBotForFrame redraws it
    /// every frame, and it is read straight afterwards to compute that frame's adjustment.
    /// </summary>
    int virtualAIBallStatsForFrame;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Both sizes feed the six initializers below, so they are set before those run.
        defaultArenaSize = 5;
        defaultFrameSize = 7;
        // Taken here rather than in Awake, so ClassReferencesData.instance must be assigned by the
        // time Start runs. Every later method reads botData.
        botData = ClassReferencesData.instance.botData;

        // Fills each arena type's history at start-up, so GetAverageScoreByFrame has defaults to
        // average before the user has played that arena type.
        Initialize_Game_1_Arena_Modern();
        Initialize_Game_2_Arena_Modern();
        Initialize_Game_3_Arena_Modern();
        Initialize_Game_4_Arena_Modern();
        Initialize_Game_5_Arena_Modern();
        Initialize_Game_6_Arena_Modern();
    }

    /// <summary>
    /// Set only by SelectVirtualtBallForBot. SetBallForBot clamps it into gameAIBallStats, and
    /// GetVirtualAIBallStats returns it unclamped.
    /// </summary>
    public int virtualAIBallStats
    {
        get;set;
    }

    // Set AI On Basis Of BallStats
    public void SetScoreConditionWithBot_Modern(int thisSelectedArenaId)
    {
        // Builds the bot plan for one match on the arena at thisSelectedArenaId, which indexes
        // both arenaData.arenaField and botData.arenaVariables. Order matters: ratings and the
        // range are read first, the match roll and percentage must be set before
        // SelectVirtualtBallForBot reads them, and each frame's roll and percentage must be set
        // before SelectVirtualtBallForBotForFrame.
        Debug.Log("SetScoreConditionWithBot_Modern");
        virtualMatchConditionForBot = BotData.MatchCondition.No_Condition;
        // Both lists are cleared so they hold only this match's plan. They must already exist,
        // because Clear is called on them directly.
        shotTypeList.Clear();
        frameStatsList.Clear();
        currentMatchNumber = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches;
        indexOfSelectedArena =thisSelectedArenaId;
        // The user's rating is the best ball rating in their bag, which is not necessarily the
        // ball they will bowl with.
        userBallStats = MyBag.instance.GetMaxBallRatingInDashoboardList();
        minBallStats = ClassReferencesData.instance.ballData.ballStatsValue.ballMinRating;
        maxBallStats = ClassReferencesData.instance.ballData.ballStatsValue.ballMaxRating;

        rangeFactorOfBall = botData.arenaVariables[indexOfSelectedArena].rangeFactorForBall;

        randomAISelection = Random.Range(0,100);
        // Linear interpolation between the arena's win percentages at the lowest and highest ball
        // ratings. Example: percentages 30 and 70, ball bounds 20 and 100 and a user rating of 60
        // give 30 + 40 × 40 / 80 = 50. Ratings outside the bounds extrapolate past either end, and
        // the two bounds must differ.
        targetMatchWinPercentageForUser = botData.arenaVariables[indexOfSelectedArena].minBallStatsWinPercentage + (botData.arenaVariables[indexOfSelectedArena].maxBallStatsWinPercentage - botData.arenaVariables[indexOfSelectedArena].minBallStatsWinPercentage) * (userBallStats - minBallStats) / (maxBallStats - minBallStats);
        // Called for its side effects: it sets virtualAIBallStats and virtualMatchConditionForBot
        // from the roll and percentage just computed.
        SelectVirtualtBallForBot();

        // One pass per regular frame plus one per super shot, so both lists end with noOfFrame +
        // numberOfSuperShot entries.
        for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField[thisSelectedArenaId].noOfFrame + ClassReferencesData.instance.arenaData.arenaField[thisSelectedArenaId].numberOfSuperShot; i++)
        {
            // Redrawn on each pass so every frame gets its own 0 to 99 roll.
            randomAISelectionForFrame = Random.Range(0, 100);
            // Uses the same interpolation as the match percentage, so frames differ only through
            // their fresh roll and the virtual rating drawn from it.
            targetFrameWinPercentageForUser = botData.arenaVariables[indexOfSelectedArena].minBallStatsWinPercentage + (botData.arenaVariables[indexOfSelectedArena].maxBallStatsWinPercentage - botData.arenaVariables[indexOfSelectedArena].minBallStatsWinPercentage) * (userBallStats - minBallStats) / (maxBallStats - minBallStats);
            
            SelectVirtualtBallForBotForFrame();
            // Average of the user's recorded first-shot pins at this frame index. Indexes past the
            // stored frames fall back to the arena default.
            int averageScore = GetAverageScoreByFrame(i, thisSelectedArenaId);
            targetScore_BallStatsAlgo = averageScore;
            // Scales the gap between the frame's virtual bot rating and the user's rating.
            // Example: virtual 53, user 50 and a factor of 0.4 give 1.2, which rounds to 1, so an
            // average of 7 becomes a target of 8. A lower virtual rating gives a negative
            // adjustment.
            adjustmentFactor = (virtualAIBallStatsForFrame - userBallStats) * botData.arenaVariables[indexOfSelectedArena].ballFactorForModernGame;
            adjustmentFactor = Mathf.RoundToInt(adjustmentFactor);
            int newAdjustmentFactor = Mathf.RoundToInt(adjustmentFactor);
            Debug.LogError("newAdjustmentFactor " + newAdjustmentFactor);
            targetScore_BallStatsAlgo = targetScore_BallStatsAlgo + newAdjustmentFactor;
            Debug.LogError("targetScore " + targetScore_BallStatsAlgo);

            // Maps the target to a shot symbol: 10 or more becomes a strike 'X' and is capped at
            // 10, 6 to 9 become their digit, and 5 or less becomes '*'. Example: an average of 8
            // plus an adjustment of +3 gives 11, which is stored as 10 with 'X'.
            if(targetScore_BallStatsAlgo >= 10)
            {
                targetScore_BallStatsAlgo = 10;
                // Each entry is a one-character string, with strikes stored as "X".
                shotTypeList.Add('X'.ToString());
            }
            else if(targetScore_BallStatsAlgo == 9)
            {
                shotTypeList.Add('9'.ToString());
            }
            else if(targetScore_BallStatsAlgo == 8)
            {
                shotTypeList.Add('8'.ToString());
            }
            else if(targetScore_BallStatsAlgo == 7)
            {
                shotTypeList.Add('7'.ToString());
            }
            else if(targetScore_BallStatsAlgo == 6)
            {
                shotTypeList.Add('6'.ToString());
            }
            else if(targetScore_BallStatsAlgo <= 5)
            {
                shotTypeList.Add('*'.ToString());
            }
            else
            {
                 shotTypeList.Add('*'.ToString());
            }

            FrameStats frameStatsObj = new FrameStats();
            // Frame numbers in the stats start at 1, while the loop index and the history slots
            // start at 0.
            frameStatsObj.frameNumber = (i + 1).ToString();
            frameStatsObj.averageScore = averageScore.ToString();
            frameStatsObj.targetUserWinPercentage = targetFrameWinPercentageForUser.ToString();
            // Keeps the stored target at 1 or more even when a large negative adjustment drives
            // the plan to zero or below.
            if(targetScore_BallStatsAlgo <= 0)
            {
                frameStatsObj.targetAIScore = "1";
            }
            else
            {
                frameStatsObj.targetAIScore = targetScore_BallStatsAlgo.ToString();
            }
            frameStatsObj.adjustmentFactor = newAdjustmentFactor.ToString();
            frameStatsList.Add(frameStatsObj);
        }

        // On a rematch the bot's ball, hand and level from the earlier setup are kept and
        // gameAIBallStats is not redrawn. The per-frame plan above is still rebuilt.
        if (!AIAlgorithm.instance.isRematch)
        {
            SetBallForBot();
        }
        
        // The game type is picked last, independently of the win-percentage rolls.
        SetForGameType();
    }

    private int GetAverageScoreByFrame(int frameNumber, int thisSelectedArena)
    {
        // Returns the integer mean of the positive first-shot pin counts stored at frameNumber
        // across the recent games of this arena's type. Zeros and negatives are skipped, so an
        // unfilled slot does not pull the mean down. Example: stored values 7, 0 and 9 give (7 +
        // 9) / 2 = 8. With no usable values it returns the arena default.
        int sum = 0;
        int actualCount = 0;
        // A type is found only when the selected index is in range and its arena uses the modern
        // rule engine. Otherwise type_null leads to the final return of 0.
        ArenaCategory.ArenaType currentArenaType = this.GetArenaTypeInArenaData(thisSelectedArena, BallStatsZone.RuleEngine.Modern);
        // The fallback score comes from the first arena entry of this type, which may not be the
        // selected index when several arenas share a type.
        int currentArenaId = this.GetArenaIndexInArenaData(currentArenaType, BallStatsZone.RuleEngine.Modern);
        if (currentArenaType == ArenaCategory.ArenaType.Type_1)
        {
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern.Length; i++)
            {
                // The length check makes frame indexes beyond a record's stored slots, such as
                // super shots, count as no data instead of reading past the array.
                if (frameNumber < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern[i].firstShot.Length && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern[i].firstShot[frameNumber] > 0)
                {
                    sum = sum + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern[i].firstShot[frameNumber];
                    actualCount = actualCount + 1;
                }
            }
            if (actualCount > 0)
            {
                // Integer division truncates: a sum of 17 over 2 games gives 8.
                return sum / actualCount;
            }
            else
            {
                return botData.arenaVariables[currentArenaId].defaultScoreForFirstShotModernGame;
            }
        }
        else if (currentArenaType == ArenaCategory.ArenaType.Type_2)
        {
            // Same averaging as the Type_1 branch, over the Type_2 history; the branches below
            // follow the same pattern for their types.
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern.Length; i++)
            {
                if (frameNumber < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern[i].firstShot.Length && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern[i].firstShot[frameNumber] > 0)
                {
                    sum = sum + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern[i].firstShot[frameNumber];
                    actualCount = actualCount + 1;
                }
            }
            if (actualCount > 0)
            {
                return sum / actualCount;
            }
            else
            {
                return botData.arenaVariables[currentArenaId].defaultScoreForFirstShotModernGame;
            }
        }
        else if (currentArenaType == ArenaCategory.ArenaType.Type_3)
        {
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern.Length; i++)
            {
                if (frameNumber < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern[i].firstShot.Length && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern[i].firstShot[frameNumber] > 0)
                {
                    sum = sum + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern[i].firstShot[frameNumber];
                    actualCount = actualCount + 1;
                }
            }
            if (actualCount > 0)
            {
                return sum / actualCount;
            }
            else
            {
                return botData.arenaVariables[currentArenaId].defaultScoreForFirstShotModernGame;
            }
        }
        else if (currentArenaType == ArenaCategory.ArenaType.Type_4)
        {
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern.Length; i++)
            {
                if (frameNumber < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern[i].firstShot.Length && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern[i].firstShot[frameNumber] > 0)
                {
                    sum = sum + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern[i].firstShot[frameNumber];
                    actualCount = actualCount + 1;
                }
            }
            if (actualCount > 0)
            {
                return sum / actualCount;
            }
            else
            {
                return botData.arenaVariables[currentArenaId].defaultScoreForFirstShotModernGame;
            }
        }
        else if (currentArenaType == ArenaCategory.ArenaType.Type_5)
        {
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern.Length; i++)
            {
                if (frameNumber < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern[i].firstShot.Length && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern[i].firstShot[frameNumber] > 0)
                {
                    sum = sum + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern[i].firstShot[frameNumber];
                    actualCount = actualCount + 1;
                }
            }
            if (actualCount > 0)
            {
                return sum / actualCount;
            }
            else
            {
                return botData.arenaVariables[currentArenaId].defaultScoreForFirstShotModernGame;
            }
        }
        else if (currentArenaType == ArenaCategory.ArenaType.Type_6)
        {
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern.Length; i++)
            {
                Debug.Log("frameNumber " + frameNumber);
                if (frameNumber < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern[i].firstShot.Length && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern[i].firstShot[frameNumber] > 0)
                {
                    sum = sum + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern[i].firstShot[frameNumber];
                    actualCount = actualCount + 1;
                }
            }
            if (actualCount > 0)
            {
                return sum / actualCount;
            }
            else
            {
                return botData.arenaVariables[currentArenaId].defaultScoreForFirstShotModernGame;
            }
        }
        else
        {
            // Reached for type_null, so a non-modern or out-of-range arena is planned from an
            // average of 0.
            return 0;
        }
    }

    // Function to select game type randomly
    private void SetForGameType()
    {
        // Random.Range with int arguments excludes the upper bound, so this gives 0 or 1 with
        // equal chance.
        int selectGameRandomly = Random.Range(0, 2);
        if (selectGameRandomly == 0)
        {
            // Sets a static on AIEngineDatabaseReferences, so the choice applies to any code that
            // reads that game type after setup.
            AIEngineDatabaseReferences.gameType = AIEngineDatabase.DatabaseType.Normal_Game;
        }
        else
        {
            AIEngineDatabaseReferences.gameType = AIEngineDatabase.DatabaseType.Perfect_Game;
        }
    }

    // Function to set the ball for BOT
    private void SetBallForBot()
    {
        // Clamps the virtual rating into the ball rating bounds. Example: with bounds 20 to 100, a
        // drawn 18 becomes 20 and a drawn 102 becomes 100.
        gameAIBallStats = virtualAIBallStats;
        if(gameAIBallStats < minBallStats)
        {
            gameAIBallStats = minBallStats;
        }
        else if(gameAIBallStats > maxBallStats)
        {
            gameAIBallStats = maxBallStats;
        }
        
        // Hand and level are set only here, so they change together with the bot's ball and stay
        // as they are on a rematch.
        RivalProfile.instance.SetHandForBot();
        // The bot level comes from the level that matches the user's XP, so the bot follows the
        // user's progression.
        RivalProfile.instance.SetBotLevel(LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP));
    }


    // Function to select virtual Ball for Bot 
    private int SelectVirtualtBallForBot()
    {
        // Picks the bot's match-level virtual rating from a window of rangeFactorOfBall on either
        // side of the user's rating. A roll below the user's win percentage picks the lower side
        // and marks Loss_Condition; any other roll picks the upper side and Win_Condition. Int
        // Random.Range excludes its upper bound, so with a user rating of 50 and a range of 5 the
        // lower side yields 45 to 48 and the upper side 50 to 54.
        int minRating = userBallStats - rangeFactorOfBall;
        int maxRating = userBallStats + rangeFactorOfBall;
        if(randomAISelection < targetMatchWinPercentageForUser)
        {
            virtualAIBallStats = Random.Range(minRating, userBallStats - 1);
            virtualMatchConditionForBot = BotData.MatchCondition.Loss_Condition;
        }
        else
        {
            virtualAIBallStats = Random.Range(userBallStats, maxRating);
            virtualMatchConditionForBot = BotData.MatchCondition.Win_Condition;
        }
        return virtualAIBallStats;
    }

    private int SelectVirtualtBallForBotForFrame()
    {
        // Same window and comparison as SelectVirtualtBallForBot, but driven by the per-frame roll
        // and percentage and without touching the match condition. Each frame can therefore lean a
        // different way from the match as a whole.
        int minRating = userBallStats - rangeFactorOfBall;
        int maxRating = userBallStats + rangeFactorOfBall;
        if (randomAISelectionForFrame < targetFrameWinPercentageForUser)
        {
            virtualAIBallStatsForFrame = Random.Range(minRating, userBallStats - 1);
        }
        else
        {
            virtualAIBallStatsForFrame = Random.Range(userBallStats, maxRating);
        }
        return virtualAIBallStatsForFrame;
    }

    // Initialize the game_1_arena default score
    private void Initialize_Game_1_Arena_Modern()
    {
        // If the Type_1 history is empty, creates defaultArenaSize new records. Any record with no
        // slots gets defaultFrameSize zeroed first-shot slots, and within the first
        // numberOfGamesForDefaultScore records every nonpositive slot is set to the arena's
        // default first-shot score. These defaults count as real scores in GetAverageScoreByFrame
        // until UpdateRecentGameStatus_Modern overwrites those slots.
        Debug.Log("Initialize_Game_1_Arena Modern");
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern = new ModernGames[defaultArenaSize];
            for (int k = 0; k < defaultArenaSize; k++)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern[k] = new ModernGames();
            }
        }

        // The first modern arena of this type supplies the default count and score. A result of -1
        // means no such arena exists.
        int selectedArenaId = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_1, BallStatsZone.RuleEngine.Modern);
        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern.Length; i++)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern[i].firstShot.Length <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern[i].firstShot = new int[defaultFrameSize];
            }

            // Records at or past numberOfGamesForDefaultScore stay at zero, which
            // GetAverageScoreByFrame ignores, so only the pre-filled records shape the early
            // averages.
            if (i < botData.arenaVariables[selectedArenaId].numberOfGamesForDefaultScore)
            {
                for (int j = 0; j < defaultFrameSize; j++)
                {
                    // Only nonpositive slots are filled, so scores already recorded survive a
                    // restart of this component.
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern[i].firstShot[j] <= 0)
                    {
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern[i].firstShot[j] = botData.arenaVariables[selectedArenaId].defaultScoreForFirstShotModernGame;
                    }
                }
            }
        }
    }

    // Initialize the game_2_arena default score
    private void Initialize_Game_2_Arena_Modern()
    {
        // Same pre-filling as the Type_1 initializer, applied to the Type_2 history and the first
        // modern Type_2 arena.
        Debug.Log("Initialize_Game_2_Arena Modern");
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern = new ModernGames[defaultArenaSize];
            for (int k = 0; k < defaultArenaSize; k++)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern[k] = new ModernGames();
            }
        }

        int selectedArenaId = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_2, BallStatsZone.RuleEngine.Modern);
        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern.Length; i++)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern[i].firstShot.Length <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern[i].firstShot = new int[defaultFrameSize];
            }

            if (i < botData.arenaVariables[selectedArenaId].numberOfGamesForDefaultScore)
            {
                for (int j = 0; j < defaultFrameSize; j++)
                {
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern[i].firstShot[j] <= 0)
                    {
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern[i].firstShot[j] = botData.arenaVariables[selectedArenaId].defaultScoreForFirstShotModernGame;
                    }
                }
            }
        }
    }

    // Initialize the game_3_arena default score
    private void Initialize_Game_3_Arena_Modern()
    {
        // Same pre-filling as the Type_1 initializer, applied to the Type_3 history and the first
        // modern Type_3 arena.
        Debug.Log("Initialize_Game_3_Arena Modern");
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern = new ModernGames[defaultArenaSize];
            for (int k = 0; k < defaultArenaSize; k++)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern[k] = new ModernGames();
            }
        }

        int selectedArenaId = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_3, BallStatsZone.RuleEngine.Modern);
        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern.Length; i++)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern[i].firstShot.Length <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern[i].firstShot = new int[defaultFrameSize];
            }

            if (i < botData.arenaVariables[selectedArenaId].numberOfGamesForDefaultScore)
            {
                for (int j = 0; j < defaultFrameSize; j++)
                {
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern[i].firstShot[j] <= 0)
                    {
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern[i].firstShot[j] = botData.arenaVariables[selectedArenaId].defaultScoreForFirstShotModernGame;
                    }
                }
            }
        }
    }

    // Initialize the game_4_arena default score
    private void Initialize_Game_4_Arena_Modern()
    {
        // Same pre-filling as the Type_1 initializer, applied to the Type_4 history and the first
        // modern Type_4 arena.
        Debug.Log("Initialize_Game_4_Arena Modern");
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern = new ModernGames[defaultArenaSize];
            for (int k = 0; k < defaultArenaSize; k++)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern[k] = new ModernGames();
            }
        }

        int selectedArenaId = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_4, BallStatsZone.RuleEngine.Modern);
        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern.Length; i++)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern[i].firstShot.Length <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern[i].firstShot = new int[defaultFrameSize];
            }

            if (i < botData.arenaVariables[selectedArenaId].numberOfGamesForDefaultScore)
            {
                for (int j = 0; j < defaultFrameSize; j++)
                {
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern[i].firstShot[j] <= 0)
                    {
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern[i].firstShot[j] = botData.arenaVariables[selectedArenaId].defaultScoreForFirstShotModernGame;
                    }
                }
            }
        }
    }

    // Initialize the game_5_arena default score
    private void Initialize_Game_5_Arena_Modern()
    {
        // Same pre-filling as the Type_1 initializer, applied to the Type_5 history and the first
        // modern Type_5 arena.
        Debug.Log("Initialize_Game_5_Arena Modern");
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern = new ModernGames[defaultArenaSize];
            for (int k = 0; k < defaultArenaSize; k++)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern[k] = new ModernGames();
            }
        }

        int selectedArenaId = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_5, BallStatsZone.RuleEngine.Modern);
        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern.Length; i++)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern[i].firstShot.Length <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern[i].firstShot = new int[defaultFrameSize];
            }

            if (i < botData.arenaVariables[selectedArenaId].numberOfGamesForDefaultScore)
            {
                for (int j = 0; j < defaultFrameSize; j++)
                {
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern[i].firstShot[j] <= 0)
                    {
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern[i].firstShot[j] = botData.arenaVariables[selectedArenaId].defaultScoreForFirstShotModernGame;
                    }
                }
            }
        }
    }

    // Initialize the game_6_arena default score
    private void Initialize_Game_6_Arena_Modern()
    {
        // Same pre-filling as the Type_1 initializer, applied to the Type_6 history and the first
        // modern Type_6 arena.
        Debug.Log("Initialize_Game_6_Arena Modern");
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern = new ModernGames[defaultArenaSize];
            for (int k = 0; k < defaultArenaSize; k++)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern[k] = new ModernGames();
            }
        }

        int selectedArenaId = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_6, BallStatsZone.RuleEngine.Modern);
        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern.Length; i++)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern[i].firstShot.Length <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern[i].firstShot = new int[defaultFrameSize];
            }

            if (i < botData.arenaVariables[selectedArenaId].numberOfGamesForDefaultScore)
            {
                for (int j = 0; j < defaultFrameSize; j++)
                {
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern[i].firstShot[j] <= 0)
                    {
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern[i].firstShot[j] = botData.arenaVariables[selectedArenaId].defaultScoreForFirstShotModernGame;
                    }
                }
            }
        }
    }

    // Function to get game Index in Arena Data
    private int GetArenaIndexInArenaData(ArenaCategory.ArenaType thisArenaType, BallStatsZone.RuleEngine thisRuleEngine)
    {
        // Returns the index of the first arena entry that has both the given type and the given
        // rule engine, or -1 when none matches. Callers use the result to index
        // botData.arenaVariables.
        for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField.Count; i++)
        {
            if (ClassReferencesData.instance.arenaData.arenaField[i].arenaType == thisArenaType && ClassReferencesData.instance.arenaData.arenaField[i].ruleEngine == thisRuleEngine)
            {
                return i;
            }
        }
        return -1;
    }

    private int GetArenaIndexInArenaData(int thisSelectedId, BallStatsZone.RuleEngine thisRuleEngine)
    {
        // Returns thisSelectedId itself when it is a valid arenaField index whose arena uses
        // thisRuleEngine. Otherwise, including for negative or too-large ids, it returns -1.
        for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField.Count; i++)
        {
            if (i == thisSelectedId && ClassReferencesData.instance.arenaData.arenaField[i].ruleEngine == thisRuleEngine)
            {
                return i;
            }
        }
        return -1;
    }
    
    private ArenaCategory.ArenaType GetArenaTypeInArenaData(int thisSelectedId, BallStatsZone.RuleEngine thisRuleEngine)
    {
        // Works like the int overload of GetArenaIndexInArenaData but returns the arena's type, or
        // type_null for an invalid id or a different rule engine.
        for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField.Count; i++)
        {
            if (i == thisSelectedId && ClassReferencesData.instance.arenaData.arenaField[i].ruleEngine == thisRuleEngine)
            {
                return ClassReferencesData.instance.arenaData.arenaField[i].arenaType;
            }
        }
        return ArenaCategory.ArenaType.type_null;
    }

    // Function to update the recent game status of the selected arena
    public void UpdateRecentGameStatus_Modern()
    {
        // Records the game just played into the history for the selected arena's type, but only
        // when the current game system uses the modern rule engine. Each history is a rotating
        // buffer: the counter names the slot to write and wraps to 0 once it reaches the array
        // length. Example: with five records and the counter at 5, slot 0 is overwritten and the
        // counter becomes 1.
        int selectedArenaId = GetArenaIndexInArenaData(ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaId, BallStatsZone.RuleEngine.Modern);
        int fallenPins = 0;
        // The rule engine is read from the current game system, not from the arena entry.
        BallStatsZone.RuleEngine thisRuleEngine = ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine;
        ArenaCategory.ArenaType arenaType = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaType;
        
        int currentCount = 0;
        
        if (arenaType == ArenaCategory.ArenaType.Type_1 && thisRuleEngine == BallStatsZone.RuleEngine.Modern)
        {
            // The wrap check runs before the write, so after a write the counter may equal the
            // length and is only wrapped on the next game.
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_1_Arena_Modern >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern.Length)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_1_Arena_Modern = 0;
            }
            currentCount = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_1_Arena_Modern;
            // Copies only the regular frames, not super shots, and needs each record to hold at
            // least noOfFrame slots. Each value is the number of pins felled by the first turn of
            // that frame on ruleBoard[0].
            for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField[selectedArenaId].noOfFrame; i++)
            {
                fallenPins = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].frame[i].turn[0].fallenPins;
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena_Modern[currentCount].firstShot[i] = fallenPins;
            }
            // Moves the counter to the slot the next game will write.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_1_Arena_Modern++;
        }
        else if (arenaType == ArenaCategory.ArenaType.Type_2 && thisRuleEngine == BallStatsZone.RuleEngine.Modern)
        {
            // Same rotating write for the Type_2 history; the branches below do the same for their
            // types.
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_2_Arena_Modern >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern.Length)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_2_Arena_Modern = 0;
            }
            currentCount = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_2_Arena_Modern;
            for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField[selectedArenaId].noOfFrame; i++)
            {
                fallenPins = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].frame[i].turn[0].fallenPins;
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena_Modern[currentCount].firstShot[i] = fallenPins;
            }
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_2_Arena_Modern++;
        }
        else if (arenaType == ArenaCategory.ArenaType.Type_3 && thisRuleEngine == BallStatsZone.RuleEngine.Modern)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_3_Arena_Modern >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern.Length)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_3_Arena_Modern = 0;
            }
            currentCount = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_3_Arena_Modern;
            for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField[selectedArenaId].noOfFrame; i++)
            {
                fallenPins = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].frame[i].turn[0].fallenPins;
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena_Modern[currentCount].firstShot[i] = fallenPins;
            }
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_3_Arena_Modern++;
        }
        else if (arenaType == ArenaCategory.ArenaType.Type_4 && thisRuleEngine == BallStatsZone.RuleEngine.Modern)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_4_Arena_Modern >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern.Length)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_4_Arena_Modern = 0;
            }
            currentCount = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_4_Arena_Modern;
            for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField[selectedArenaId].noOfFrame; i++)
            {
                fallenPins = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].frame[i].turn[0].fallenPins;
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena_Modern[currentCount].firstShot[i] = fallenPins;
            }
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_4_Arena_Modern++;
        }
        else if (arenaType == ArenaCategory.ArenaType.Type_5 && thisRuleEngine == BallStatsZone.RuleEngine.Modern)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_5_Arena_Modern >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern.Length)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_5_Arena_Modern = 0;
            }
            currentCount = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_5_Arena_Modern;
            for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField[selectedArenaId].noOfFrame; i++)
            {
                fallenPins = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].frame[i].turn[0].fallenPins;
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena_Modern[currentCount].firstShot[i] = fallenPins;
            }
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_5_Arena_Modern++;
        }
        else if (arenaType == ArenaCategory.ArenaType.Type_6 && thisRuleEngine == BallStatsZone.RuleEngine.Modern)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_6_Arena_Modern >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern.Length)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_6_Arena_Modern = 0;
            }
            currentCount = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_6_Arena_Modern;
            for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField[selectedArenaId].noOfFrame; i++)
            {
                fallenPins = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].frame[i].turn[0].fallenPins;
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena_Modern[currentCount].firstShot[i] = fallenPins;
            }
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_6_Arena_Modern++;
        }
    }

    // Get win percentage
    public int GetWinPercentage()
    {
        // Rounded to the nearest whole percent, and always from the most recent setup.
        return Mathf.RoundToInt(targetMatchWinPercentageForUser);
    }

    public int GetVirtualAIBallStats()
    {
        // Returns the unclamped value; gameAIBallStats holds the clamped rating used for the bot's
        // ball.
        return virtualAIBallStats;
    }

    public int GetRandomAISelection()
    {
        // The 0 to 99 match-level roll from the most recent setup, which was compared with the
        // match win percentage to choose the bot's side.
        return randomAISelection;
    }
}
