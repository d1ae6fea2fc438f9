/*
 * Decides, once per match, whether a bot opponent keeps playing, waits on a shot or quits. The
 * decision uses the score gap and the probabilities in the quit settings of BotData. Start draws
 * one number from 0 to 99, which CheckForBotBehaviour compares with the score-condition
 * probabilities. Once botReaction leaves NoReaction it is kept, and other code reads it through
 * GetBotReaction.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;

public class BotQuitAlgorithm : MonoBehaviour
{
    public static BotQuitAlgorithm instance;
    BotData botdata;
    public enum BotReaction
    {
        NoReaction,
        Play,
        WaitForShot,
        WaitForShotAndQuit,
        Quit
    }

    public bool isReactionApplied { get; set; }

    public int randomSelected;
    public BotReaction botReaction;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        botdata = ClassReferencesData.instance.botData;
        botReaction = BotReaction.NoReaction;
        // Drawn once, so repeated checks in a match reuse the same draw.
        randomSelected = Random.Range(0, 100);
    }

    /// <summary>
    /// Acts only while no reaction is set. If a score condition holds but the draw is not below its
    /// probability, botReaction stays NoReaction and the next call checks again. A disabled
    /// feature, an arena outside the list, or too few matches sets Play at once.
    /// </summary>
    public void CheckForBotBehaviour()
    {
        if (botdata.quitAlgorithm.feature == Feature.Module.Enable && botdata.quitAlgorithm.applicableArenaList.Contains(ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory) && botReaction == BotReaction.NoReaction && AIAlgorithm.instance.currentMatchNumber > botdata.quitAlgorithm.applicableAfterNumberOfMatches)
        {
            if (MyStats.instance.GetTotalScore() - RivalProfile.instance.GetTotalScore() >= botdata.quitAlgorithm.score_Condition_1)
            {
                if (randomSelected < botdata.quitAlgorithm.probability_Score_Condition_1)
                {
                    QuitMatchFromBot();
                }
            }
            else if (RivalProfile.instance.GetTotalScore() - MyStats.instance.GetTotalScore() >= botdata.quitAlgorithm.score_Condition_2)
            {
                if (randomSelected < botdata.quitAlgorithm.probability_Score_Condition_2)
                {
                    QuitMatchFromBot();
                }
            }

            else
            {
                WaitForShot_Play();
            }
        }
        else if (botReaction == BotReaction.NoReaction)
        {
            botReaction = BotReaction.Play;
        }
    }

    void QuitMatchFromBot()
    {
        // A fresh draw from 0 to 99. A draw below probability_WaitForShotAndQuit makes the bot
        // wait for a shot first. Otherwise it quits, and on a coin flip (Random.Range(0, 2) gives
        // 0 or 1) the game-over leave is sent straight away.
        int randomNumber = Random.Range(0, 100);

        if (randomNumber < botdata.quitAlgorithm.probability_WaitForShotAndQuit)
        {
            botReaction = BotReaction.WaitForShotAndQuit;
        }
        else
        {
            botReaction = BotReaction.Quit;
            randomNumber = Random.Range(0, 2);
            if (randomNumber == 0)
            {
                SocketManager.Instance.LeaveCircleByOpponentAndGameOver();
            }
        }
    }

    void WaitForShot_Play()
    {
        int randomNumber = Random.Range(0, 100);

        if (randomNumber < botdata.quitAlgorithm.probability_WaitForShot)
        {
            botReaction = BotReaction.WaitForShot;
        }
        else
        {
            botReaction = BotReaction.Play;
        }
    }

    public BotReaction GetBotReaction()
    {
        return botReaction;
    }
}
