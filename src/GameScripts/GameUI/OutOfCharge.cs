/*
 * Shows the out-of-charge popup for the ball in use and offers recharge, skip or close. Awake
 * binds the attached PurchasedBallElementController to the in-use ball from MyStats, so OnEnable,
 * which runs right after it, can pick the dashboard layout from that ball's recharge currency.
 * Skip, Close and a finished recharge all leave through DestroyPopUp, which restores the dashboard
 * layout and destroys the popup. Skip and recharge also raise the skip event first.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Network;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class OutOfCharge : MonoBehaviour
    {
        private PurchasedBallElementController purchasedBallElementController;

        public Button buttonRecharge;
        public Button buttonSkip;
        public Button buttonClose;

        /// <summary>
        /// Seconds Recharge waits, with buttons locked and particles playing, before it raises the
        /// skip event and closes.
        /// </summary>
        public float waitTimeAfterRecharge;

        public GameObject ballRechargeParticle;

        public Image ballImage;

        public static OutOfCharge instance;

        /// <summary>
        /// Plays the recharge sound and loads the in-use ball's data by its stash index; all three
        /// buttons start usable.
        /// </summary>
        private void Awake()
        {
            instance = this;
            AudioManager.instance.PlayOneShotSound("BallRecharge");
            purchasedBallElementController = GetComponent<PurchasedBallElementController>();
            purchasedBallElementController.ballType = MyStats.instance.currentUsingBallType;
            purchasedBallElementController.ballNameInList = MyStats.instance.currentUsingBallName;
            purchasedBallElementController.AssignData(MyStats.instance.currentIndexInDashboardList);
            buttonRecharge.interactable = true;
            buttonSkip.interactable = true;
            buttonClose.interactable = true;
        }

        private void OnEnable()
        {
            if (purchasedBallElementController.priceTypeForRecharge == BallData.currencyTypeForRecharge.hardCurrencyForRecharge)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, false, false, true, false, false,false, false);
            }
            else if (purchasedBallElementController.priceTypeForRecharge == BallData.currencyTypeForRecharge.softCurrencyForRecharge)
            {
                DashboardProfile.Instance.ShowDashboardElements(false, false, true, false, false, false, false, false);
            }
            // Registers the popup as the one the dashboard should destroy.
            DashboardProfile.Instance.destroyOpenedPopUp = gameObject;
        }

        private void Start()
        {
            // The ball image starts under its parent canvas's sorting. Recharge turns override
            // sorting on so the image draws with its own order while the particles play.
            ballImage.GetComponent<Canvas>().overrideSorting = false;
        }

        public void Close()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");
            // The slider and the analytics screen log are resumed only on the arena screen.
            if (DashboardProfile.Instance.uiscreen == DashboardProfile.UIScreen.ArenaScreen)
            {
                if (SliderManager.instance != null)
                {
                    SliderManager.instance.OnSliderEnable();
                }
                if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Arena Screen");
            }

            DestroyPopUp();
        }

        private void DestroyPopUp()
        {
            DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false,false);
            Destroy(gameObject);
        }

        public void Skip()
        {
            EventManager.SkipActionOnOutOfCharge();
            DestroyPopUp();
        }

        /// <summary>
        /// Does nothing when offline or when the controller's recharge check fails, and the popup
        /// stays open. On success the buttons lock and the particles play. If soft currency still
        /// covers rechargePrice, the popup closes after waitTimeAfterRecharge through the
        /// coroutine; otherwise it closes at once without raising the skip event.
        /// </summary>
        public void Recharge()
        {
            if (!NetworkManager.internetReachability)
            {
                return;
            }

            AudioManager.instance.PlayOneShotSound("BallRecharge");

            if (purchasedBallElementController.CheckForRechargeOnOutOfCharge())
            {
                ballImage.GetComponent<Canvas>().overrideSorting = true;
                ballRechargeParticle.SetActive(true);
                buttonRecharge.gameObject.SetActive(true);
                buttonRecharge.interactable = false;
                buttonSkip.interactable = false;
                buttonClose.interactable = false;

                if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency >= purchasedBallElementController.rechargePrice)
                {
                    StartCoroutine(WaitAndGotoFindRival());
                }
                else
                {
                    DestroyPopUp();
                }
            }
        }

        private IEnumerator WaitAndGotoFindRival()
        {
            yield return new WaitForSeconds(waitTimeAfterRecharge);
            EventManager.SkipActionOnOutOfCharge();
            DestroyPopUp();
        }

        /// <summary>
        /// The click sound plays before the connectivity check, so it sounds even when offline; the
        /// work itself is handed to the controller.
        /// </summary>
        public void AutoRecharge()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            if (!NetworkManager.internetReachability)
            {
                return;
            }

            purchasedBallElementController.AutoRecharge();
        }
    }
}
