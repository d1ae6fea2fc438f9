/*
 * Sets up one bowling match scene and drives the player's avatar during aiming. Awake registers
 * this component in the shared gameplay reference holder, copies the four avatar references when
 * AvatarReferences provides them, and picks the active avatar from the saved gender. Start
 * initializes all four avatars, then sets the move speeds and lane limits, spawns the analytics
 * and socket objects, and reads the guide-line sizes. SetThrowPosition must run once an avatar is
 * active, since the movement methods ease the avatar toward the positions it stores. The remaining
 * methods spawn prefabs by resource path, chosen by arena category, frame count or game length,
 * and report throw position and shot angle to the game controller.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.Bowling.Gameplay{
	public class ObjectReferencesController : ObjectReferencesModel {

		/// <summary>
		/// Scratch values for MoveThrowPosition and MoveThrowDirection; each holds only the result
		/// of the most recent call.
		/// </summary>
		Vector3 targetPosition;
		Vector3 thisTargetPosition;
		float scaledValue;


		public ObjectReferencesController() {
		}

		void Awake()
		{
			// Registration comes first so other scripts that read ObjectReferencesControllerScript
			// find this instance from their own Start on.
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt = this;



			// The inherited avatar fields are overwritten only when AvatarReferences exists and
			// GetRefereces is true; otherwise they keep the values they already had.
			if(AvatarReferences.instance && AvatarReferences.instance.GetRefereces){
				maleAvatar_User_1 = AvatarReferences.instance.maleAvatar_User_1;
				maleAvatar_User_2 = AvatarReferences.instance.maleAvatar_User_2;
				femaleAvatar_User_1 = AvatarReferences.instance.femaleAvatar_User_1;
				femaleAvatar_User_2 = AvatarReferences.instance.femaleAvatar_User_2;
			}

		

			// Runs after the copy above so the choice is made from the updated references.
			SetAvatarGenderReference ();

		}

		/// <summary>
		/// Chooses only between the User_1 avatars; the User_2 avatars are chosen in ChangeAvatar.
		/// </summary>
		public void SetAvatarGenderReference(){

			if(GetCurrentSelectedGender() == GenderType.FEMALE)
				avatar = femaleAvatar_User_1;
			else
				avatar = maleAvatar_User_1;
					
		}

		public GenderType GetCurrentSelectedGender(){
			// selectedGenderID counts from 1, so ID 2 reads parentCharacter[1]; an ID of 0 would
			// index -1 and throw. Any gender type other than FEMALE is reported as MALE.
			if (ClassReferencesData.instance.gearData.parentCharacter [DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID - 1].genderType == GenderType.FEMALE) {
				return GenderType.FEMALE;
			}else {
				return GenderType.MALE;
			}
		}

		void Start()
		{
			// All four avatars are initialized whether or not they are the active one, so a later
			// ChangeAvatar can switch to any of them.
			maleAvatar_User_2.GetComponent<BowlingAvatar>().Init();
			femaleAvatar_User_2.GetComponent<BowlingAvatar>().Init();
			maleAvatar_User_1.GetComponent<BowlingAvatar>().Init();
			femaleAvatar_User_1.GetComponent<BowlingAvatar>().Init();
			Initialize();
			GenereateGoogleAnalytics();
			GenerateNetworkConnection();

		}

		public void Initialize()
		{
			// Fresh lists replace any earlier ones, so a repeat call drops every object gathered
			// before it.
			bonusPositiveObjectList = new List<GameObject>();
			bonusNegativeObjectList = new List<GameObject>();
			bonusMultiplierObjectList = new List<GameObject>();

			// Keeps the pin material's bounciness as it is at initialization in defaultPinBounce.
			defaultPinBounce = pinPhysicsMaterial.bounciness;

			ResetGuideLines();

			// ControlType_1 uses fixed values and sets only the right-hand limits; the left-hand
			// limits keep their earlier values. Control types other than 1 and 4 change none of
			// these fields.
			if(GameController.controlType == GameController.ControlType.ControlType_1)
			{
				moveSpeed = 2;
				angleMoveSpeed = 5;
				minimumPositionOfAvatarInX_RightHand = 0.2f;
				maximumPositionOfAvatarInX_RightHand = 2.4f;
			}
			else if(GameController.controlType == GameController.ControlType.ControlType_4)
			{
				// ControlType_4 takes every speed and both hands' limits from the common section
				// of the practice data.
				moveSpeed = ClassReferencesData.instance.practiceData.common.avatarMoveSpeed;
				angleMoveSpeed = ClassReferencesData.instance.practiceData.common.angleMoveSpeed;
				minimumPositionOfAvatarInX_RightHand = ClassReferencesData.instance.practiceData.common.minimumPositionOfAvatarInX_RightHand;
				maximumPositionOfAvatarInX_RightHand = ClassReferencesData.instance.practiceData.common.maximumPositionOfAvatarInX_RightHand;

				minimumPositionOfAvatarInX_LeftHand = ClassReferencesData.instance.practiceData.common.minimumPositionOfAvatarInX_LeftHand;
				maximumPositionOfAvatarInX_LeftHand = ClassReferencesData.instance.practiceData.common.maximumPositionOfAvatarInX_LeftHand;
			}
		}

		void GenerateAIAlgorithm()
		{
			ObjectGenerator.GenerateObject("AI Engine/AI Algorithm");
		}

		void GenereateGoogleAnalytics()
		{
			// The analytics prefab is spawned only when no GameObject tagged GA is present.
			if(GameObject.FindGameObjectWithTag("GA") == null)
			ObjectGenerator.GenerateObject("Environment/GAv4");
		}

		public void SetSpinGuideLineLength(int lineSize)
		{
			SpinGuideLineSize = lineSize;
		}
		public void ResetGuideLines()
		{
			// PlayerPrefs returns 0 for a missing key, so an unsaved guide-line setting gives a
			// zero-size guide line and a zero spin guide line. The one float is applied to all
			// three axes.
			float g = PlayerPrefs.GetFloat(LocalDatabase.instance.guideLine);
			guideLineSize = new Vector3(g,g,g);
			SpinGuideLineSize = PlayerPrefs.GetInt(LocalDatabase.instance.spinGuideLine);
		}

		/// <summary>
		/// Left and right targets sit at the active hand's X limits at the avatar's current height
		/// and depth. If the hand is neither Right nor Left, they keep their earlier values.
		/// </summary>
		public void SetThrowPosition(GameObject thisThrowPostion)
		{
			if(MyStats.instance.currentUsingHand == PlayerStats.HandType.Right)
			{
				// Right Hand Avatar position mins and max in X Axis
				leftPosition = new Vector3(minimumPositionOfAvatarInX_RightHand, avatar.transform.position.y, avatar.transform.position.z);
				rightPosition = new Vector3(maximumPositionOfAvatarInX_RightHand, avatar.transform.position.y, avatar.transform.position.z);
			}

			if(MyStats.instance.currentUsingHand == PlayerStats.HandType.Left)
			{
				// Left Hand Avatar position mins and max in X Axis
				leftPosition = new Vector3(minimumPositionOfAvatarInX_LeftHand, avatar.transform.position.y, avatar.transform.position.z);
				rightPosition = new Vector3(maximumPositionOfAvatarInX_LeftHand, avatar.transform.position.y, avatar.transform.position.z);
			}

			// Up and Down positions
			upPosition = new Vector3(avatar.transform.position.x, 3.5f, avatar.transform.position.z);
			downPosition = new Vector3(avatar.transform.position.x, 2.8f, avatar.transform.position.z);
		}

		public void GeneratePlatform()
		{
			// Each branch also checks arenaManagerScript, so a missing arena manager or an
			// unmatched category falls through to the Toronto scene.
			if(ClassReferencesUIModel.instance.arenaManagerScript && ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.Toronto)
			{
				GameSceneManager.instance.LoadTorontoAsynAdditiveScene();
			}
			else if(ClassReferencesUIModel.instance.arenaManagerScript && ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.SanFrancisco)
			{
				GameSceneManager.instance.LoadSanFranciscoAdditiveScene();
			}
			else if(ClassReferencesUIModel.instance.arenaManagerScript && ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.Tokyo)
			{
				GameSceneManager.instance.LoadTokyoAdditiveScene();
			}
			else if(ClassReferencesUIModel.instance.arenaManagerScript && ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.London)
			{
				GameSceneManager.instance.LoadLondonAdditiveScene();
			}
            else if (ClassReferencesUIModel.instance.arenaManagerScript && ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.NewYork)
            {
                GameSceneManager.instance.LoadNewYorkAdditiveScene();
            }
			else if(ClassReferencesUIModel.instance.arenaManagerScript && ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaCategory == ArenaCategory.Category.Paris)
			{
				GameSceneManager.instance.LoadParisAdditiveScene();
			}
			else
				GameSceneManager.instance.LoadTorontoAsynAdditiveScene();
			
		}


		public void MoveThrowPositionByHuman()
		{
			// A tilt past -0.2 on X, or the left arrow, moves left and is checked first; a tilt
			// past 0.2, or the right arrow, moves right only when left is not requested.
			Vector3 start = Input.acceleration;
			if(start.x<-0.2f || Input.GetKey(KeyCode.LeftArrow))
			{
				// Lerp uses t = moveSpeed * deltaTime, so with moveSpeed 2 at 60 fps, t is about
				// 0.033 and the avatar covers about 3% of the remaining gap each frame. The target
				// X is the limit itself, so the avatar eases toward it without passing it. These
				// checks use the right-hand limits for both hands.
				if(avatar.transform.position.x >= minimumPositionOfAvatarInX_RightHand)
				avatar.transform.position = Vector3.Lerp(avatar.transform.position, leftPosition, moveSpeed*Time.deltaTime);
			}
			else
			{
				Vector3 end = Input.acceleration;
				if(end.x >0.2f || Input.GetKey(KeyCode.RightArrow))
				{
					if(avatar.transform.position.x <= maximumPositionOfAvatarInX_RightHand)
					avatar.transform.position = Vector3.Lerp(avatar.transform.position, rightPosition, moveSpeed*Time.deltaTime);
				}
			}
		}
		public void MoveThrowPositionByHumanToLeft()
		{
			
			// Same step as the left branch of MoveThrowPositionByHuman, meant to be called once
			// per frame while a left control is held.
			if(avatar.transform.position.x >= minimumPositionOfAvatarInX_RightHand)
				avatar.transform.position = Vector3.Lerp(avatar.transform.position, leftPosition, moveSpeed*Time.deltaTime);
			Debug.Log("MoveThrowPositionByHumanToLeft");
		}

		public void MoveThrowPositionByHumanToRight()
		{
			// Same step as the right branch of MoveThrowPositionByHuman, meant to be called once
			// per frame while a right control is held.
			if(avatar.transform.position.x <= maximumPositionOfAvatarInX_RightHand)
				avatar.transform.position = Vector3.Lerp(avatar.transform.position, rightPosition, moveSpeed*Time.deltaTime);
			Debug.Log("MoveThrowPositionByHumanToRight");
		}

		public void MoveThrowPosition()
		{
			if(MyStats.instance.currentUsingHand == PlayerStats.HandType.Right)
			{
				// Acts only while the avatar's local X is within the right-hand limits, inclusive.
				// The move below is accepted only strictly inside them, so the avatar never lands
				// exactly on a limit and stays movable.
				if(avatar.transform.localPosition.x >= minimumPositionOfAvatarInX_RightHand && avatar.transform.localPosition.x <= maximumPositionOfAvatarInX_RightHand)
				{
					// Screen.width / 5 is integer division. With width 1000 and mouse X 500 this
					// gives (500 - 200) / 1000 = 0.3, so the target X is 0.3 * 5 - 0.5 = 1.0.
					// Across the screen the target runs from -1.5 at the left edge to 3.5 at the
					// right edge.
					scaledValue = (Input.mousePosition.x - Screen.width / 5) / Screen.width;

					targetPosition = new Vector3(scaledValue*5 -.5f, avatar.transform.localPosition.y, avatar.transform.localPosition.z);
					
					thisTargetPosition = Vector3.Lerp(avatar.transform.localPosition, targetPosition, moveSpeed*Time.deltaTime);
					
					if(thisTargetPosition.x > minimumPositionOfAvatarInX_RightHand && thisTargetPosition.x < maximumPositionOfAvatarInX_RightHand)
					{				
						avatar.transform.localPosition = thisTargetPosition;
						// The world X, not the local X that was checked, is what the game
						// controller records.
						ClassReferencesGamePlayModel.instance.gameControllerScript.RecordThrowPosition(avatar.transform.position.x);
					}
					
					// Runs even when the step was rejected, so avatarPosition always reflects
					// where the avatar now stands.
					SaveAvatarPosition();
				}
			}
			// Left Hand
			if(MyStats.instance.currentUsingHand == PlayerStats.HandType.Left)
			{
				// Same mapping as the right-hand branch, but limited by the left-hand bounds.
				if(avatar.transform.localPosition.x >= minimumPositionOfAvatarInX_LeftHand && avatar.transform.localPosition.x <= maximumPositionOfAvatarInX_LeftHand)
				{
					scaledValue = (Input.mousePosition.x - Screen.width / 5) / Screen.width;
					
					targetPosition = new Vector3(scaledValue*5 -.5f, avatar.transform.localPosition.y, avatar.transform.localPosition.z);
					
					thisTargetPosition = Vector3.Lerp(avatar.transform.localPosition, targetPosition, moveSpeed*Time.deltaTime);
					
					if(thisTargetPosition.x > minimumPositionOfAvatarInX_LeftHand && thisTargetPosition.x < maximumPositionOfAvatarInX_LeftHand)
					{				
						avatar.transform.localPosition = thisTargetPosition;
						ClassReferencesGamePlayModel.instance.gameControllerScript.RecordThrowPosition(avatar.transform.position.x);
					}
					
					SaveAvatarPosition();
				}
			}
		}

		public void SaveAvatarPosition()
		{
			// Stores the world position, while MoveThrowPosition works in local coordinates.
			avatarPosition = avatar.transform.position;
		}

		public void MoveThrowDirection()
		{
			// Unity reports Euler angles in 0–360, so an aim left of centre shows as 360 minus the
			// offset. The test accepts either side of zero within maximumRotationOfThrowDirection.
			if(ClassReferencesGamePlayModel.instance.bowlingAvatarScript.shotDirectionIndicator.transform.localEulerAngles.y >= (360 - maximumRotationOfThrowDirection) && ClassReferencesGamePlayModel.instance.bowlingAvatarScript.shotDirectionIndicator.transform.localEulerAngles.y <= 360
				|| (ClassReferencesGamePlayModel.instance.bowlingAvatarScript.shotDirectionIndicator.transform.localEulerAngles.y >= -1 && ClassReferencesGamePlayModel.instance.bowlingAvatarScript.shotDirectionIndicator.transform.localEulerAngles.y <= maximumRotationOfThrowDirection))
			{
				// Mouse at screen centre gives 0, and the edges give -0.5 and 0.5, so after the
				// ×40 the yaw ranges from -20 to 20 degrees.
				scaledValue = (Input.mousePosition.x - Screen.width / 2) / Screen.width;
				
				scaledValue *= 40;
				// Vector3.Lerp clamps t to 1, so an angleMoveSpeed of 1 or more, such as the 5 set
				// for ControlType_1, makes newAngle equal the target yaw outright.
				newAngle = Vector3.Lerp(transform.eulerAngles, new Vector3(0,scaledValue,0), angleMoveSpeed);
				
				ShowAngle();
			}
		}

		public void ShowAngle()
		{
			// Strict bounds: with a maximum of 15, a mouse at the right edge gives 20 and is
			// ignored, leaving the previous direction in place.
			if(newAngle.y > -maximumRotationOfThrowDirection && newAngle.y < maximumRotationOfThrowDirection)
			{
				ClassReferencesGamePlayModel.instance.bowlingAvatarScript.SetThrowDirection(newAngle);
				RecordShotAngle();
			}
		}

		void RecordShotAngle()
		{
			// Reads the indicator's world yaw. Values from 0 to 10 are recorded as they are,
			// values above 350 are shifted below zero, and yaws between 10 and 350 are not
			// recorded.
			if(ClassReferencesGamePlayModel.instance.bowlingAvatarScript.shotDirectionIndicator.transform.eulerAngles.y > -1 
				&& ClassReferencesGamePlayModel.instance.bowlingAvatarScript.shotDirectionIndicator.transform.eulerAngles.y < 10)
			{
				ClassReferencesGamePlayModel.instance.gameControllerScript.RecordShotAngle(ClassReferencesGamePlayModel.instance.bowlingAvatarScript.shotDirectionIndicator.transform.eulerAngles.y);
			}
			
			else if(ClassReferencesGamePlayModel.instance.bowlingAvatarScript.shotDirectionIndicator.transform.eulerAngles.y > 350 && ClassReferencesGamePlayModel.instance.bowlingAvatarScript.shotDirectionIndicator.transform.eulerAngles.y < 361)
			{
				// Converts to a signed angle, so 355 is recorded as -5.
				ClassReferencesGamePlayModel.instance.gameControllerScript.RecordShotAngle(-360 + ClassReferencesGamePlayModel.instance.bowlingAvatarScript.shotDirectionIndicator.transform.eulerAngles.y);
			}
		}

		#region For AI


		

		public void MoveThrowPositionUpSide()
		{
			// Eases the avatar's height toward upPosition.y, the 3.5 stored by SetThrowPosition.
			if(avatar.transform.position.x < 3.5f)
				avatar.transform.position = Vector3.Lerp(avatar.transform.position, new Vector3(avatar.transform.position.x, upPosition.y, avatar.transform.position.z), moveSpeed*Time.deltaTime);
		}

		public void MoveThrowPositionDownSide()
		{
			// Eases the height toward 2.8. Lerp approaches that height without crossing it, so the
			// guard keeps stepping while the avatar is still above it.
			if(avatar.transform.position.y > 2.8f)
				avatar.transform.position = Vector3.Lerp(avatar.transform.position, new Vector3(avatar.transform.position.x, downPosition.y, avatar.transform.position.z), moveSpeed*Time.deltaTime);
		}

		public void MoveThrowPositionDownSideAndThrow()
		{
			// Same as MoveThrowPositionDownSide with t doubled, so each frame covers twice the
			// share of the remaining gap.
			if(avatar.transform.position.y > 2.8f)
				avatar.transform.position = Vector3.Lerp(avatar.transform.position, new Vector3(avatar.transform.position.x, downPosition.y, avatar.transform.position.z), moveSpeed*Time.deltaTime*2);
		}

		#endregion For AI

		public void SetPlayerObjectReference(GameObject thisGameObject)
		{
			playerObject = thisGameObject;
		}

		public PlayerBallTypeWithFeature GetBallTypeOfPlayer()
		{
			return playerBallTypeWithFeature;
		}

		public void ChangeAvatar()
		{
			Debug.Log ("Change Avatar");

			// The previous avatar is hidden before a new one is picked; if the current user is
			// neither User_1 nor User_2, that same avatar stays selected but hidden.
			avatar.SetActive (false);
			if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1){

				if(DailyBonusPrefabScript.instance.GetCurrentSelectedGender() == GenderType.FEMALE)
					avatar = femaleAvatar_User_1;
				else
					avatar = maleAvatar_User_1;

				// Only User_1's avatar is shown here; User_2's stays inactive until ShowAvatar is
				// called.
				ShowAvatar ();
			}else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2){

				if(DailyBonusPrefabScript.instance.GetCurrentOppSelectedGender() == GenderType.FEMALE)
					avatar = femaleAvatar_User_2;
				else
					avatar = maleAvatar_User_2;
			}
			
			// The shared BowlingAvatar reference is switched to the newly chosen avatar and reset,
			// so later aiming calls act on it.
			ClassReferencesGamePlayModel.instance.bowlingAvatarScript = avatar.GetComponent<BowlingAvatar>();
			ClassReferencesGamePlayModel.instance.bowlingAvatarScript.ResetAvatar();
		}

		public void ShowAvatar()
		{
			avatar.SetActive (true);
		}

		public void GenerateBot()
		{
			int arenaIndex = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaId;
			// Only frame counts 3, 5, 7 and 10 have a bot prefab; any other count spawns nothing.
			// selectedArenaId is used directly as the array index.
			if(ClassReferencesData.instance.arenaData.arenaField[arenaIndex].noOfFrame == 3)
				ObjectGenerator.GenerateObject("AI/Artificial Intelligence Frame 3");
			else if(ClassReferencesData.instance.arenaData.arenaField[arenaIndex].noOfFrame == 5)
				ObjectGenerator.GenerateObject("AI/Artificial Intelligence Frame 5");
			else if(ClassReferencesData.instance.arenaData.arenaField[arenaIndex].noOfFrame == 7)
				ObjectGenerator.GenerateObject("AI/Artificial Intelligence Frame 7");
			else if(ClassReferencesData.instance.arenaData.arenaField[arenaIndex].noOfFrame == 10)
				ObjectGenerator.GenerateObject("AI/Artificial Intelligence Frame 10");
		}

		public void CreateAIAndGenerateBot()
		{
			// Spawn order is bot, then the rule board for the same frame count, then the engine.
			GenerateBot();
			GenerateAIEngineRuleBoard();
			GenerateAIEngine();
		}

		public void GenerateAIEngine()
		{
			ObjectGenerator.GenerateObject("AI Engine/AI Engine");
		}

		public void GenerateAIEngineDabase()
		{
		}

		public void GenerateAIEngineRuleBoard()
		{
			int arenaIndex = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaId;
			// Same frame-count mapping as GenerateBot; other counts spawn no rule board.
			if(ClassReferencesData.instance.arenaData.arenaField[arenaIndex].noOfFrame == 3)
				ObjectGenerator.GenerateObject("AI Engine/AI Rule Board 3");
			else if(ClassReferencesData.instance.arenaData.arenaField[arenaIndex].noOfFrame == 5)
				ObjectGenerator.GenerateObject("AI Engine/AI Rule Board 5");
			else if(ClassReferencesData.instance.arenaData.arenaField[arenaIndex].noOfFrame == 7)
				ObjectGenerator.GenerateObject("AI Engine/AI Rule Board 7");
			else if(ClassReferencesData.instance.arenaData.arenaField[arenaIndex].noOfFrame == 10)
				ObjectGenerator.GenerateObject("AI Engine/AI Rule Board 10");
		}

		public void GenerateThrowPosition()
		{
			ObjectGenerator.GenerateObject("Environment/Throw Position");
		}

		public void GenerateBowlingMesh()
		{
			ObjectGenerator.GenerateObject("PlayerMesh/Player Mesh No Booster");
		}

		public void GeneratePlayer()
		{
			ObjectGenerator.GenerateObject("Player/Player - No Booster");
		}

		public void GenerateNetworkConnection()
		{
			ObjectGenerator.GenerateObject("Network/SocketIO");
		}

		public void GenerateRecorderForUser()
		{
			// Keeps the spawned recorder in GSRC_User; a game length other than 3, 5, 7 or 10
			// frames gets the recorder without a suffix.
			if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_10)
			GSRC_User = ObjectGenerator.GenerateObject("GSRC/GSRC User 10");
			else if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_7)
				GSRC_User = ObjectGenerator.GenerateObject("GSRC/GSRC User 7");
			else if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_5)
				GSRC_User = ObjectGenerator.GenerateObject("GSRC/GSRC User 5");
			else if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_3)
				GSRC_User = ObjectGenerator.GenerateObject("GSRC/GSRC User 3");
			else
			GSRC_User = ObjectGenerator.GenerateObject("GSRC/GSRC User");
		}

		public void GenerateRecorderForOpponent()
		{
			// Same mapping as GenerateRecorderForUser, stored in GSRC_Opponent.
			if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_10)
				GSRC_Opponent = ObjectGenerator.GenerateObject("GSRC/GSRC Opponent 10");
			else if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_7)
				GSRC_Opponent = ObjectGenerator.GenerateObject("GSRC/GSRC Opponent 7");
			else if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_5)
				GSRC_Opponent = ObjectGenerator.GenerateObject("GSRC/GSRC Opponent 5");
			else if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_3)
				GSRC_Opponent = ObjectGenerator.GenerateObject("GSRC/GSRC Opponent 3");
			else
			GSRC_Opponent = ObjectGenerator.GenerateObject("GSRC/GSRC Opponent");
		}

		public void GenerateFrames()
		{
			// Game lengths other than 3, 5, 7 or 10 frames build a one-frame rule board.
			if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_10)
				ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GenerateRuleBoard(RuleEngineModel.RuleBoardType.Frames_10);
			else if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_7)
				ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GenerateRuleBoard(RuleEngineModel.RuleBoardType.Frames_7);
			else if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_5)
				ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GenerateRuleBoard(RuleEngineModel.RuleBoardType.Frames_5);
			else if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_3)
				ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GenerateRuleBoard(RuleEngineModel.RuleBoardType.Frames_3);
			else
			ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GenerateRuleBoard(RuleEngineModel.RuleBoardType.Frames_1);

			// The gameplay canvas is spawned after the rule board is generated, whichever length
			// was chosen.
			ObjectGenerator.GenerateObject("UI/Canvas GamePlay");
		}
	}
}
