/*
 * Handles the two hand-choice buttons. Each one stores the hand in both the local stats and the
 * dashboard profile stash, readies the game, clears the tutorial flag and reloads. The two methods
 * differ only in the hand value and the analytics labels. When FTUE is 1, the next match is
 * flagged as the first after the tutorial, and the choice is logged to the dashboard analytics and
 * to Google Analytics. Otherwise both flags are cleared.
 */
using Com.Quavovel.Bowling;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;
using FyberPlugin;
using UnityEngine;

public class ChooseHand : MonoBehaviour
{
    public void LeftHandChosen()
    {
        MyStats.instance.currentUsingHand = PlayerStats.HandType.Left;
        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingHand = PlayerStats.HandType.Left;
        // GameReady runs before the flags change, and ReloadGame is the last call, after they are
        // set.
        ClassReferencesGamePlayModel.instance.gameControllerScript.GameReady();

        // Only a first-time run records the choice to analytics and flags the following match.
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
        {
            GameManager.CreateFactory().isFTUE = false;
            GameManager.CreateFactory().isFTUE_First_Match = true;
            DashboardManager.Instance.AnalyticsScreenEvent("Hand Selection - LEFT Hand Selected");
			GoogleAnalyticsV4.instance.LogScreen("Hand Selection-LEFT Hand Selected");
        }
        else
        {
            GameManager.CreateFactory().isFTUE = false;
            GameManager.CreateFactory().isFTUE_First_Match = false;
        }
        Debug.Log("ContinueAfterFTUE");
        ClassReferencesGamePlayModel.instance.gameControllerScript.ReloadGame();
    }

    public void RightHandChosen()
    {
        // Mirrors LeftHandChosen with the right hand and matching analytics labels.
        MyStats.instance.currentUsingHand = PlayerStats.HandType.Right;
        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingHand = PlayerStats.HandType.Right;
        ClassReferencesGamePlayModel.instance.gameControllerScript.GameReady();

        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
        {
            GameManager.CreateFactory().isFTUE = false;
            GameManager.CreateFactory().isFTUE_First_Match = true;
            DashboardManager.Instance.AnalyticsScreenEvent("Hand Selection - RIGHT Hand Selected");
			GoogleAnalyticsV4.instance.LogScreen("Hand Selection-RIGHT Hand Selected");
		}
        else
        {
            GameManager.CreateFactory().isFTUE = false;
            GameManager.CreateFactory().isFTUE_First_Match = false;
        }
        Debug.Log("ContinueAfterFTUE");
        ClassReferencesGamePlayModel.instance.gameControllerScript.ReloadGame();
    }
}
