/*
 * Holds the local player's stats as a singleton and restores the player's setup from the saved
 * dashboard profile when the scene starts. Start first seeds the profile with two Basic balls if
 * it has none. It then copies the saved hand and current ball into the inherited fields and
 * applies ball textures, or selects the first Basic ball through the ball upgrade controller when
 * no ball name was saved. totalScore sums player 0's board according to the configured rule
 * engine.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using UnityEngine;

public class MyStats : PlayerStats
{
    /// <summary>
    /// Set in Awake so other scripts, including BallUpgradeController, can reach it.
    /// </summary>
    public static MyStats instance;
    public int totalScore
    {
        get
        {
            // Modern rules add player 0's super frame total, and any other engine adds the bonus
            // pin score instead.
            if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern)
            {
                return ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[0].totalScore;
            }
            else
            {
                return (ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].bonusPinScore);
            }
        }
    }

    void Awake()
    {
        MyStats.instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Runs first so the dashboard list holds balls before the current ball's index is looked
        // up below.
        CheckBallInDashboard();

        CheckForHandInDashboard(); // Hand changed according to dashboard

        currentUsingBallType = GetLastSavedBallType();
        currentUsingBallName = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballName;
        currentIndexInDashboardList = MyBag.instance.GetIndexInDashboardList(currentUsingBallType, currentUsingBallName);

        // With no saved name, SelectBallTierForUser picks the first Basic ball and also saves that
        // choice. In both branches the opponent starts with the first Basic ball's texture.
        if (currentUsingBallName != null && currentUsingBallName.Length != 0)
        {
            BallCustom.instance.SetOpponentBallTexture(BallType.Basic, ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[0].ballNameText);
            BallCustom.instance.SetUserBallTexture(currentUsingBallType, currentUsingBallName);
        }
        else
        {
            ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.SelectBallTierForUser(BallType.Basic, ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[0].ballNameText);

            BallCustom.instance.SetOpponentBallTexture(BallType.Basic, ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[0].ballNameText);
        }
    }

    // Hand changed according to dashboard
    private void CheckForHandInDashboard()
    {
        // Any saved value other than Left becomes Right.
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingHand == PlayerStats.HandType.Left)
        {
            instance.currentUsingHand = PlayerStats.HandType.Left;
        }
        else
        {
            instance.currentUsingHand = PlayerStats.HandType.Right;
        }
    }

    /// <summary>
    /// The saved type is compared by enum name, and an empty or unknown string falls back to Basic.
    /// </summary>
    private BallType GetLastSavedBallType()
    {
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballType == BallType.Basic.ToString())
        {
            return BallType.Basic;
        }
        else if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballType == BallType.Pro.ToString())
        {
            return BallType.Pro;
        }
        else
        {
            return BallType.Basic;
        }
    }

    /// <summary>
    /// Seeds only an empty saved list, adding the first two Basic balls at full charge with
    /// autoRecharge "N". Database slot 0 therefore needs at least two entries.
    /// </summary>
    private void CheckBallInDashboard()
    {
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count == 0)
        {
            for (int i = 0; i < 2; i++)
            {
                MyBall ball = new MyBall();
                ball.ballName = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[i].ballNameText;
                ball.ballType = BallType.Basic.ToString();
                ball.chargeRemaining = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[i].fullCharge;
                ball.autoRecharge = "N";

                if (!MyBag.instance.isBallAvailableInDashboard(ball.ballType, ball.ballName))
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Add(ball);
                }
            }

            DashboardManager.Instance.dashboardInfo.save(false);
        }
    }

    /// <summary>
    /// Uses the classic sum even under Modern rules, unlike totalScore.
    /// </summary>
    public int GetTotalScore()
    {
        return (ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].bonusPinScore);
    }
}
