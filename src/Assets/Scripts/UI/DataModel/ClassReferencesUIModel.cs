/*
 * Scene-wide holder of references to UI components, reached through the static instance set in
 * Awake. The class never assigns the other properties, so each stays null until other code sets
 * it. ClassReferencesData, for example, writes leaderBoardUI here and reads uIModelScript and
 * uIcontrollerScript, so those must be set before its Start runs.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Network;

namespace Com.Quavovel.Bowling.GameUI
{
public class ClassReferencesUIModel : MonoBehaviour {

		public InputManager inputManagerScript {get;set;}
		public UIModel uIModelScript {get;set;}
		public UIModelNew uIModelnewScript {get;set;}
		public UIController uIcontrollerScript {get;set;}
		public UIView uIViewScript {get;set;}
		public TextureReference textureReference {get;set;}
		public Gesture gestureScript {get;set;}
		public Swipe swipeScript {get;set;}
		public PinStatus PinStatusScript{get;set;}
		public UIBoard uIBoardScript {get;set;}
		public HomeScreen homeScreenScript {get;set;}
		public RivalFind rivalFindScript {get;set;}
		public GameResult resultScreenScript {get;set;}
		public ArenaManager arenaManagerScript {get;set;}
		public GamePlayUI gamePlayUIScript {get;set;}
		public CanvasGamePlay canvasGamePlayScript {get;set;}
		public LevelpopUpManager levelPopupManager {get;set;}
		public LeaderBoradUI leaderBoardUI  {get;set;}

		public static ClassReferencesUIModel instance {get;set;}
		public PracticeResultScreen practiceResultScreenScript {get;set;}
		public ScoreBoard scoreBoardScript {get;set;}
		public PurchaseActions purchaseActionsScript {get;set;}
		public NotEnoughCoinsAndDimondManager notEnoughCoinsAndDimondManager { get; set;}
		public AchievementUIManager achievementUIManager { get; set;}
		public PracticeMode practiceModeScript {get;set;}
		public GameplayToast gamePlayToastScript {get;set;}
		public AdManagerScript adManagerScript {get;set;}
		// Use this for initialization
		private void Awake()
		{
			// Set in Awake so other components can use it from their Start; a later instance
			// replaces an earlier one.
			instance = this;
		}
}
}
