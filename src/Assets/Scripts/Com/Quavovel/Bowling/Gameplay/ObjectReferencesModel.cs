/*
 * Holds scene references and tuning values for bowling gameplay in one component that other
 * scripts read and write. Unity serializes the public fields, so they are set in the Inspector.
 * The auto-properties are not serialized, so they start as null, zero or the first enum value
 * until some script assigns them at runtime. A few properties have no setter and return fixed
 * constants.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Com.Quavovel.Bowling.Gameplay{
	public class ObjectReferencesModel : MonoBehaviour {

		/// <summary>
		/// This serialized list can be filled in the Inspector, while the negative and multiplier
		/// lists further down are properties that stay null until code assigns them.
		/// </summary>
		public List<GameObject> bonusPositiveObjectList;
		
		public float angleMoveSpeed;
		public GameObject avatar;
		public GameObject maleAvatar_User_1;
		public GameObject femaleAvatar_User_1;

		public GameObject maleAvatar_User_2;
		public GameObject femaleAvatar_User_2;

		/// <summary>
		/// Paired bounds for the avatar's X position on the right-hand side, with the left-hand
		/// pair below playing the same role; nothing here checks that a minimum is below its
		/// maximum.
		/// </summary>
		public float minimumPositionOfAvatarInX_RightHand;
		public float maximumPositionOfAvatarInX_RightHand;

		public float minimumPositionOfAvatarInX_LeftHand;
		public float maximumPositionOfAvatarInX_LeftHand;

		public GameObject shotDirectionObject;
		public PhysicMaterial pinPhysicsMaterial;
		
		public int ballTier;
		public int ballControl;
		public int ballSpinGuideline;
		public GameObject myBallPopUpInGameplay;

		/// <summary>
		/// Ball feature choices; the property that uses this enum has no initializer, so it reads
		/// NoFeature until it is set.
		/// </summary>
		public enum PlayerBallTypeWithFeature
		{
			NoFeature,
			JumpFeature,
			SwingFeature,
			AccelerationFeature
		}
		
		public PlayerBallTypeWithFeature playerBallTypeWithFeature{get;set;}
		
		public List<GameObject> bonusNegativeObjectList{get;set;}		
		public List<GameObject> bonusMultiplierObjectList{get;set;}
		
		public float moveSpeed{get;set;}
		
		public GameObject PlayerMesh{get;set;}
		public GameObject throwPosition{get;set;}

		public GameObject playerObject{get;set;}

		public Vector3 leftPosition{get;set;}
		public Vector3 rightPosition{get;set;}
		public Vector3 upPosition{get;set;}
		public Vector3 downPosition{get;set;}

		/// <summary>
		/// Fixed at 12 with no setter, so it cannot be changed in the Inspector or at runtime.
		/// </summary>
		public float maximumRotationOfThrowDirection{get{return 12;}}
		public Vector3 newAngle{get;set;}

		public Vector3 avatarPosition{get;set;}

		public Vector3 guideLineSize{get;set;}
		public int SpinGuideLineSize{get;set;}
		public float defaultPinBounce{get;set;}
		/// <summary>
		/// Constant 0.75, unlike defaultPinBounce, which is settable and starts at 0.
		/// </summary>
		public float sparePinBounce{get{return 0.75f;}}
		public float pinWeight{get;set;}
		public GameObject GSRC_User{get;set;}
		public GameObject GSRC_Opponent{get;set;}

		public GameObject avatarAnchorPoint {get;set;}
		public GameObject avatarPositionWall {get;set;}
		public GameObject playerDetailsPopUp {get;set;}
		public GameObject opponentDetailsScreen {get;set;}
		public GameObject opponentDetailsPopUp {get;set;}
		public GameObject achievemetsScreen {get;set;}
		public GameObject buyBallPanel {get;set;}
		public GameObject currencyPanel {get;set;}
		public GameObject packsPanel {get;set;}
		public GameObject starterPack {get;set;}
		public GameObject countryPack {get;set;}
		public GameObject countryPackPopUp {get;set;}
		public GameObject starterPackPopUp {get;set;}
		public GameObject notEnoughCDPopUp {get;set;}
		public GameObject lastweekLeaderBoardPopUp {get;set;}
		public GameObject arenaScreen {get;set;}
		public GameObject adSeenPopUp {get;set;}
		public GameObject outOfChargePopUp {get;set;}
		public GameObject fbPromoPopUp {get;set;}
		public GameObject homeAvatar {get;set;}
		public GameObject fbLoginAgainPopUp {get;set;}
		
	}
}
