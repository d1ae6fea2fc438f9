/*
 * Sets up the bowler avatar for each turn. ResetAvatar puts it at startingPosition and picks a
 * hand, from MyStats for User_1 and RivalProfile otherwise, with a bot's hand taken from Bots in
 * bot games. That hand choice sets the idle animation, which hand ball is shown, which side the
 * direction indicator sits on and the body's x. SetThrowPosition then prepares the ThrowPosition
 * on that ball. Init saves the indicator rotation that OnEnable restores, and PlayThrowAnimation
 * fires the throw trigger and moves the camera with it.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Common;
using Com.Quavovel.Bowling.Gameplay;

namespace Com.Quavovel.Bowling.Gameplay
{
	public class BowlingAvatar : MonoBehaviour
	{
		public enum Gender
		{
			MALE,
			FEMALE
		}

		public Animator animationController;
		/// <summary>
		/// Name of the Animator trigger that PlayThrowAnimation fires, so it must match a trigger
		/// parameter in the animation controller.
		/// </summary>
		private const string Animation_Throw = "Throw";
		/// <summary>
		/// World position every reset starts from; the hand setup in ResetAvatar then replaces only
		/// its x.
		/// </summary>
		public Vector3 startingPosition;
		public GameObject shotDirectionIndicator;
		public GameObject AvatarObject;
		public float positionOffset;

		public GameObject leftHandBall;
		public GameObject rightHandBall;
		/// <summary>
		/// Chooses whose hand choice applies: User_1 reads MyStats, while ResetAvatar sends any
		/// other value to the RivalProfile path.
		/// </summary>
		public ThrowPosition.UserType userType;
		public Gender gender;

		public ShotDirectionIndicator shotDirectionIndicatorScript;
		public Avatar avatarScript;

		/// <summary>
		/// Hides both hand balls; the SetAvatar hand and animation methods turn one of them back
		/// on.
		/// </summary>
		public void DisableBallInHand ()
		{
			rightHandBall.SetActive (false);
			leftHandBall.SetActive (false);
		}

		public void PlayerIsReadyToThrowBall ()
		{
			// Clears the avatar script's setOnCenter flag and hides the aiming guide line once the
			// player commits to the throw.
			avatarScript.setOnCenter = false;
			shotDirectionIndicatorScript.HideGuideLine();
		}

		void OnEnable ()
		{
			// Puts the indicator back to the local rotation Init saved, so re-enabling the avatar
			// undoes any aiming turn.
			avatarScript.Initialize ();
			shotDirectionIndicator.transform.localRotation = shotDirectionIndicatorScript.startingRotation;
		}

		public void Init ()
		{
			transform.position = startingPosition;
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatarPosition = startingPosition;
			// Saved here so OnEnable can later restore the indicator to this rotation.
			shotDirectionIndicatorScript.startingRotation = shotDirectionIndicator.transform.localRotation;
		}

		public void ResetAvatar ()
		{
			transform.position = startingPosition;
			// The shared avatarPosition gets the start position before the hand setup shifts x, so
			// it holds the unshifted position.
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatarPosition = startingPosition;

			if (userType == ThrowPosition.UserType.User_1) {
				SetAvatarHandForUser_1 ();
			} else {
				SetAvatarHandForUser_2 ();
			}


			// Runs after the hand setup so ThrowPosition is initialized on the ball in the hand
			// that was just chosen.
			SetThrowPosition ();
			shotDirectionIndicatorScript.Initialize();
			AvatarObject.SetActive (true);
		}

		void SetAvatarHandForUser_1 ()
		{
			// If MyStats.instance is missing, or the hand is neither Left nor Right, neither
			// branch runs and the avatar keeps its previous hand, animation and x.
			if (MyStats.instance && MyStats.instance.currentUsingHand == PlayerStats.HandType.Left) {
				animationController.Play ("GamePlayIdleLeft");
				rightHandBall.SetActive (false);
				leftHandBall.SetActive (true);
				// Left hand mirrors the layout: the indicator goes to negative x and the body to 1
				// plus the offset, so with an offset of 0.5 the body sits at x 1.5 against 0.5 for
				// the right hand.
				shotDirectionIndicator.transform.localPosition = new Vector3 (-ClassReferencesGamePlayModel.instance.gameControllerScript.offestForShotDirectionIndicatorInX,
					shotDirectionIndicator.transform.localPosition.y, shotDirectionIndicator.transform.localPosition.z);
				transform.position = new Vector3 (1 + ClassReferencesGamePlayModel.instance.gameControllerScript.offsetForAvatarPositionInX, transform.position.y, transform.position.z);

			} else if (MyStats.instance && (MyStats.instance.currentUsingHand == PlayerStats.HandType.Right)) {
				animationController.Play ("GamePlayIdleRight");
				leftHandBall.SetActive (false);
				rightHandBall.SetActive (true);
				shotDirectionIndicator.transform.localPosition = new Vector3 (ClassReferencesGamePlayModel.instance.gameControllerScript.offestForShotDirectionIndicatorInX,
					shotDirectionIndicator.transform.localPosition.y, shotDirectionIndicator.transform.localPosition.z);
				transform.position = new Vector3 (1 - ClassReferencesGamePlayModel.instance.gameControllerScript.offsetForAvatarPositionInX, transform.position.y, transform.position.z);
			}
		}


		public void SetAvatarHandForUser_2 ()
		{

			Debug.Log ("SetAvatarHandForUser_2");

			// In MultiPlayer the rival's stored hand is used as is; in bot games it is first
			// replaced by the bot's hand, which the checks below then read.
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () == GameModel.GameType.MultiPlayer) {
				
			} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () == GameModel.GameType.MultiPlayer_Bot) {
				RivalProfile.instance.currentUsingHand = Bots.instance.GetHandType ();
			}

			Debug.Log ("Opponent Hand " + RivalProfile.instance.currentUsingHand);

			if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Left) {

				animationController.Play ("GamePlayIdleLeft");
				rightHandBall.SetActive (false);
				leftHandBall.SetActive (true);
				shotDirectionIndicator.transform.localPosition = new Vector3 (-ClassReferencesGamePlayModel.instance.gameControllerScript.offestForShotDirectionIndicatorInX,
					shotDirectionIndicator.transform.localPosition.y, shotDirectionIndicator.transform.localPosition.z);
				transform.position = new Vector3 (1 + ClassReferencesGamePlayModel.instance.gameControllerScript.offsetForAvatarPositionInX, transform.position.y, transform.position.z);

			} else if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Right) {
				animationController.Play ("GamePlayIdleRight");
				leftHandBall.SetActive (false);
				rightHandBall.SetActive (true);
				shotDirectionIndicator.transform.localPosition = new Vector3 (ClassReferencesGamePlayModel.instance.gameControllerScript.offestForShotDirectionIndicatorInX,
					shotDirectionIndicator.transform.localPosition.y, shotDirectionIndicator.transform.localPosition.z);
				transform.position = new Vector3 (1 - ClassReferencesGamePlayModel.instance.gameControllerScript.offsetForAvatarPositionInX, transform.position.y, transform.position.z);
			}


		}

		/// <summary>
		/// Initializes the ThrowPosition on the ball matching the same profile's hand; a user type
		/// other than User_1 or User_2, or a hand that is neither Left nor Right, does nothing.
		/// </summary>
		void SetThrowPosition ()
		{
			if (userType == ThrowPosition.UserType.User_1) {
				if (MyStats.instance.currentUsingHand == PlayerStats.HandType.Left) {
					leftHandBall.GetComponent<ThrowPosition> ().Initialize (); 
				} else if (MyStats.instance.currentUsingHand == PlayerStats.HandType.Right) {
					rightHandBall.GetComponent<ThrowPosition> ().Initialize (); 
				}
			} else if (userType == ThrowPosition.UserType.User_2) {
				if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Left) {
					leftHandBall.GetComponent<ThrowPosition> ().Initialize (); 
				} else if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Right) {
					rightHandBall.GetComponent<ThrowPosition> ().Initialize (); 
				}
			}
		}

		/// <summary>
		/// Same hand and animation choice as the hand setup, but it leaves the indicator and the
		/// body position untouched.
		/// </summary>
		public void SetAvatarAnimationForUser_1 ()
		{
			if (MyStats.instance.currentUsingHand == PlayerStats.HandType.Left) {
				animationController.Play ("GamePlayIdleLeft");
				rightHandBall.SetActive (false);
				leftHandBall.SetActive (true);
			} else if (MyStats.instance.currentUsingHand == PlayerStats.HandType.Right) {
				animationController.Play ("GamePlayIdleRight");
				leftHandBall.SetActive (false);
				rightHandBall.SetActive (true);
			}
		}


		public void SetAvatarAnimationForUser_2 ()
		{
			if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Left) {
				animationController.Play ("GamePlayIdleLeft");
				rightHandBall.SetActive (false);
				leftHandBall.SetActive (true);
			} else if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Right) {
				animationController.Play ("GamePlayIdleRight");
				leftHandBall.SetActive (false);
				rightHandBall.SetActive (true);
			}
		}

		public void HideAvatarMesh ()
		{

			Debug.Log ("HideAvatarMesh");
			AvatarObject.SetActive (false);
		}

		public void ShowAvatarMesh ()
		{
			Debug.Log ("ShowAvatarMesh");
			AvatarObject.SetActive (true);
		}

		public void PlayThrowAnimation ()
		{			
			// Clears the mesh's world rotation before the trigger so the throw starts from the
			// identity rotation rather than any leftover turn.
			AvatarObject.transform.rotation = Quaternion.identity;
			animationController.SetTrigger (Animation_Throw);
			CameraController.instance.MoveCameraWithAvatarAnimation ();
		}

		public void ResetAvatarAndShotDirection ()
		{
			Debug.Log ("ResetAvatarAndShotDirection");
			transform.position = startingPosition;
			// Sets the world rotation to identity, unlike OnEnable, which restores the saved local
			// rotation; the position then goes to the references controller through
			// SaveAvatarPosition rather than being assigned directly.
			shotDirectionIndicator.transform.rotation = Quaternion.identity;
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.SaveAvatarPosition ();
		}

		public void SetThrowDirection (Vector3 newAngle)
		{
			// Overwrites the indicator's world Euler angles outright; newAngle is absolute, not
			// added to the current angles.
			shotDirectionIndicator.transform.eulerAngles = newAngle;
		}
	}
}
