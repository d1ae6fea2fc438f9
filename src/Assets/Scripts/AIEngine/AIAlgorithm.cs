/*
 * Picks how a computer opponent in a bowling match is set up and keeps rolling records of the
 * player's recent results. When an arena is chosen, SetFirstMatchCondition hands the work to this
 * class's legacy path or to AIAlgorithmModern, depending on the configured rule engine. The legacy
 * path builds a target score from three things: the player's stored per-arena score percentages, a
 * randomly rolled "virtual" ball rating for the bot, and scripted conditions for the first few
 * matches. It then publishes a game type through AIEngineDatabaseReferences. After a match, the
 * update methods write the score percentage into a per-arena ring buffer, write WON/LOST into one
 * of two result buffers, and step a no-intervention countdown, all stored on the dashboard's user
 * profile. Start must have run, caching botData and padding the buffers, before any match is set
 * up.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;

using Com.Quavovel.Bowling.AIEngine;

using Com.Quavovel.Bowling.Gameplay;
using System;
/// <summary>
/// Single-scene component reached through the static instance. Fields below are filled during match
/// setup and read back after the match by the update methods, so setup and update for one match
/// share this state.
/// </summary>
public class AIAlgorithm : MonoBehaviour
{ 
    /// <summary>
    /// Assigned in Awake; if more than one component exists, the last one to wake is the one other
    /// classes reach.
    /// </summary>
    public static AIAlgorithm instance;

    /// <summary>
    /// Cleared by SetFirstMatchCondition and set by SetRematchCondition. The legacy setup skips
    /// SetBallForBot when it is true, so the bot keeps its previous clamped rating.
    /// </summary>
    public bool isRematch { get; set; }

    #region Bot Variables
    /// <summary>
    /// Cached from ClassReferencesData in Start; every legacy calculation indexes into it, so setup
    /// before Start has run has no data to work with.
    /// </summary>
    private BotData botData;
    /// <summary>
    /// Kept so that SetRematchCondition can rerun the modern setup for the same arena without being
    /// told it again.
    /// </summary>
    private int selectedArenaId;
    /// <summary>
    /// Assigned only while the player is still inside the scripted initial matches.
    /// CheckForGameType and the result-recording methods read it after setup.
    /// </summary>
    public BotData.MatchCondition matchCondition;
    public BotData.ConditionAgainst conditionAgainst;
    public BotData.MatchType matchType;

    /// <summary>
    /// These three strings are the only values this class writes into the recent-result buffers;
    /// NO_RESULT pads slots that hold nothing yet.
    /// </summary>
    private const string WON = "WON";
    private const string LOST = "LOST";
    private const string NO_RESULT = "NO_RESULT";

    /// <summary>
    /// Written by SelectVirtualtBallForBot: Loss_Condition when the bot got the rating window below
    /// the user, Win_Condition when it got the window at or above.
    /// </summary>
    public BotData.MatchCondition virtualMatchConditionForBot;
    /// <summary>
    /// The player's total matches at setup time. It indexes botData.initialMatches and drives the
    /// "first two matches" shortcut in GetAveragePercentageScoreFromArena, so it must be set before
    /// that method runs.
    /// </summary>
    public int currentMatchNumber;
    private bool noInterventionTriggered;

    /// <summary>
    /// The chance, on a 0-100 scale, that the roll gives the bot a lower rating than the user. It
    /// is interpolated from the arena's min and max win percentages by where the user's ball rating
    /// sits between the global min and max ratings.
    /// </summary>
    public float targetWinPercentageForUser;
    /// <summary>
    /// Score the bot aims for in points (not percent). The legacy setup leaves it here for
    /// GetTargetScore_BallStatsAlgo and CheckForGameType.
    /// </summary>
    private int targetScore_BallStatsAlgo;

    private int userBallStats;
    private int minBallStats;
    private int maxBallStats;
    /// <summary>
    /// Half-width of the rating window around the user's rating from which the bot's virtual rating
    /// is drawn.
    /// </summary>
    private int rangeFactorOfBall;
    private int indexOfSelectedArena;
    /// <summary>
    /// Roll from 0 to 99 compared against targetWinPercentageForUser. Scripted matches overwrite it
    /// with 1 or 100 to force one side of the comparison.
    /// </summary>
    private int randomAISelection;
    /// <summary>
    /// Points added to the target: the rating gap between bot and user times ballFactorScore. It is
    /// negative when the bot rolled below the user.
    /// </summary>
    private int adjustmentFactor;
    /// <summary>
    /// Points per rating step, a rounded percentage of the average target score.
    /// </summary>
    private int ballFactorScore;

    /// <summary>
    /// Used only when a stored per-arena percentage buffer is empty and has to be created.
    /// </summary>
    private int defaultArenaSize = 5;
    /// <summary>
    /// Used only when a stored recent-result buffer is empty and has to be created.
    /// </summary>
    private int defaultGameResultSize = 10;

    /// <summary>
    /// The virtual rating clamped into the global min..max ball range; this is the rating actually
    /// given to the bot's ball.
    /// </summary>
    public int gameAIBallStats;
    #endregion
    
    private void Awake()
    {
        // Runs before any Start in the scene, so other components can reach instance from their
        // own Start.
        instance = this;
    }

    #region Generate Condition And Arena Ball Stats
    /// <summary>
    /// Entry point when the player picks an arena; the id is stored for rematches and passed to
    /// whichever engine is configured.
    /// </summary>
    public void SetFirstMatchCondition(int thisSelectedArenaId)
    {
        Debug.Log("SetFirstMatchCondition");

        // Cleared before the legacy path runs, so a first match always hands the bot its newly
        // rolled ball.
        isRematch = false;

        selectedArenaId = thisSelectedArenaId;

        if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy)
        {
            SetScoreConditionWithBot(selectedArenaId);
        }
        else
        {
            AIAlgorithmModern.instance.SetScoreConditionWithBot_Modern(selectedArenaId);
        }
    }

    /// <summary>
    /// Under the Legacy engine this only raises the flag; target score, game type and bot ball from
    /// the previous setup stay as they were.
    /// </summary>
    public void SetRematchCondition()
    {
        isRematch = true;

        if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern)
        {
            AIAlgorithmModern.instance.SetScoreConditionWithBot_Modern(selectedArenaId);
        }
    }
    #endregion

    #region BallStats Algorithm Bot Part
    /// <summary>
    /// Unclamped rating rolled by SelectVirtualtBallForBot. It feeds adjustmentFactor before
    /// SetBallForBot clamps it into gameAIBallStats.
    /// </summary>
    public int virtualAIBallStats { get; set; }

    /// <summary>
    /// Legacy setup. It gathers the user's rating and the arena's tuning values, then takes one of
    /// two branches. Inside the scripted initial matches, the target is the average score shifted
    /// by a flow amount in the scripted direction. Afterwards, the target is the average score plus
    /// a rating-gap adjustment. Both branches roll the bot's virtual rating, optionally hand it the
    /// ball, and classify the game type.
    /// </summary>
    private void SetScoreConditionWithBot(int thisSelectedArenaId)
    {
        // Reset so that a stale condition from an earlier match cannot survive;
        // SelectVirtualtBallForBot always overwrites it below.
        virtualMatchConditionForBot = BotData.MatchCondition.No_Condition;

        // Used as a 0-based index: a player with 0 recorded matches gets initialMatches[0].
        currentMatchNumber = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches;

        indexOfSelectedArena = thisSelectedArenaId;
        // The user's best ball rating is the reference point for the win percentage and for the
        // bot's rating window.
        userBallStats = MyBag.instance.GetMaxBallRatingInDashoboardList();
        minBallStats = ClassReferencesData.instance.ballData.ballStatsValue.ballMinRating;
        maxBallStats = ClassReferencesData.instance.ballData.ballStatsValue.ballMaxRating;
        // The selected arena id is used directly as a position in botData.arenaVariables, so those
        // entries must line up with arena ids.
        rangeFactorOfBall = botData.arenaVariables[indexOfSelectedArena].rangeFactorForBall;
        // Unity's integer Random.Range excludes the upper bound, so this yields 0 to 99.
        randomAISelection = UnityEngine.Random.Range(0, 100);
        // Linear interpolation. Example: arena min 30 %, max 70 %, user rating 60, global ratings
        // 20..100: 30 + 40 * 40 / 80 = 50, so about half of the free rolls give the bot the lower
        // window. A zero spread between global min and max ratings leaves this division without a
        // usable divisor.
        targetWinPercentageForUser = botData.arenaVariables[indexOfSelectedArena].minBallStatsWinPercentage +
            
            (botData.arenaVariables[indexOfSelectedArena].maxBallStatsWinPercentage - botData.arenaVariables[indexOfSelectedArena].minBallStatsWinPercentage) *

            (userBallStats - minBallStats) / (maxBallStats - minBallStats);

        // Scripted branch while the player's match count is below the number of scripted entries;
        // otherwise the rating-gap formula is used.
        if (currentMatchNumber < botData.initialMatches.Length)
        {
            // All three scripted values come from the same entry, so one entry fully describes a
            // match's condition, type and opponent kind.
            matchCondition = botData.initialMatches[currentMatchNumber].matchCondition;
            matchType = botData.initialMatches[currentMatchNumber].matchType;
            conditionAgainst = botData.initialMatches[currentMatchNumber].conditionAgainst;

            // Starting point: the player's average percentage for this arena turned into points.
            targetScore_BallStatsAlgo = GetAverageScore(indexOfSelectedArena);

            // Percentage of the arena's max score, truncated. Example: max 300 and flow 10 % give
            // 30 points.
            int flowScore = (int)(((float)botData.arenaVariables[indexOfSelectedArena].maxScore * (float)botData.arenaVariables[indexOfSelectedArena].flowFactorInPercentage) / 100);

            // A roll of 1 falls below any win percentage above 1, so the bot is pushed into the
            // lower rating window. The target drops by flowScore and then gains the balance
            // amount. Example: average 180, flow 30, balance 5 gives 155.
            if (matchCondition == BotData.MatchCondition.Win_Condition)
            {
                randomAISelection = 1;
            
                targetScore_BallStatsAlgo = (targetScore_BallStatsAlgo - flowScore) + botData.arenaVariables[indexOfSelectedArena].balanceFactorInNumber;
            }
            else if (matchCondition == BotData.MatchCondition.Loss_Condition)
            {
                // A roll of 100 is never below a percentage of 100 or less, so the bot lands in
                // the upper rating window. The target rises. Example: average 180, flow 30,
                // balance 5 gives 215.
                randomAISelection = 100;

                targetScore_BallStatsAlgo = (targetScore_BallStatsAlgo + flowScore) + botData.arenaVariables[indexOfSelectedArena].balanceFactorInNumber;
            }

            // Must follow the forced roll above, because the roll decides which window the rating
            // comes from. In this branch the rolled rating does not change the target.
            SelectVirtualtBallForBot();

            if (!isRematch)

            {
                SetBallForBot();
            }
            
            // Classifies using the final target, after all shifts have been applied.
            CheckForGameType(GetTargetScore_BallStatsAlgo(), indexOfSelectedArena);
        }
        else
        {
            // Must come before the adjustment below, which reads virtualAIBallStats.
            SelectVirtualtBallForBot();

            targetScore_BallStatsAlgo = GetAverageScore(indexOfSelectedArena);

            Debug.Log("targetScore_BallStatsAlgo " + targetScore_BallStatsAlgo);

            // Rounded share of the average target. Example: target 180 with a 5 % ball factor
            // gives 9 points per rating step.
            ballFactorScore = Mathf.RoundToInt(((float)targetScore_BallStatsAlgo * (float)botData.arenaVariables[indexOfSelectedArena].ballFactorInPercentage) / 100.0F);

            Debug.Log("ballFactorScore " + ballFactorScore);

            // Example continuing from above: bot rolled 62 against a user rating of 60, so (62 -
            // 60) * 9 = 18. A roll of 57 would give -27 instead.
            adjustmentFactor = (virtualAIBallStats - userBallStats) * ballFactorScore;

            Debug.LogError("adjustmentFactor " + adjustmentFactor);

            // Example: 180 + 18 = 198 points. The target is not clamped, so it can exceed the
            // arena's max score or go below zero if the factors are large.
            targetScore_BallStatsAlgo = (targetScore_BallStatsAlgo + adjustmentFactor);

            Debug.LogError("targetScore " + targetScore_BallStatsAlgo);

            // In the shown call path this flag was just cleared, so the bot receives the newly
            // rolled rating here.
            if (!isRematch)
            {
                SetBallForBot();
            }
            
            // Same classification as the scripted branch, but matchCondition was not assigned in
            // this branch, so it still holds whatever value it had before.
            CheckForGameType(GetTargetScore_BallStatsAlgo(), indexOfSelectedArena);
        }
    }

    /// <summary>
    /// Last adjustment computed by the legacy formula branch; the scripted branch leaves the
    /// previous value untouched.
    /// </summary>
    public int GetAdjustmentFactor()
    {
        return adjustmentFactor;
    }

    /// <summary>
    /// Rounds the interpolated percentage to the nearest whole number, e.g. 49.6 becomes 50.
    /// </summary>
    public int GetWinPercentage()
    {
        return Mathf.RoundToInt(targetWinPercentageForUser);
    }

    public int GetVirtualAIBallStats()
    {
        return virtualAIBallStats;
    }

    /// <summary>
    /// After a scripted match this returns the forced 1 or 100 rather than a real roll.
    /// </summary>
    public int GetRandomAISelection()
    {
        return randomAISelection;
    }

    /// <summary>
    /// Draws the bot's rating from a window around the user's rating and records which side it
    /// took. Example with user 60 and range 5: the lower side draws from Range(55, 59), giving
    /// 55..58; the upper side draws from Range(60, 65), giving 60..64. Unity's integer Range
    /// excludes its upper bound, so the lower side never reaches the user's own rating and the
    /// upper side never reaches user + range.
    /// </summary>
    private int SelectVirtualtBallForBot()
    {   
        Debug.LogError("userBallStats " + userBallStats);

        int min = userBallStats - rangeFactorOfBall;
        int max = userBallStats + rangeFactorOfBall;

        // A higher target win percentage makes more rolls fall below it. Example: at 50 %, rolls
        // 0..49 give the bot the lower window and 50..99 the upper one.
        if (randomAISelection < targetWinPercentageForUser)
        {
            virtualMatchConditionForBot = BotData.MatchCondition.Loss_Condition;

            virtualAIBallStats = UnityEngine.Random.Range(min, userBallStats - 1);

        }
        else
        {
            virtualMatchConditionForBot = BotData.MatchCondition.Win_Condition;

            virtualAIBallStats = UnityEngine.Random.Range(userBallStats, max);

        }

        Debug.LogError("virtualAIBallStats " + virtualAIBallStats);

        return virtualAIBallStats;
    }

    
    /// <summary>
    /// Clamps the virtual rating into the global rating range before giving it to the bot. Example:
    /// global range 20..100 and a roll of 103 give 100. It then configures the rival profile.
    /// </summary>
    private void SetBallForBot()
    {
        gameAIBallStats = virtualAIBallStats;

        if (gameAIBallStats < minBallStats)
        {
            gameAIBallStats = minBallStats;
        }
        else if (gameAIBallStats > maxBallStats)
        {
            gameAIBallStats = maxBallStats;
        }
        // Configures the rival's hand and gives the bot the level derived from the user's own XP,
        // so the displayed bot level follows the player's level.
        RivalProfile.instance.SetHandForBot();
        RivalProfile.instance.SetBotLevel(LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP));
    }

    /// <summary>
    /// Read back by CheckForGameType during setup, and also available to other classes once setup
    /// has finished.
    /// </summary>
    public int GetTargetScore_BallStatsAlgo()
    {
        return targetScore_BallStatsAlgo;
    }
    #endregion

    #region AI Logic

    /// <summary>
    /// Caches bot data and normalizes stored history before any match setup. Only the first arena's
    /// percentage buffer is seeded here; buffers 2 to 6 are seeded when
    /// GetAveragePercentageScoreFromArena first reads them.
    /// </summary>
    private void Start()
    {
        botData = ClassReferencesData.instance.botData;

        Initialize_10_Game_Result_RealPlayer();
        Initialize_10_Game_Result_Bot();
        Initialize_Game_1_Arena();
    }

    /// <summary>
    /// Returns the first arena position with both the given type and engine, or -1. Callers use the
    /// result directly as a botData.arenaVariables index, so the configuration needs such an entry.
    /// </summary>
    private int GetArenaIndexInArenaData(ArenaCategory.ArenaType thisArenaType, BallStatsZone.RuleEngine thisRuleEngine)
    {
        for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField.Count; i++)
        { 
            if(ClassReferencesData.instance.arenaData.arenaField[i].arenaType == thisArenaType && ClassReferencesData.instance.arenaData.arenaField[i].ruleEngine == thisRuleEngine)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Returns thisSelectedId itself when it is a valid position whose arena uses the given engine,
    /// and -1 otherwise. The loop is just a bounds-and-engine check.
    /// </summary>
    private int GetArenaIndexInArenaData(int thisSelectedId, BallStatsZone.RuleEngine thisRuleEngine)
    {
        for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField.Count; i++)
        {
            if (i == thisSelectedId && ClassReferencesData.instance.arenaData.arenaField[i].ruleEngine == thisRuleEngine)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Type of the arena at that position if its engine matches; type_null when the id is out of
    /// range or uses another engine.
    /// </summary>
    private ArenaCategory.ArenaType GetArenaTypeInArenaData(int thisSelectedId, BallStatsZone.RuleEngine thisRuleEngine)
    {
        for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField.Count; i++)
        {
            if (i == thisSelectedId && ClassReferencesData.instance.arenaData.arenaField[i].ruleEngine == thisRuleEngine)
            {
                return ClassReferencesData.instance.arenaData.arenaField[i].arenaType ;
            }
        }

        return ArenaCategory.ArenaType.type_null;
    }      

    /// <summary>
    /// Makes the stored real-player result buffer usable. An empty buffer is replaced with a fresh
    /// one and its counter set to -1, so the first pre-increment in UpdateTotalInRealPlayerDatabase
    /// lands on slot 0.
    /// </summary>
    private void Initialize_10_Game_Result_RealPlayer()
    {
        if(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_RealPlayer.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_RealPlayer = new string[defaultGameResultSize];
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.counterOfOverall_Game_10_Status_RealPlayer = -1;
        }

        // Blank slots become NO_RESULT so that readers never see null or empty entries.
        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_RealPlayer.Length; i++)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_RealPlayer[i] == null ||
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_RealPlayer[i] == string.Empty)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_RealPlayer[i] = NO_RESULT;
            }
        }

        // Gives the no-intervention flag a default of "N"; the later comparisons against "Y" then
        // see a real string.
        if(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated == null)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "N";
        }
    }

    /// <summary>
    /// Same normalization for the bot result buffer and its counter; this one does not touch the
    /// no-intervention flag.
    /// </summary>
    private void Initialize_10_Game_Result_Bot()
    {
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_Bot.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_Bot = new string[defaultGameResultSize];
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.counterOfOverall_Game_10_Status_Bot = -1;
        }

        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_Bot.Length; i++)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_Bot[i] == null ||
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_Bot[i] == string.Empty)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_Bot[i] = NO_RESULT;
            }
        }
    }

    /// <summary>
    /// Seeds the first arena's percentage buffer. Only slots below the arena's
    /// numberOfGamesForDefaultScore that hold zero or less get the arena's default percentage.
    /// Example: length 5 and 3 default games fill slots 0..2; slots 3..4 stay 0 and are skipped by
    /// the averages, which count only positive entries.
    /// </summary>
    private void Initialize_Game_1_Arena()
    {
        Debug.Log("Initialize_Game_1_Arena");

        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena = new int[defaultArenaSize];
        }

        // The Legacy Type_1 arena provides the tuning values for this buffer.
        int indexOfArena_ArenaCategory = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_1, BallStatsZone.RuleEngine.Legacy);

        int indexOfArena_Dashboard = 0;

        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena.Length; i++)
        {
            if (i < botData.arenaVariables[indexOfArena_ArenaCategory].numberOfGamesForDefaultScore &&
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena[i] <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena[i] = botData.arenaVariables[indexOfArena_ArenaCategory].defaultScoreInPercentage;
            }
        }
    }

    /// <summary>
    /// Like the first arena, but empty seed slots get the player's average from the previous arena
    /// (buffer 1) through GetAveragePercentageScoreForDefault. A new arena therefore starts from
    /// how the player did one arena earlier.
    /// </summary>
    private void Initialize_Game_2_Arena()
    {
        Debug.Log("Initialize_Game_2_Arena");

        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena = new int[defaultArenaSize];
        }

        int indexOfArena_ArenaCategory = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_2, BallStatsZone.RuleEngine.Legacy);

        int indexOfArena_Dashboard = 1;

        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena.Length; i++)
        {
            if (i < botData.arenaVariables[indexOfArena_ArenaCategory].numberOfGamesForDefaultScore &&
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena[i] <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena[i] = GetAveragePercentageScoreForDefault(indexOfArena_Dashboard);
            }
        }
    }
    /// <summary>
    /// Seeds buffer 3 from buffer 2's average, falling back to buffer 1 and then the global
    /// default.
    /// </summary>
    private void Initialize_Game_3_Arena()
    {
        Debug.Log("Initialize_Game_3_Arena");

        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena = new int[defaultArenaSize];
        }

        int indexOfArena_ArenaCategory = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_3, BallStatsZone.RuleEngine.Legacy);

        int indexOfArena_Dashboard = 2;

        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena.Length; i++)
        {
            if (i < botData.arenaVariables[indexOfArena_ArenaCategory].numberOfGamesForDefaultScore &&
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena[i] <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena[i] = GetAveragePercentageScoreForDefault(indexOfArena_Dashboard);
            }
        }
    }

    /// <summary>
    /// Seeds buffer 4 from buffer 3, cascading down through lower buffers when they hold no
    /// positive entries.
    /// </summary>
    private void Initialize_Game_4_Arena()
    {
        Debug.Log("Initialize_Game_4_Arena");

        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena = new int[defaultArenaSize];
        }

        int indexOfArena_ArenaCategory = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_4, BallStatsZone.RuleEngine.Legacy);

        int indexOfArena_Dashboard = 3;

        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena.Length; i++)
        {
            if (i < botData.arenaVariables[indexOfArena_ArenaCategory].numberOfGamesForDefaultScore &&
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena[i] <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena[i] = GetAveragePercentageScoreForDefault(indexOfArena_Dashboard);
            }
        }
    }
    /// <summary>
    /// Seeds buffer 5 from buffer 4, cascading down through lower buffers when they hold no
    /// positive entries.
    /// </summary>
    private void Initialize_Game_5_Arena()
    {
        Debug.Log("Initialize_Game_5_Arena");

        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena = new int[defaultArenaSize];
        }

        int indexOfArena_ArenaCategory = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_5, BallStatsZone.RuleEngine.Legacy);

        int indexOfArena_Dashboard = 4;

        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena.Length; i++)
        {
            if (i < botData.arenaVariables[indexOfArena_ArenaCategory].numberOfGamesForDefaultScore &&
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena[i] <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena[i] = GetAveragePercentageScoreForDefault(indexOfArena_Dashboard);
            }
        }
    }
    /// <summary>
    /// Seeds buffer 6 from buffer 5, cascading down through lower buffers when they hold no
    /// positive entries.
    /// </summary>
    private void Initialize_Game_6_Arena()
    {
        Debug.Log("Initialize_Game_6_Arena");

        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena.Length == 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena = new int[defaultArenaSize];
        }

        int indexOfArena_ArenaCategory = GetArenaIndexInArenaData(ArenaCategory.ArenaType.Type_6, BallStatsZone.RuleEngine.Legacy);

        int indexOfArena_Dashboard = 5;

        for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena.Length; i++)
        {
            if (i < botData.arenaVariables[indexOfArena_ArenaCategory].numberOfGamesForDefaultScore &&
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena[i] <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena[i] = GetAveragePercentageScoreForDefault(indexOfArena_Dashboard);
            }
        }
    }

    /// <summary>
    /// Post-match recording. The win/loss record is written first, for both engines. Under Legacy,
    /// the match score is then turned into a percentage of the arena's max score and pushed into
    /// that arena's ring buffer.
    /// </summary>
    public void UpdateRecentGameStatus_Legacy()
    {
        // Runs before the engine check, so the modern path also gets this class's WON/LOST
        // recording.
        UpdateWinningPercentage();

        if(ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern)
        {
            AIAlgorithmModern.instance.UpdateRecentGameStatus_Modern();

            return;
        }

        int thisAverage = 0;

        // Reads the arena manager's current selection rather than the id stored at setup. It then
        // resolves the first Legacy arena of that type, whose tuning values are used below.
        ArenaCategory.ArenaType thisArenaType = GetArenaTypeInArenaData(ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaId, BallStatsZone.RuleEngine.Legacy);
        int indexOfArena = GetArenaIndexInArenaData(thisArenaType, BallStatsZone.RuleEngine.Legacy);

        int selectedArenaIndex = 0;

        BallStatsZone.RuleEngine thisRuleEngine = ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine;

        int currentCounter = 0;

        // Raw points from the finished match; each branch turns this into a percentage.
        int totalScore = MyStats.instance.totalScore;


        // Each branch below is the same ring-buffer write for one arena type, each with its own
        // buffer and counter. Example: total 210 on a max of 300 gives 70, which is stored only if
        // it is strictly above the arena's minimum acceptable percentage.
        if (thisArenaType == ArenaCategory.ArenaType.Type_1 && thisRuleEngine == BallStatsZone.RuleEngine.Legacy)
        {
            thisAverage = (int)(((float)totalScore / (float)botData.arenaVariables[indexOfArena].maxScore) * 100);

            if (thisAverage > botData.arenaVariables[indexOfArena].minimumAcceptableScoreForAverageInPercentage)
            {
                // The wrap happens before writing. Example: length 5 and counter 5 writes slot 0
                // and leaves the counter at 1, so the oldest entry is always the one replaced.
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_1_Arena >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena.Length)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_1_Arena = 0;
                }

                currentCounter = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_1_Arena;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena[currentCounter] = thisAverage;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_1_Arena++;
            }
        }

        else if (thisArenaType == ArenaCategory.ArenaType.Type_2 && thisRuleEngine == BallStatsZone.RuleEngine.Legacy)
        {
            thisAverage = (int)(((float)totalScore / (float)botData.arenaVariables[indexOfArena].maxScore) * 100);

            if (thisAverage > botData.arenaVariables[indexOfArena].minimumAcceptableScoreForAverageInPercentage)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_2_Arena >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena.Length)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_2_Arena = 0;
                }

                currentCounter = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_2_Arena;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena[currentCounter] = thisAverage;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_2_Arena++;
            }
        }

        else if (thisArenaType == ArenaCategory.ArenaType.Type_3 && thisRuleEngine == BallStatsZone.RuleEngine.Legacy)
        {
            thisAverage = (int)(((float)totalScore / (float)botData.arenaVariables[indexOfArena].maxScore) * 100);

            if (thisAverage > botData.arenaVariables[indexOfArena].minimumAcceptableScoreForAverageInPercentage)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_3_Arena >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena.Length)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_3_Arena = 0;
                }

                currentCounter = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_3_Arena;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena[currentCounter] = thisAverage;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_3_Arena++;
            }
        }

        else if (thisArenaType == ArenaCategory.ArenaType.Type_4 && thisRuleEngine == BallStatsZone.RuleEngine.Legacy)
        {
            thisAverage = (int)(((float)totalScore / (float)botData.arenaVariables[indexOfArena].maxScore) * 100);

            if (thisAverage > botData.arenaVariables[indexOfArena].minimumAcceptableScoreForAverageInPercentage)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_4_Arena >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena.Length)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_4_Arena = 0;
                }

                currentCounter = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_4_Arena;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena[currentCounter] = thisAverage;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_4_Arena++;
            }
        }
        
        else if (thisArenaType == ArenaCategory.ArenaType.Type_5 && thisRuleEngine == BallStatsZone.RuleEngine.Legacy)
        {
            thisAverage = (int)(((float)totalScore / (float)botData.arenaVariables[indexOfArena].maxScore) * 100);

            if (thisAverage > botData.arenaVariables[indexOfArena].minimumAcceptableScoreForAverageInPercentage)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_5_Arena >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena.Length)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_5_Arena = 0;
                }

                currentCounter = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_5_Arena;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena[currentCounter] = thisAverage;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_5_Arena++;
            }
        }

        else if (thisArenaType == ArenaCategory.ArenaType.Type_6 && thisRuleEngine == BallStatsZone.RuleEngine.Legacy)
        {
            thisAverage = (int)(((float)totalScore / (float)botData.arenaVariables[indexOfArena].maxScore) * 100);

            if (thisAverage > botData.arenaVariables[indexOfArena].minimumAcceptableScoreForAverageInPercentage)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_6_Arena >= DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena.Length)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_6_Arena = 0;
                }

                currentCounter = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_6_Arena;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena[currentCounter] = thisAverage;

                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.currentCounterOf_6_Arena++;
            }
        }
    }

    /// <summary>
    /// Seed value for a newly used arena. Starting at the given buffer number, it walks downward
    /// and returns the integer average of the positive entries in the first buffer that has any. If
    /// none does, or the number is outside 1..5, it returns the first arena's default. Example:
    /// start at 3, buffer 3 all zero, buffer 2 holding 60 and 70 gives 65.
    /// </summary>
    private int GetAveragePercentageScoreForDefault(int indexOfArena_Dashboard)
    {
        int totalGames = 0;
        int totalScore = 0;

        // The final fallback is always the first arena's default percentage, whichever arena
        // asked.
        int defaultPercentage = botData.arenaVariables[0].defaultScoreInPercentage;

        if (indexOfArena_Dashboard == 5)
        {
            indexOfArena_Dashboard = 5;
            totalGames = 0;
            totalScore = 0;
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena.Length; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena[i] > 0)
                {
                    totalScore += DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena[i];
                    totalGames++;
                }
            }

            if (totalGames > 0)
            {
                Debug.Log("GetAveragePercentageScoreForDefault Tokyo");
                defaultPercentage = totalScore / totalGames;
                return defaultPercentage;
            }
            else
            {
                // Lowering the index lets the next check below try the previous buffer; there is
                // no loop, only this chain of checks.
                indexOfArena_Dashboard--; // continue with next
            }
        }

        // Reached either when called with 4 directly or after buffer 5 had no positive entries.
        if (indexOfArena_Dashboard == 4)
        {
            totalGames = 0;
            totalScore = 0;
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena.Length; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena[i] > 0)
                {
                    totalScore += DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena[i];
                    totalGames++;
                }
            }

            if (totalGames > 0)
            {
                Debug.Log("GetAveragePercentageScoreForDefault Tokyo");
                defaultPercentage = totalScore / totalGames;
                return defaultPercentage;
            }
            else
            {
                indexOfArena_Dashboard--; // continue with next
            }
        }

        // Reached with 3 directly or after the higher buffers came up empty.
        if (indexOfArena_Dashboard == 3)
        {
            totalGames = 0;
            totalScore = 0;
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena.Length; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena[i] > 0)
                {
                    totalScore += DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena[i];
                    totalGames++;
                }
            }

            if (totalGames > 0)
            {
                Debug.Log("GetAveragePercentageScoreForDefault London");
                defaultPercentage = totalScore / totalGames;
                return defaultPercentage;
            }
            else
            {
                indexOfArena_Dashboard--; // continue with next
            }
        }

        // Reached with 2 directly or after the higher buffers came up empty.
        if (indexOfArena_Dashboard == 2)
        {
            totalGames = 0;
            totalScore = 0;
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena.Length; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena[i] > 0)
                {
                    totalScore += DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena[i];
                    totalGames++;
                }
            }

            if (totalGames > 0)
            {
                Debug.Log("GetAveragePercentageScoreForDefault San Fran");
                defaultPercentage = totalScore / totalGames;
                return defaultPercentage;
            }
            else
            {
                indexOfArena_Dashboard--; // continue with next
            }
        }

        // Last buffer in the chain; if it is empty too, control falls to the global default below.
        if (indexOfArena_Dashboard == 1)
        {
            totalGames = 0;
            totalScore = 0;
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena.Length; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena[i] > 0)
                {
                    totalScore += DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena[i];
                    totalGames++;
                }
            }

            if (totalGames > 0)
            {
                Debug.Log("GetAveragePercentageScoreForDefault Toronto");
                defaultPercentage = totalScore / totalGames;
                return defaultPercentage;
            }
            else
            {
                indexOfArena_Dashboard--; // continue with next
            }
        }

        Debug.Log("GetAveragePercentageScoreForDefault defaultPercentage");

        return defaultPercentage;
    }

    /// <summary>
    /// The player's average percentage for the chosen arena, used by GetAverageScore. It maps the
    /// arena id to its Legacy type, seeds that type's buffer if needed, and averages the positive
    /// entries with integer division. Example: 70, 80, 75, 0, 0 gives 225 / 3 = 75. With no
    /// positive entries it returns that arena's default percentage.
    /// </summary>
    private int GetAveragePercentageScoreFromArena(int thisSelectedArena)
    {
        int totalGames = 0;
        int totalScore = 0;

        ArenaCategory.ArenaType thisArenaType = GetArenaTypeInArenaData(thisSelectedArena, BallStatsZone.RuleEngine.Legacy);

        int indexOfArena = GetArenaIndexInArenaData(thisArenaType, BallStatsZone.RuleEngine.Legacy);


        // The second test makes the first two matches of a player's career take this branch in
        // every arena, not only type 1.
        if (thisArenaType == ArenaCategory.ArenaType.Type_1 || currentMatchNumber < 2)

        {
            // Early career shortcut: for match numbers 0 and 1, history is ignored and the first
            // arena's default is used.
            if (currentMatchNumber < 2)
            {
                return botData.arenaVariables[0].defaultScoreInPercentage;
            }


            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena.Length; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena[i] > 0)
                {
                    totalScore += DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_1_Arena[i];
                    totalGames++;
                }
            }

            if (totalGames > 0)
            {
                return totalScore / totalGames;
            }
            else
            {
                return botData.arenaVariables[indexOfArena].defaultScoreInPercentage;
            }
        }

        else if (thisArenaType == ArenaCategory.ArenaType.Type_2)
        {
            // Seeding runs before averaging, so on a first visit the averaged values are the ones
            // carried over from the previous arena.
            Initialize_Game_2_Arena();
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena.Length; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena[i] > 0)
                {
                    totalScore += DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_2_Arena[i];
                    totalGames++;
                }
            }

            if (totalGames > 0)
            {
                return totalScore / totalGames;
            }
            else
            {
                return botData.arenaVariables[indexOfArena].defaultScoreInPercentage;
            }
        }

        else if (thisArenaType == ArenaCategory.ArenaType.Type_3)
        {
            Initialize_Game_3_Arena();
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena.Length; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena[i] > 0)
                {
                    totalScore += DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_3_Arena[i];
                    totalGames++;
                }
            }

            if (totalGames > 0)
            {
                return totalScore / totalGames;
            }
            else
            {
                return botData.arenaVariables[indexOfArena].defaultScoreInPercentage;
            }
        }

        else if (thisArenaType == ArenaCategory.ArenaType.Type_4)
        {
            Initialize_Game_4_Arena();
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena.Length; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena[i] > 0)
                {
                    totalScore += DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_4_Arena[i];
                    totalGames++;
                }
            }

            if (totalGames > 0)
            {
                return totalScore / totalGames;
            }
            else
            {
                return botData.arenaVariables[indexOfArena].defaultScoreInPercentage;
            }
        }

        else if (thisArenaType == ArenaCategory.ArenaType.Type_5)
        {
            Initialize_Game_5_Arena();
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena.Length; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena[i] > 0)
                {
                    totalScore += DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_5_Arena[i];
                    totalGames++;
                }
            }

            if (totalGames > 0)
            {
                return totalScore / totalGames;
            }
            else
            {
                return botData.arenaVariables[indexOfArena].defaultScoreInPercentage;
            }
        }

        else if (thisArenaType == ArenaCategory.ArenaType.Type_6)
        {
            Initialize_Game_6_Arena();
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena.Length; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena[i] > 0)
                {
                    totalScore += DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_6_Arena[i];
                    totalGames++;
                }
            }

            if (totalGames > 0)
            {
                return totalScore / totalGames;
            }
            else
            {
                return botData.arenaVariables[indexOfArena].defaultScoreInPercentage;
            }
        }

        // Reached only for an arena type not handled above.
        return botData.arenaVariables[indexOfArena].defaultScoreInPercentage;
    }

    /// <summary>
    /// Converts the average percentage into points for the arena. Example: max 300 and 75 % give
    /// 225; max 310 and 73 % give 226.3, rounded to 226.
    /// </summary>
    private int GetAverageScore(int thisSelectedArena)
    {
        int averagePercentage = GetAveragePercentageScoreFromArena(thisSelectedArena);

        // Resolves to the id itself when that arena uses the Legacy engine, otherwise -1.
        int indexOfArena_ArenaCategory = GetArenaIndexInArenaData(thisSelectedArena, BallStatsZone.RuleEngine.Legacy);

        int averageScore = (int)Mathf.Round((float)(botData.arenaVariables[indexOfArena_ArenaCategory].maxScore * averagePercentage) / 100);

        return averageScore;
    }

    /// <summary>
    /// Publishes which AI score database the match uses. Scripted conditions map straight through:
    /// Win_Condition to Base_Game, Loss_Condition to Normal_Game. Without a condition, the target
    /// as a percentage of max score picks the type. Example: 198 of 300 is 66 %; with thresholds 80
    /// and 40 that gives Normal_Game.
    /// </summary>
    private void CheckForGameType(int thisAIScore, int thisSelectedArena)
    {
        int indexOfArena_ArenaCategory = GetArenaIndexInArenaData(thisSelectedArena, BallStatsZone.RuleEngine.Legacy);

        float currentAveragePercentage = (float)thisAIScore / (float)botData.arenaVariables[indexOfArena_ArenaCategory].maxScore * 100;

        Debug.LogError("currentAveragePercentage " + currentAveragePercentage);

        if (matchCondition == BotData.MatchCondition.Win_Condition)
        {
            AIEngineDatabaseReferences.gameType = AIEngineDatabase.DatabaseType.Base_Game;
        }
        else if (matchCondition == BotData.MatchCondition.Loss_Condition)
        {
            AIEngineDatabaseReferences.gameType = AIEngineDatabase.DatabaseType.Normal_Game;
        }
        else if (matchCondition == BotData.MatchCondition.No_Condition)
        {
            // Perfect is tested first, so a value that meets both thresholds becomes Perfect_Game.
            if (currentAveragePercentage >= botData.percentageControl.averageScorePercentageForPerfectGame)
            {
                AIEngineDatabaseReferences.gameType = AIEngineDatabase.DatabaseType.Perfect_Game;
            }
            else if (currentAveragePercentage <= botData.percentageControl.averageScorePercentageForBaseGame)
            {
                AIEngineDatabaseReferences.gameType = AIEngineDatabase.DatabaseType.Base_Game;
            }
            else
            {
                AIEngineDatabaseReferences.gameType = AIEngineDatabase.DatabaseType.Normal_Game;
            }
        }
    }

    /// <summary>
    /// Records the match outcome in the buffer for the kind of opponent. With No_One, the game
    /// controller's mode decides: MultiPlayer goes to the real-player buffer and MultiPlayer_Bot to
    /// the bot buffer. Any other mode records nothing.
    /// </summary>
    public void UpdateWinningPercentage()
    {
        if (conditionAgainst == BotData.ConditionAgainst.Real_Player)
        {
            UpdateResultInRealPlayerDatabase();
        }
        else if (conditionAgainst == BotData.ConditionAgainst.Bot)
        {
            UpdateResultInBotDatabase();
        }
        else if (conditionAgainst == BotData.ConditionAgainst.No_One)
        {
            if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
            {
                UpdateResultInRealPlayerDatabase();
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                UpdateResultInBotDatabase();
            }
        }
    }

    /// <summary>
    /// Writes WON or LOST into the bot buffer at the current counter without advancing it. When
    /// UpdateTotalMatches has already run for the match, this overwrites the LOST placeholder it
    /// left in that slot. Results other than Won or Lost leave the slot unchanged.
    /// </summary>
    private void UpdateResultInBotDatabase()
    {
        int currentCounter = 0;
        int getSizeOfArray = 0;

        currentCounter = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.counterOfOverall_Game_10_Status_Bot;

        getSizeOfArray = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_Bot.Length;

        // Counter values outside the array, such as the -1 given to a new buffer, write to slot 0.
        // The stored counter itself is not changed here.
        if (currentCounter >= getSizeOfArray || currentCounter < 0)
        {
            currentCounter = 0;
        }

        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameResultType() == GameModel.GameResultType.Won)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_Bot[currentCounter] = WON;

            // While a no-intervention count is pending, an outcome that agrees with the scripted
            // condition turns the flag to "Y"; the opposite outcome clears the count and sets "N".
            if (noInterventionTriggered && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention > 0)
            {
                if (conditionAgainst == BotData.ConditionAgainst.Bot && matchCondition == BotData.MatchCondition.Win_Condition)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "Y";
                }
                else if (conditionAgainst == BotData.ConditionAgainst.Real_Player && matchCondition == BotData.MatchCondition.Loss_Condition)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention = 0;

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "N";
                }
            }


        }
        else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameResultType() == GameModel.GameResultType.Lost)
        {
            // Mirror of the won case: a loss under a scripted win clears the count, and a loss
            // under a scripted loss activates the flag.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_Bot[currentCounter] = LOST;

            if (noInterventionTriggered && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention > 0)
            {
                if (conditionAgainst == BotData.ConditionAgainst.Bot && matchCondition == BotData.MatchCondition.Win_Condition)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention = 0;

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "N";
                }
                else if (conditionAgainst == BotData.ConditionAgainst.Real_Player && matchCondition == BotData.MatchCondition.Loss_Condition)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "Y";
                }
            }
        }
    }

    /// <summary>
    /// Same as the bot version but for the real-player buffer. Both no-intervention checks here
    /// test for a Real_Player opponent, differing only in the scripted condition.
    /// </summary>
    private void UpdateResultInRealPlayerDatabase()
    {
        int currentCounter = 0;
        int getSizeOfArray = 0;

        currentCounter = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.counterOfOverall_Game_10_Status_RealPlayer;

        getSizeOfArray = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_RealPlayer.Length;

        // Out-of-range counters, including the initial -1, map to slot 0 for this write only.
        if (currentCounter >= getSizeOfArray || currentCounter < 0)
        {
            currentCounter = 0;
        }

        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameResultType() == GameModel.GameResultType.Won)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_RealPlayer[currentCounter] = WON;

            if (noInterventionTriggered && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention > 0)
            {
                if (conditionAgainst == BotData.ConditionAgainst.Real_Player && matchCondition == BotData.MatchCondition.Win_Condition)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "Y";
                }
                else if (conditionAgainst == BotData.ConditionAgainst.Real_Player && matchCondition == BotData.MatchCondition.Loss_Condition)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention = 0;

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "N";
                }
            }
        }
        else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameResultType() == GameModel.GameResultType.Lost)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_RealPlayer[currentCounter] = LOST;

            if (noInterventionTriggered && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention > 0)
            {
                if (conditionAgainst == BotData.ConditionAgainst.Real_Player && matchCondition == BotData.MatchCondition.Win_Condition)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention = 0;

                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "N";
                }
                else if (conditionAgainst == BotData.ConditionAgainst.Real_Player && matchCondition == BotData.MatchCondition.Loss_Condition)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "Y";
                }
            }
        }
    }

    /// <summary>
    /// Counts a real-player match. The counter is advanced first, so a new buffer's -1 becomes 0.
    /// An active no-intervention count then goes down by one, and reaching zero sets the flag back
    /// to "N". Example: 1 with "Y" becomes 0 and "N". Finally a LOST placeholder is written, for
    /// the result step to overwrite.
    /// </summary>
    private void UpdateTotalInRealPlayerDatabase()
    {
        int currentCounter = 0;
        int getSizeOfArray = 0;

        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.counterOfOverall_Game_10_Status_RealPlayer++;

        currentCounter = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.counterOfOverall_Game_10_Status_RealPlayer;

        getSizeOfArray = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_RealPlayer.Length;

        // The stored counter keeps growing past the array length. Only this local copy is mapped
        // to 0 when out of range.
        if (currentCounter >= getSizeOfArray || currentCounter < 0)
        {
            currentCounter = 0;
        }

        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated == "Y" &&
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention > 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention--;

            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "N";
            }
        }

        // Placeholder written before the match result is known; UpdateResultInRealPlayerDatabase
        // later writes into the same slot.
        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_RealPlayer[currentCounter] = LOST;

        // Runs after the countdown, so it can set the flag to "Y" again in the same call that just
        // set it to "N", as long as the count is still positive.
        if (noInterventionTriggered && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention > 0 &&
            conditionAgainst == BotData.ConditionAgainst.Real_Player && matchCondition == BotData.MatchCondition.Loss_Condition)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "Y";
        }

        Debug.Log("UpdateTotalInRealPlayerDatabase");
    }

    /// <summary>
    /// Bot counterpart of the method above: advance the counter, step the no-intervention
    /// countdown, then write a LOST placeholder at the new slot.
    /// </summary>
    private void UpdateTotalInBotDatabase()
    {
        int currentCounter = 0;
        int getSizeOfArray = 0;

        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.counterOfOverall_Game_10_Status_Bot++;

        currentCounter = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.counterOfOverall_Game_10_Status_Bot;

        getSizeOfArray = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_Bot.Length;

        if (currentCounter >= getSizeOfArray || currentCounter < 0)
        {
            currentCounter = 0;
        }

        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated == "Y" &&
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention > 0)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention--;

            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "N";
            }
        }

        // Written before the result step, which then overwrites this slot with the real outcome.
        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.Game_10_Status_Bot[currentCounter] = LOST;

        Debug.Log("UpdateTotalInBotDatabase");

        if (noInterventionTriggered && DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention > 0 &&
            conditionAgainst == BotData.ConditionAgainst.Bot && matchCondition == BotData.MatchCondition.Loss_Condition)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.recentGamesScore.no_Intervention_Activated = "Y";
        }
    }

    /// <summary>
    /// Chooses which buffer counts the match. Outside single-player, a Bot or Real_Player opponent
    /// picks the buffer directly. With No_One, the game mode decides: MultiPlayer or
    /// MultiPlayer_Bot. A single-player match against Bot or Real_Player falls through every branch
    /// and counts nothing.
    /// </summary>
    public void UpdateTotalMatches()
    {
        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer && conditionAgainst == BotData.ConditionAgainst.Bot)
        {
            UpdateTotalInBotDatabase();
        }
        else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer && conditionAgainst == BotData.ConditionAgainst.Real_Player)
        {
            UpdateTotalInRealPlayerDatabase();
        }
        else if (conditionAgainst == BotData.ConditionAgainst.No_One)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
            {
                UpdateTotalInRealPlayerDatabase();
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                UpdateTotalInBotDatabase();
            }
        }
    }

    #endregion


}
