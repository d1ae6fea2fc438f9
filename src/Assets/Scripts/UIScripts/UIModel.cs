/*
 * Sets up the menu-side UI: it registers itself, makes sure an arena parent object exists, and
 * turns scene cameras on or off for whichever screen is opening. The camera references are static
 * and filled lazily. The first call to ManageCamerasInScene that finds any of them null gathers
 * them all from the arena manager, the screen canvas, the pop-up canvas, the 3D GUI model and the
 * dashboard profile. The canvas root camera is supplied by UIModelNew through SetCanvasRootCamera.
 * The remaining methods clear the UI before a rival search and show the not-enough-coins pop-up,
 * creating it the first time it is needed.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
	public class UIModel : MonoBehaviour
	{
		/// <summary>
		/// Static, so every UIModel instance and every later scene load shares the cached cameras
		/// until Unity destroys them and they compare equal to null again.
		/// </summary>
		private static Camera canvasScreenCamera;
		
		private static Camera canvasPopUpCamera;
		
		private static Camera GUI3DCamera;
		
		private static Camera dashboardProfileCamera;
		
		private static Camera arenaScreenCamera;
		/// <summary>
		/// Written by UIModelNew.SetCanvasRootCamera rather than found here, so it stays null until
		/// that component has registered.
		/// </summary>
		public static Camera canvasRootCamera { get; set; }
		
		public GameObject      canvasPopUp;
		public GameObject      GUI3DCanvas;
		
		public GameObject      canvasDashboard;
		
		public GameObject      model3DGUICamera;

		void Awake ()
		{
			ClassReferencesUIModel.instance.uIModelScript = this;
			canvasDashboard.SetActive (true);
			GUI3DCanvas    .SetActive (true);
			
			// Creates the arena parent only when no object with that tag exists, so running Awake
			// again does not create a second parent; UIModelNew.GenerateArena later finds it by
			// the same tag.
			if (GameObject.FindGameObjectWithTag("Arena Parent") == null)
			{
				ObjectGenerator.GenerateObject("Environment/Arena Parent");
			}
			
		}
		
		/// <summary>
		/// Collects every camera in one pass, so it needs the arena manager, CanvasScreen.instance
		/// and DashboardProfile.Instance to be set up already, with "UICamera" children under the
		/// screen and pop-up canvases.
		/// </summary>
		void AssignValues()
		{
			arenaScreenCamera      	= ClassReferencesUIModel.instance.arenaManagerScript.arenaUICamera.GetComponent<Camera>();

			canvasScreenCamera     = CanvasScreen.instance.gameObject.transform.FindChild ("UICamera").GetComponent <Camera>();
			canvasPopUpCamera      = canvasPopUp.transform.FindChild ("UICamera").GetComponent <Camera>();
			GUI3DCamera            = model3DGUICamera.GetComponent<Camera>();
			dashboardProfileCamera = DashboardProfile.Instance.UICamera.GetComponent <Camera>();
			// Asks UIModelNew to push its camera again, which covers the case where UIModelNew's
			// Awake ran before this script was registered and its own copy was skipped.
			ClassReferencesUIModel.instance.uIModelnewScript.SetCanvasRootCamera();
		}

		public void ManageCamerasInScene(ScreenName openedScreenName)
		{
			Debug.Log("ManageCamerasInScene");
			// A single missing camera triggers a full reassignment, so a camera destroyed by a
			// scene change is picked up again on the next screen switch.
			if (arenaScreenCamera      == null ||
			    canvasRootCamera       == null ||
			    canvasScreenCamera     == null ||
			    canvasPopUpCamera      == null ||
			    GUI3DCamera            == null ||
			    dashboardProfileCamera == null)
			{
				AssignValues();
			}

			// Only the cameras named in a case are changed; the others keep their previous state.
			// For example, LeaderboardScreen leaves canvasRootCamera as it was, and any ScreenName
			// without a case changes nothing.
			switch (openedScreenName)
			{
				case ScreenName.HomeScreen:
					canvasRootCamera.enabled       = true;
					GUI3DCamera.enabled            = true;
					// The arena camera is checked before use in every case, while the other
					// cameras are used without a null check.
					if(arenaScreenCamera)
					arenaScreenCamera.enabled = false;
					Debug.Log("ScreenName.HomeScreen");
					break;

				case ScreenName.LeaderboardScreen:
					if(arenaScreenCamera)
					arenaScreenCamera.enabled = false;
					GUI3DCamera.enabled            = false;
					Debug.Log("ScreenName.LeaderboardScreen");
					break;

				case ScreenName.ArenaScreen:
					if(arenaScreenCamera)
					arenaScreenCamera.enabled = true;
					GUI3DCamera.enabled            = false;
					Debug.Log("ScreenName.ArenaScreen");
					break;

				case ScreenName.PracticeScreen:
					if(arenaScreenCamera)
					arenaScreenCamera.enabled = false;
					GUI3DCamera.enabled            = false;
					Debug.Log("ScreenName.PracticeScreen");
					break;

				case ScreenName.FindRivalScreen:
					canvasRootCamera.enabled       = true;
					GUI3DCamera.enabled            = true;
					 if(arenaScreenCamera)
					arenaScreenCamera.enabled = false;
					Debug.Log("ScreenName.FindRivalScreen");
					break;
					
				case ScreenName.PopUpsWithNoAlpha:
					GUI3DCamera.enabled            = false;
					Debug.Log("ScreenName.PopUpsWithNoAlpha");
					break;
					
			}

		}

		/// <summary>
		/// Does not run AssignValues, so GUI3DCamera and canvasRootCamera must already have been
		/// filled by an earlier ManageCamerasInScene call.
		/// </summary>
		public void DisableDifferentCamerasForShopOnly()
		{
			GUI3DCamera.enabled            = false;
			canvasRootCamera.enabled = false;
			Debug.LogError("ScreenName.ShopScreen");
		}

		/// <summary>
		/// Every reference is checked before use, so screens that were never opened are skipped.
		/// Main screens and a few panels are only deactivated and can be shown again. Pop-ups are
		/// destroyed, and their instance must be created anew later.
		/// </summary>
		public void HideAllScreenForFindRival()
		{
			if (ClassReferencesUIModel.instance.homeScreenScript)
			{
				ClassReferencesUIModel.instance.homeScreenScript.gameObject.SetActive (false);
				ClassReferencesUIModel.instance.homeScreenScript.hourlyBonusPopUp.SetActive (false);
			}

			if (Settings.instance)
				Settings.instance.gameObject.SetActive (false);
			if (ClassReferencesUIModel.instance.leaderBoardUI)
				ClassReferencesUIModel.instance.leaderBoardUI.gameObject.SetActive (false);
			if (ShopScreen.instance)
				ShopScreen.instance.gameObject.SetActive (false);
			if (ClassReferencesUIModel.instance.practiceModeScript)
				ClassReferencesUIModel.instance.practiceModeScript.gameObject.SetActive (false);

			///////------ GENERAL

			if (BuyBalls.instance)
				BuyBalls.instance.infoPanel.SetActive (false);
			if (JackpotInfoPopup.instance)
				Destroy (JackpotInfoPopup.instance.gameObject);
			if (NoVideoAdPopUpScript.instance)
				Destroy (NoVideoAdPopUpScript.instance.gameObject);
			if (NotEnoughCD.instance)
				Destroy (NotEnoughCD.instance.gameObject);
			if (VideoAdSeenPopUp.instance)
				Destroy (VideoAdSeenPopUp.instance.gameObject);
			if (LoginWithFB.instance)
				Destroy (LoginWithFB.instance.gameObject);
			if (BallUnlockResult.instance)
				Destroy (BallUnlockResult.instance.gameObject);
			if (PurchaseActions.instance)
				Destroy (PurchaseActions.instance.gameObject);
			if (ProfileDetails.instance)
				Destroy (ProfileDetails.instance.gameObject);
			if (ClassReferencesUIModel.instance.achievementUIManager)
				Destroy (ClassReferencesUIModel.instance.achievementUIManager.gameObject);
			if (GearScreenCanvas.instance)
				Destroy(GearScreenCanvas.instance.gameObject);
			if (PWFMainPanel.instance)
				PWFMainPanel.instance.gameObject.SetActive (false);
		}
		
		public void ShowNotEnoughCoinsToPlay(int neededCoin)
		{
			// Reuses the cached pop-up when one exists; otherwise creates it once and stores it on
			// the object references controller for later calls.
			if (Com.Quavovel.Bowling.Gameplay.ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
			{
				Com.Quavovel.Bowling.Gameplay.ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(true);
			} 
			else
			{
				GameObject notEnoughCDPopUp = ObjectGenerator.GenerateUI ("UI/NotEnoughCD");
				// Passing false keeps the prefab's local layout relative to the pop-up canvas
				// instead of keeping its world position.
				notEnoughCDPopUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
				Com.Quavovel.Bowling.Gameplay.ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp = notEnoughCDPopUp;
			}
			if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
			{
				// Gives the manager the required amount together with the "Play" context, which is
				// only done when the manager is registered.
				ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.NotEnoughCoins(neededCoin, "Play");
			}
			SliderManager.instance.OnSLiderDisable ();
		}
	}
}
