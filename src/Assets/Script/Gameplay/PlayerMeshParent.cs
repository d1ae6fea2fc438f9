/*
 * Shows the rolling ball's mesh while it is followed down the lane and turns it to show spin.
 * StartFollow places it at the followed target, gives it a starting yaw from the control input,
 * sets swing speed and the current player's ball material, and then turns following on.
 * RotateObject or RotateObjectForFreeDirection choose a spin side and a target yaw from a side
 * force. Each FixedUpdate then turns the mesh in one of three ways while the ball is running.
 * Reset puts back the position, rotation and flags captured at start and hides the mesh.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	public class PlayerMeshParent : MonoBehaviour 
	{
		public enum SpinDirection
		{
			NoDirection,
			Left,
			Right
		}

		public float maxRotationForX;
		public float maxRotationForY;

		public float transitionSpeed;
		/// <summary>
		/// Yaw built up so far by transition options 1 and 2; cleared by Reset.
		/// </summary>
		float currentRotationValueInY;

		/// <summary>
		/// Selects how the spin yaw is applied in BallUpdate: 0 sets it at once, 1 eases in from 90
		/// degrees, and 2 grows and scales it with transitionSpeed each step.
		/// </summary>
		public int rotationTransitionOption;

		public MeshRenderer playerMeshRender;

		public int id { get; set;}
		Vector3 startPosition { get; set; }
		Quaternion startRotation { get; set;}
		Vector3 currentRotation { get; set;}

		bool canRotate { get; set; }
		float targetRotationInY { get; set; }

		public SpinDirection spinDirction { get; set;}
		public float spinRotationMultiplier { get; set; }

		float rotationSpeed { get; set; }

		void Awake()
		{
			ClassReferencesGamePlayModel.instance.playerMeshParent = this;
		}

		// Use this for initialization
		void Start () 
		{
			// Start registers this object as the player mesh and then hides it, so it stays hidden
			// until StartFollow turns it on.
			id = 12;

			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.PlayerMesh = this.gameObject;
			this.gameObject.SetActive(false);

			// Captured here so Reset can restore the resting rotation after StartFollow and the
			// spin logic have turned the mesh.
			startRotation = this.transform.rotation;
			// Scales how far GetRotationInY moves from 30 degrees per unit of spin left below the
			// maximum.
			spinRotationMultiplier = 25;
		}

		public void SetStartPosition (GameObject thisGameObject) 
		{
			startPosition = thisGameObject.transform.position;
			this.transform.position = startPosition;
		}

		void FixedUpdate()
		{
			BallUpdate();
		}

		void BallUpdate()
		{
			// Spin is applied only while the ball state is Running and FollowBall is following, so
			// nothing turns before StartFollow or after Reset.
			if( ClassReferencesGamePlayModel.instance.playerControllerScript.ballState == PlayerModel.BallState.Running 
				&& FollowBall.instance.canFollow)
			{
				// Option 0 sets the final yaw directly: negative for right spin, positive for
				// left.
				if( canRotate && rotationTransitionOption == 0 )
				{
					if( spinDirction == SpinDirection.Right )
					{
						transform.eulerAngles = new Vector3(0,	-targetRotationInY,	0);
					}
					else if( spinDirction == SpinDirection.Left )
					{
						transform.eulerAngles = new Vector3(0,	targetRotationInY,	0);
					}
				}
				else if( canRotate && rotationTransitionOption == 1 )
				{
					// Option 1 starts the yaw at -90 (right) or +90 (left) and moves it toward the
					// target. With targetRotationInY 40, the value grows until it reaches 50,
					// leaving the yaw near -40 or +40.
					if( spinDirction == SpinDirection.Right && currentRotationValueInY < 90 - targetRotationInY )
					{
						currentRotationValueInY += Time.timeScale * rotationSpeed;
						transform.eulerAngles = new Vector3(0,	-90	+	currentRotationValueInY,	0);
					}
					else if( spinDirction == SpinDirection.Left && currentRotationValueInY < 90 - targetRotationInY )
					{
						currentRotationValueInY += Time.timeScale * rotationSpeed;
						transform.eulerAngles = new Vector3(0,	90	-	currentRotationValueInY,	0);
					}
				}
				else if( canRotate && rotationTransitionOption == 2 )
				{
					// Option 2 uses the accumulated value itself as the yaw, positive for right
					// and negative for left, which is the reverse of options 0 and 1, and stops
					// once it reaches 90 minus the target.
					if( spinDirction == SpinDirection.Right && currentRotationValueInY < 90 - targetRotationInY )
					{
						currentRotationValueInY += Time.timeScale * rotationSpeed;
						currentRotationValueInY *= transitionSpeed;//	used for spin direction which are opposite to our current frame

						transform.eulerAngles = new Vector3(0,	currentRotationValueInY,	0);
					}
					else if( spinDirction == SpinDirection.Left && currentRotationValueInY < 90 - targetRotationInY )
					{
						currentRotationValueInY += Time.timeScale * rotationSpeed;
						currentRotationValueInY *= transitionSpeed;//	used for spin direction which are opposite to our current frame

						transform.eulerAngles = new Vector3(0,	-currentRotationValueInY,	0);
					}
				}
			}  
		}

		public void FollowMe (GameObject thisGameObject) 
		{
			FollowBall.instance.target = thisGameObject;
		}

		public void StartFollow (float thisSwingSpeed) 
		{
			transform.position = FollowBall.instance.target.transform.position;

			// ControlType_4 copies the yaw of the shot direction indicator, and other control
			// types scale the horizontal tweak by 15, so a tweak of 0.5 gives 7.5 degrees.
			float angle = 0;
			if( GameController.controlType == GameController.ControlType.ControlType_4 )
			{
					angle = ClassReferencesGamePlayModel.instance.bowlingAvatarScript.shotDirectionIndicator.transform.eulerAngles.y;
			}
			else
			{
				angle = ClassReferencesGamePlayModel.instance.playerControllerScript.ballTweakDistanceInX * 15;
			}

			// Rotate adds this angle to the current rotation rather than replacing it, so the mesh
			// should be reset to startRotation before each throw.
			transform.Rotate( new Vector3(0,	angle,	0) );

			ClassReferencesGamePlayModel.instance.playerMeshScript.SetSwingSpeed( thisSwingSpeed );

			SetPlayerMeshBall();
			
			this.gameObject.SetActive(true);
			// Following is turned on last, after the position, rotation, swing speed and material
			// are ready, because BallUpdate waits on this flag.
			FollowBall.instance.canFollow = true;
		}

		void SetPlayerMeshBall()
		{
			if( ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 )
			{
				playerMeshRender.material = MyStats.instance.ballMaterial;
			}
			else if( ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2 )
			{
				playerMeshRender.material = RivalProfile.instance.ballMaterial;
			}
		}

		public void StopFollow () 
		{
			this.gameObject.SetActive(false);
		}

		// Called by FollowBall when it starts/stops following the ball
		public void StartFollow_1 (float thisSwingSpeed) 
		{
			StartFollow(thisSwingSpeed);
		}

		public void StopFollow_1 () 
		{
			StopFollow();
		}

		public void Reset()
		{
			Debug.Log("********************** Reset Player Mesh Parent **********************");

			currentRotationValueInY = 0;
			// Stopping the follow here also stops BallUpdate from turning the mesh until
			// StartFollow runs again.
			FollowBall.instance.canFollow = false;
			canRotate = false;
			this.transform.position = startPosition;
			this.transform.rotation = startRotation;

			ClassReferencesGamePlayModel.instance.playerMeshScript.Reset();

			currentRotation = Vector3.zero;

			spinDirction = SpinDirection.NoDirection;
			this.gameObject.SetActive(false);
		}

		public void RotateObject (float sideForce, float thisRotationSpeed)
		{
			// Side force within ±0.1 counts as no spin, and spin needs the player controller to
			// allow it. This variant also updates the final spin indicator, which
			// RotateObjectForFreeDirection does not.
			if( sideForce > 0.1f && ClassReferencesGamePlayModel.instance.playerControllerScript.isSpinAvailable() )
			{
				spinDirction = SpinDirection.Right;
				ClassReferencesGamePlayModel.instance.playerControllerScript.SetFinalSpinIndicator();
				canRotate = true;
			}
			else if( sideForce < -0.1f && ClassReferencesGamePlayModel.instance.playerControllerScript.isSpinAvailable() )
			{
				spinDirction = SpinDirection.Left;
				ClassReferencesGamePlayModel.instance.playerControllerScript.SetFinalSpinIndicator();
				canRotate = true;
			}
			else
			{
				canRotate = false;
			}

			rotationSpeed = thisRotationSpeed;

			// The target is computed even when canRotate is false, but BallUpdate ignores it in
			// that case.
			targetRotationInY = GetRotationInY( sideForce );
		}

		public void RotateObjectForFreeDirection (float sideForce, float thisRotationSpeed)
		{
			if( sideForce > 0.1f && ClassReferencesGamePlayModel.instance.playerControllerScript.isSpinAvailable() )
			{
				spinDirction = SpinDirection.Right;
				canRotate = true;
			}
			else if( sideForce < -0.1f && ClassReferencesGamePlayModel.instance.playerControllerScript.isSpinAvailable() )
			{
				spinDirction = SpinDirection.Left;
				canRotate = true;
			}
			else
			{
				canRotate = false;
			}

			rotationSpeed = thisRotationSpeed;

			targetRotationInY = GetRotationInY( sideForce );
		}

		float GetRotationInY (float sideForce) 
		{
			if (sideForce < 0)
			{
				sideForce = -sideForce;
			}

			// Uses the force's size only. With a max spin of 1 and a side force of -0.6, the
			// result is 30 + 0.4 × 25 = 40 degrees, so weaker spin gives a larger target angle.
			return (30 + (ClassReferencesGamePlayModel.instance.playerControllerScript.GetMaxSpin () - sideForce) * spinRotationMultiplier);
		}
	}
}
