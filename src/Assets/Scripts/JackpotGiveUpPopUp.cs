/*
 * Popup asking whether to give up the jackpot, built like the carry-over popup. OnEnable shows the
 * jackpot amount and changes the dashboard layout. Giving up hands off to ArenaDataUpdate, and
 * cancelling re-enables the slider and writes 0 under the is_Jackpot_Giveup_First_Time key. Each
 * button logs its analytics events and destroys the popup.
 */
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Api;
using UnityEngine;
using UnityEngine.UI;

public class JackpotGiveUpPopUp : MonoBehaviour
{

    public Text jackpotAmount;
    public ArenaDataUpdate arenaDataUpdate;

    void OnEnable()
    {
        DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false, false, false);
        // Plain ToString has no thousands separators, so 1234567 shows as "1234567", unlike the
        // carry-over popup.
        jackpotAmount.text = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotAmount.ToString();
    }

    public void OnGiveUpJackpot()
    {
        DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);

        arenaDataUpdate.OnGiveUpJackpot();

        DashboardManager.Instance.AnalyticsScreenEvent("GiveUp_Yes");


        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogScreen("GiveUp_Yes");
        }
        if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Arena Screen");
        Destroy(gameObject);
    }
    public void OnCanvelJackpot()
    {
        DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);

        SliderManager.instance.OnSliderEnable();

        DashboardManager.Instance.AnalyticsScreenEvent("GiveUp_No");

        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogScreen("GiveUp_No");
        }

        PlayerPrefs.SetInt(LocalDatabase.instance.is_Jackpot_Giveup_First_Time, 0);

        if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Arena Screen");
        Destroy(gameObject);
    }
}
