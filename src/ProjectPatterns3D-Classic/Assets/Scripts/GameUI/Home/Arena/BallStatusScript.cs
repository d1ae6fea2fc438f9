/*
 * Opens the ball shop from the ball status button by showing the ball upgrade, currency, ball and
 * packs screens, then has each notification singleton that exists recount its badges.
 */
using Com.Quavovel.Bowling.Api;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class BallStatusScript : MonoBehaviour
    {
        public void OnBallStatusButton()
        {
            // On the arena screen, slider touch input is turned off first so taps in the shop do
            // not snap or scroll the arena cards.
            if(DashboardProfile.Instance.uiscreen==DashboardProfile.UIScreen.ArenaScreen)
            {
                SliderManager.instance.OnSLiderDisable();
            }
            ClassReferencesUIModel.instance.uIcontrollerScript.ShowBallUpgradeScreen(false, false, true);
            ClassReferencesUIModel.instance.uIcontrollerScript.ShowCurrencyScreen();
            Data.ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen>().OnBallClick();
            ClassReferencesUIModel.instance.uIcontrollerScript.ShowPacksScreen();
            if(BallNotifications.instance)
            {
                BallNotifications.instance.NotificationForShop();
            }
            if (BuyBalls.instance)
            {
                BuyBalls.instance.NotificationsForBalls();
            }
            if (PacksNotification.instance)
            {
                PacksNotification.instance.NotificationForPacks();
            }
        }

    }
}
