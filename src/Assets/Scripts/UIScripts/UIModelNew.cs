/*
 * Holds the main screen objects and the canvas root camera, and lays out the opening state of the
 * menus. Awake registers it and sends its camera to UIModel. Start then places or reuses the arena
 * screen under the tagged arena parent, sets up cameras for the home screen, and sets the starting
 * state of each screen. When a game has just finished loading back, it goes straight to the arena
 * screen and clears the loaded flag.
 */
using UnityEngine;

using Com.Quavovel.Bowling.Gameplay;

namespace Com.Quavovel.Bowling.GameUI
{
	public class UIModelNew :MonoBehaviour 
	{
		public GameObject homeScreen, arenaScreen, findRivalScreen, resultScreen, gamePlayUI, practiceModeScreen, shopScreen;
		public Transform canvasroot;
		public Camera canvasRootCamera;
		/// <summary>
		/// Static, so it survives later loads of the scene: the arena screen is created from the
		/// prefab only once, and later calls reuse the existing child.
		/// </summary>
		public static bool firsttime;
		void Awake ()
		{
			ClassReferencesUIModel.instance.uIModelnewScript = this;

			SetCanvasRootCamera();
		}
		public void SetCanvasRootCamera()
		{
			if (ClassReferencesUIModel.instance.uIModelScript)
				UIModel.canvasRootCamera = canvasRootCamera;
		}
		void Start ()
		{
			// Runs from Start, after the Awake calls of objects in the loaded scene, so the tagged
			// arena parent that UIModel.Awake creates already exists.
			Initialize();
		}

		public void Initialize()
		{
			GenerateArena();
			
			ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);
			
			homeScreen.SetActive(true);
			findRivalScreen.SetActive(false);

			resultScreen.SetActive(false);
			practiceModeScreen.SetActive(false);
			
			canvasroot = transform;
				ShowHomeScreen();
			
		}
		
		public void GenerateArena()
		{
			GameObject arenaparent = GameObject.FindGameObjectWithTag("Arena Parent");
			if (!firsttime)
			{
				arenaScreen = ObjectGenerator.GenerateObject("UI/ArenaScreen");
				arenaScreen.transform.SetParent(arenaparent.transform);
				firsttime = true;
			}
			else
			{
				// Assumes the arena screen is still the first child of the arena parent from the
				// earlier creation.
				arenaScreen = arenaparent.transform.GetChild(0).gameObject;
			}
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.arenaScreen = arenaScreen;

			ClassReferencesUIModel.instance.arenaManagerScript = arenaScreen.GetComponent<ArenaManager>();
			
			arenaScreen.SetActive(true);	
			
			// The arena screen's second child holds a camera; a depth of -3 makes it render before
			// cameras with a higher depth.
			arenaScreen.transform.GetChild(1).GetComponent<Camera>().depth = -3;

		}

		void ShowHomeScreen()
		{
			// isGameLoaded marks a return from a game. LoadArenaScreen resets it, so the next
			// Initialize shows the home screen instead.
			if (Com.Quavovel.Bowling.Gameplay.GameController.isGameLoaded)
			{
				LoadArenaScreen();
			}
			else
			{
				homeScreen.SetActive(true);
			}
		}

		void LoadArenaScreen()
		{
			homeScreen.SetActive(false);
			arenaScreen.SetActive(true);
			
			ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.ArenaScreen);
			
			ClassReferencesUIModel.instance.arenaManagerScript.DeactiveOnEnable();
			
			DashboardProfile.Instance.uiscreen = DashboardProfile.UIScreen.ArenaScreen;
			// The screen view is sent to analytics only when the FTUE stat is not 1.
			if (Api.DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
				GoogleAnalyticsV4.instance.LogScreen("Arena Screen");
			Gameplay.GameController.isGameLoaded = false;
		}

		
		
		public void ShowJackpotInfoOnAreanCard()
		{
		}

		private void DeactiveAllScreen()
		{
		}
	}
}
