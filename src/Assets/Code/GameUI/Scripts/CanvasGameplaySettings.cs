/*
 * Picks which gameplay settings panel shows each time this object is enabled. The FTUE panel shows
 * when the profile's FTUE stat is 1 or this is the first FTUE match; otherwise the regular panel
 * shows.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Api;

using Com.Quavovel.Bowling.Gameplay;
namespace Com.Quavovel.Bowling.GameUI
{
	public class CanvasGameplaySettings : MonoBehaviour {
		#region
		public GameObject settingsGameplay;
		public GameObject SettingsGameplayFTUE;
		#endregion

		void OnEnable () {
			//Gameplay Settings During FTUE
			if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1 || CurrentMatchStatus.instance.isFTUE_First_Match)
			{
				settingsGameplay.SetActive(false);
				SettingsGameplayFTUE.SetActive(true);
			}
			//Gameplay Settings After FTUE
			else
			{
				settingsGameplay.SetActive(true);
				SettingsGameplayFTUE.SetActive(false);
			}
		}

	}
}
