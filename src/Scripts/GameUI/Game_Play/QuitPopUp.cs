/*
 * Quit-confirmation popup. Enabling it logs a screen view when the analytics instance exists. Yes
 * runs the match-quit steps in sequence, and No closes the settings panel. Both buttons play a
 * sound and then destroy the popup.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;


namespace Com.Quavovel.Bowling.GameUI
{
	public class QuitPopUp : MonoBehaviour {
		/// <summary>
		/// Reassigned by each Awake, so it points at the most recently created popup.
		/// </summary>
		public static QuitPopUp instance;

		void Awake ()
		{
			instance = this;
		}

		void OnEnable()
		{
			if(GoogleAnalyticsV4.instance!= null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Quit Match PopUp");
			}
			
		}
		
		/// <summary>
		/// The jackpot loss, server update and loss progression all run before QuitPlaying and the
		/// Destroy call.
		/// </summary>
		public void OnQuitYesButton()//yes button
		{
			AudioManager.instance.PlayOneShotSound ("CloseClip");
			ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene( ScreenName.HomeScreen);
			JackpotManager.Instance.JackpotLost ();
			ServerDatabase.instance.UpdateGameDataOnGameQuitByMenu ();
			GameResult.instance.ResultProgressionAtGameLost ();
			ClassReferencesUIModel.instance.canvasGamePlayScript.QuitPlaying();
			
			if(GoogleAnalyticsV4.instance!= null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Quit Match PopUp_Yes_GamePlay");
			}
			
			Destroy (gameObject);
		}
		
		public void OnQuitNoButton()//No Button
		{
			AudioManager.instance.PlayOneShotSound ("ButtonClick");
			ClassReferencesUIModel.instance.gamePlayUIScript.CloseSettings ();
			if(GoogleAnalyticsV4.instance!= null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Quit Match PopUp_No_GamePlay");
			}
			
			Destroy (gameObject);
		}

	}
}
