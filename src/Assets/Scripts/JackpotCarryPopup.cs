/*
 * Popup asking whether to carry the jackpot over. OnEnable shows the current jackpot amount and
 * changes the dashboard layout. Both buttons restore the layout, log a yes or no analytics event,
 * log the arena screen and destroy the popup. Only continuing tells ArenaDataUpdate to carry over,
 * and only cancelling re-enables the slider and writes the PlayerPrefs key.
 */
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Api;
using UnityEngine;
using UnityEngine.UI;

public class JackpotCarryPopup : MonoBehaviour
{
    public Text jackpotAmount;
    public ArenaDataUpdate arenaDataUpdate;

    void OnEnable()
    {
        DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false, false, false);
        // Shows the amount with thousands separators, e.g. 1234567 becomes "1,234,567", and 0
        // shows as "0" because the last placeholder is a 0.
        jackpotAmount.text = string.Format("{0:#,###0}",DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotAmount);
    }


    public void OnContinueJackpot()
    {
        DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
        arenaDataUpdate.OnContinueJackpot();

        DashboardManager.Instance.AnalyticsScreenEvent("CarryOver_Yes");

        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogScreen("CarryOver_Yes");
        }

        if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Arena Screen");


        Destroy(gameObject);
    }
    public void OnCanvelJackpot()
    {
        DashboardProfile.Instance.ShowDashboardElements(false, true, false,false,false,false,false,false);

        SliderManager.instance.OnSliderEnable();


        DashboardManager.Instance.AnalyticsScreenEvent("CarryOver_No");

        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogScreen("CarryOver_No");
        }

        if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Arena Screen");
        // Only the cancel path writes 0 under the key named by is_Jackpot_Continue_First_Time;
        // continuing leaves it as it is.
        PlayerPrefs.SetInt(LocalDatabase.instance.is_Jackpot_Continue_First_Time, 0);
        Destroy(gameObject);
    }
}
