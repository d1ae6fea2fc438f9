/*
 * Shows a shop badge with the combined count of basic and pro ball notifications from the player's
 * stash, and hides it when that count is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;
public class BallNotifications : MonoBehaviour {
	public static BallNotifications instance;
	public GameObject shopNotificationIcon;
	public Text notificationTextForShopsToggle;

	/// <summary>
	/// The most recently awakened instance is exposed for callers elsewhere.
	/// </summary>
	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Sums the two counts: 2 basic plus 3 pro shows "5" and the icon. A negative sum matches
	/// neither branch, so the icon and text keep their previous state.
	/// </summary>
	public void NotificationForShop()
    {
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls
                            + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls > 0)
        {
            notificationTextForShopsToggle.text =
                            (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls
                            + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls).ToString();

            shopNotificationIcon.SetActive(true);
        }
        else if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls
                            + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls == 0)
        {
            shopNotificationIcon.SetActive(false);
        }
    }
}
