/*
 * Holds the ball's state, force, spin and tuning values as public properties and inspector fields,
 * with no logic of its own, so other gameplay scripts can read and change them.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	public class PlayerModel : MonoBehaviour 
	{
		/// <summary>
		/// Lifecycle of a throw; PlayerMeshParent applies spin only while the state is Running.
		/// </summary>
		public enum BallState
		{
			NoState,
			Ready,
			Running,
			Over,
			Pause
		}

		public enum SwingDirection
		{
			NoDirection,
			Forward,
			Backward,
			Left,
			Right
		}

		public enum SwingType
		{
			HalfCircle_Type,
			L_Type
		}

		public SwingDirection ballSwingDirection { get; set;}
		public BallState ballState { get; set;}
		public SwingType swingType { get; set;}
		public Rigidbody playerRigidbody { get; set;}

		public float throwForce { get; set;}
		public float sideForce { get; set;}

		/// <summary>
		/// Range attributes only bound the inspector sliders; values set from code are not clamped.
		/// </summary>
		[Range (100.0f, 900.0f)]
		public float minimumForce;
		[Range (100.0f, 900.0f)]
		public float maximumForce;
		[Range (0, 2.0f)]
		public float maximumBallTweakDistanceForStraightThrow;
		[Range (0, 2.0f)]
		public float maximumBallTweakDistanceForSwing;

		[Range (800, 1500)]
		public float sideForceDivider;
		[Range (800, 1500)]
		public int ballTweakDistanceDivider;

		/// <summary>
		/// Fixed per-throw booster counts: one jump, three swing and one accelerate booster.
		/// </summary>
		public int totalNumberOfJumpBooster		{ get { return 1;} }
		public int totalNumberOfSwingBooster	{ get { return 3;} }
		public int totalNumberOfAccelerateBooster	{ get { return 1;} }

		[Range (1, 10)]
		public float playerAccelerationMultiplier;
		[Range (1, 10)]
		public float sideForceMultiplier;

		public bool canApplyForce {get; set;}
		public bool canApplySideForce {get; set;}
		public bool swingIncreased {get; set;}
		public bool canIncreaseSideForceMultiplier {get; set;}
		public bool canCheckForFallenPin { get; set; }
		public bool spinForMultiplayer { get; set; }
		public bool spinForAutomationTesting { get; set; }

		public bool canApplyAccelerationBooster { get; set; }
		public bool canApplyJumpBooster { get; set; }

		[Range (0, 1.0f)]
		public float offsetBallTweakDistanceForStraightThrow;

		[Range (0, 1.0f)]
		public float offsetTweakForLTypeSwing;

		public bool collisionWithAlley { get; set; }
		public bool collisionWithPin { get; set; }

		public float swingSpeed { get; set; }
		public float ballTweakDistanceInX { get; set; }

		public float minimumBallTweakDistanceForStraightThrow { get; set; }
		public float minimumBallTweakDistanceForSwing { get; set; }

		public int torqueCounter { get; set; }
		public int boostCounter { get; set; }

		public Vector3 startPosition { get; set; }
		public Vector3 throwDirection {get; set;}

		public int ballTier {get; set;}
		public int id {get; set;}
	}
}
