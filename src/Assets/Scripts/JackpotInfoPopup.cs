/*
 * Jackpot information popup. Each time it is enabled it plays a click sound, and it logs its
 * screen only on the arena screen. Start, which runs after Awake, changes the dashboard layout and
 * registers the popup as the open popup to destroy. OnClose restores the layout, then acts on the
 * current screen: on the arena it re-enables the slider and logs the arena screen, and during
 * gameplay it refreshes the jackpot margin with its particle flag set. On any other screen it only
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;

namespace Com.Quavovel.Bowling.GameUI
{
    public class JackpotInfoPopup : MonoBehaviour
    {
        public Text marginMasage;

        public static JackpotInfoPopup instance;

        void OnEnable()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            // Analytics are logged only when the dashboard reports the arena screen.
            if (DashboardProfile.Instance.uiscreen==DashboardProfile.UIScreen.ArenaScreen)
            {
                GoogleAnalyticsV4.instance.LogScreen("JackPotInfo PopUp");
            }
        }

        void Awake()
        {
            instance = this;
        }
        void Start()
        {
            DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false, false, false);
            DashboardProfile.Instance.destroyOpenedPopUp = gameObject;
        }

        public void OnClose()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");
            DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);

            if (DashboardProfile.Instance.uiscreen == DashboardProfile.UIScreen.ArenaScreen)
            {
                if (SliderManager.instance)
                {
                    SliderManager.instance.OnSliderEnable();
                }
                if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Arena Screen");

            }

            else if (DashboardProfile.Instance.uiscreen==DashboardProfile.UIScreen.GamePlayScreen)
            {
                if (JackpotMarginUpdate.instance != null)
                {
                    // The particle flag is set before UpdateMargin so that this refresh runs with
                    // it on.
                    JackpotMarginUpdate.instance.isShowParticle = true;
                    JackpotMarginUpdate.instance.UpdateMargin();
                }
                
            }

            Destroy(gameObject);
        }

        
    }
    

}
