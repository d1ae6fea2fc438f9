/*
 * Request reporting that the app was launched from a push notification, carrying the notification
 * ID and the current user.
 */
namespace Com.Quavovel.Bowling.Api
{
    public class AppLaunchFromNotification : Auth
    {
        public string pushNotificationID = null;

        public AppLaunchFromNotification(string tokenID)
        {
            userID = DashboardManager.Instance.dashboardInfo.userID;
            pushNotificationID = tokenID;
            Action = RequestType.RECORD_APP_LAUNCH.ToString();

        }

    }
}
