/*
 * Shows a badge on the shop button with the total of basic-ball notifications, pro-ball
 * notifications and packs on the home screen. The total is recomputed each time the object is
 * enabled, and other scripts can call ShopNotification through the static instance.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.Bowling.GameUI
{
    public class CheckShopNotification : MonoBehaviour
    {
        public static CheckShopNotification instance;

        public GameObject notificationBackgroundShopButton;
        public UnityEngine.UI.Text notificationTextShopButton;


        void Awake()
        {
            // Whichever instance ran Awake last is the one the static field points to.
            instance = this;
        }
        void OnEnable()
        {
            ShopNotification();
        }


        /// <summary>
        /// Adds the three counts. At 1 or more the badge shows the sum, so 2 basic, 1 pro and 0
        /// packs gives "3". Any other result, zero or negative, hides the badge.
        /// </summary>
        public void ShopNotification()
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls + ClassReferencesUIModel.instance.homeScreenScript.GetNumberOfPacks() >= 1)
            {
                notificationBackgroundShopButton.SetActive(true);
                notificationTextShopButton.text = (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls + ClassReferencesUIModel.instance.homeScreenScript.GetNumberOfPacks()).ToString();
            }
            else
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfBasicBalls + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notificationCountOfProBalls + ClassReferencesUIModel.instance.homeScreenScript.GetNumberOfPacks() == 0)
            {
                notificationBackgroundShopButton.SetActive(false);
            }
            else
               {
                notificationBackgroundShopButton.SetActive(false);
               }
           

        }
    }
}
