/*
 * Scene-wide holder of references to gameplay components, reached through the static instance. The
 * class never assigns these properties itself, so each stays null until other code sets it. Its
 * Awake starts loading the splash scene first when GameSceneManager reports that scene is not
 * loaded.
 */
using UnityEngine;
namespace Com.Quavovel.Bowling.Gameplay
{
public class ClassReferencesGamePlayModel : MonoBehaviour {

		public GameController gameControllerScript {get;set;}
		public PlayerController playerControllerScript {get;set;}
		public GameView gameViewScript {get;set;}
		public ObjectReferencesController ObjectReferencesControllerScirpt {get;set;}
		public PlayerMesh playerMeshScript {get;set;}
		public PlayerBooster playerBoosterScript {get;set;}
		public RuleEngineController ruleEngineControllerScript {get;set;}
		public RuleBoard ruleBoardScript {get;set;}
		public BallUpgradeController ballUpgradeControllerScript {get;set;}
		public static ClassReferencesGamePlayModel instance {get;set;}
		public static bool isSplashScreenLoaded { get; set;}
		public PlayerMeshParent playerMeshParent;
		public BowlingAvatar bowlingAvatarScript;
		public ThrowPosition throwPositionScript;
		public ShotDirectionIndicator shotDirectionIndicatorScript;

		// Use this for initialization
		void Awake () {
			// The splash load is only started here, and instance is set whether or not it runs.
			if (!GameSceneManager.isSplashScreenLoaded) {
				GameSceneManager.LoadSplashScreenScene ();

			}
			instance=this;
		}

	}
}
