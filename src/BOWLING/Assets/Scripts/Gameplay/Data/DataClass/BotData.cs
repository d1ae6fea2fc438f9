/*
 * Bot tuning asset. It holds ELO-tiered target score makeups, scripted conditions for initial
 * matches, two per-arena sets of score variables, thresholds for steering results, a quit
 * algorithm and shared rematch and avatar settings. It contains data only; the code that reads it
 * decides how each value is applied.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "BotData", menuName = "Bowling ScritableObject/BotData", order = 12)]
public class BotData : ScriptableObject {

    public int scoreBaseFactor;

    /// <summary>
    /// Each entry pairs an ELO rating with a list of target game makeups.
    /// </summary>
    public List<BotStrength> botStrength;

    /// <summary>
    /// Each entry gives a condition, a match type and the kind of opponent.
    /// </summary>
    public InitialMatches[] initialMatches;

    public ArenaVariables[] arenaVariables;

    /// <summary>
    /// A second ArenaVariables array alongside arenaVariables, with the same fields.
    /// </summary>
    public ArenaVariables[] arenaVariablesModern;

    public PercentageControl percentageControl;

    public QuitAlgorithm quitAlgorithm;

    public CommonData commonData;
    [System.Serializable]

    public class BotStrength
    {
        public int ELORating;

        public List<GameType> gameType;
    }

    /// <summary>
    /// A target game: frame count, total score and how many strikes, spares and frames of each pin
    /// count. Strike, spare, nine and eight default to 1, while six and less-than-five default to
    /// 0.
    /// </summary>
    [System.Serializable]
    public class GameType
    {
        public int totalNumberOfFrames;

        public int totalBotScore;

        public int numberOfStrike = 1;

        public int numberOfSpare = 1;

        public int numberOfSix;

        public int numberOfNine = 1;

        public int numberOfEight = 1;

        public int numberOfLessThanFive;
    }

    [System.Serializable]

    public class ArenaVariables
    {
        public string arenaName;

        /// <summary>
        /// Uses the same category type as BonusPlacementData and the quit algorithm's arena list.
        /// </summary>
        public ArenaCategory.Category arenaCategory;

        public int maxScore;

        public int defaultScoreInPercentage;

        public int defaultScoreForFirstShotModernGame;

        public int numberOfGamesForDefaultScore;

        public int flowFactorInPercentage;

        public int balanceFactorInNumber;

        public int minimumAcceptableScoreForAverageInPercentage;

        public int minBallStatsWinPercentage;

        public int maxBallStatsWinPercentage;

        public int ballFactorInPercentage;

        /// <summary>
        /// The only float here; the other arena factors are integers.
        /// </summary>
        public float ballFactorForModernGame;

        public int rangeFactorForBall;

        public int botLevelOffset;
    }

    /// <summary>
    /// Integer thresholds for conditions against bots and real players, losing-streak lengths and
    /// intervention limits.
    /// </summary>
    [System.Serializable]
    public class PercentageControl
    {
        public int percentConditionAgainstBot_1;

        public int percentConditionAgainstBot_2;

        public int percentConditionAgainstBot_3;

        public int percentConditionAgainstBot_4;

        public int percentConditionAgainstRealPlayer_1;

        public int percentConditionAgainstRealPlayer_2;

        public int numberOfLooseStreakWithBot;

        public int numberOfLooseStreakWithRealPlayer;

        public int noInterventionForLossConditionAgainstBot;

        public int noInterventionForWinConditionAgainstBot;

        public int noInterventionForLossConditionAgainstRealPlayer;

        public int noInterventionForWinConditionAgainstRealPlayer;

        public int averageScorePercentageForPerfectGame;

        public int averageScorePercentageForBaseGame;
    }

    [System.Serializable]

    public class QuitAlgorithm
    {
        /// <summary>
        /// Uses the same Feature.Module type as BallStatsZone's jackpotModule.
        /// </summary>
        public Feature.Module feature;
        public int applicableAfterNumberOfMatches;

        public int score_Condition_1;
        public int score_Condition_2;

        public int probability_Score_Condition_1;
        public int probability_Score_Condition_2;

        public int probability_WaitForShot;
        public int probability_WaitForShotAndQuit;

        public int quitAfterFrameNumber;

        /// <summary>
        /// Each min/max pair below bounds a float wait time for one quit behaviour.
        /// </summary>
        public float minWaitTimeForShot;
        public float maxWaitTimeForShot;

        public float minWaitTimeForShotAndPlay;
        public float maxWaitTimeForShotAndPlay;

        public float minWaitTimeForShotAndQuit;
        public float maxWaitTimeForShotAndQuit;
        /// <summary>
        /// Arena categories where the quit algorithm applies.
        /// </summary>
        public List<ArenaCategory.Category> applicableArenaList;
    }

    /// <summary>
    /// No_One and No_Condition act as the none values of these enums.
    /// </summary>
    public enum ConditionAgainst
    {
        No_One,
        Real_Player,
        Bot
    }

    public enum MatchCondition
    {
        No_Condition,
        Win_Condition,
        Loss_Condition,
        Tie_Condition
    }

    public enum MatchType
    {
        Free_Type,
        Bot_Type
    }

    [System.Serializable]
    public class CommonData
    {
        public int minimumNumberOfMatchesForRematch;

        /// <summary>
        /// Probabilities stored as integers, like the other probability fields here.
        /// </summary>
        public int probabilityOfLeftHandBot;

        public int probabilityOfGirlAvatar;

        public int totalDummyScore;

        public int probabilityPercentageForRematch;

        public int probabilityPercentageToAskRematch;

        public int maxNumberOfRematchWithBot;

        public int changeAISetInterval;

        public int minTimeForRematch;

        public int maxTimeForRematch;

        public int minTimeForRematchResponse;

        public int maxTimeForRematchResponse;

        public int probabilityToMyFirstTurn;

        /// <summary>
        /// A plain on/off flag for first turns between real players.
        /// </summary>
        public bool parallelFirstTurnForRealPlayers;
    }

    [System.Serializable]
    public class InitialMatches
    {
        public MatchCondition matchCondition;

        public MatchType matchType;

        public ConditionAgainst conditionAgainst;
    }
}
