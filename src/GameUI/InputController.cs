/*
 * Picks the tilt sensitivity and spin multiplier for a throw from the force the player used. For
 * User_1 it reads the green force band and spin range of the ball in use from MyBag, rolls a spin
 * multiplier and shows it in a text field. It then sets the tilt sensitivity by whether the force
 * lands in the band. Setting the sensitivity also writes InputManager.maximumUserSpinInX, which
 * caps the gyro tilt that InputManager turns into side force. For User_2 in either multiplayer
 * mode, the multiplier is set to 1.
 */
using Com.Quavovel.Bowling.Audio;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Gear;
using Com.Quavovel.Bowling.LivesSystem;
using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
	public class InputController : MonoBehaviour
	{
		/// <summary>
		/// Set in Awake; the last instance to wake is the one kept.
		/// </summary>
		public static InputController instance;
		private float minGreen, maxGreen, tiltSenstivity;
		private float randomSpinAdjustment;
		/// <summary>
		/// Spin multiplier around 1 for the shot; it keeps its prior value when no branch of
		/// CheckForSenstivityZone assigns it.
		/// </summary>
		public float finalSpinAdjustment;
		int randomSelected;

		private void Awake ()
		{
			InputController.instance = this;
		}

		public float currentTiltSenstivityOfShot
		{
			get {
				return tiltSenstivity;
			}
			// The setter also copies the value into InputManager.maximumUserSpinInX, so every
			// change here moves the clamp limit for gyro tilt.
			set {
				ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX = tiltSenstivity = value;
				Debug.Log ("tiltSenstivity " + tiltSenstivity);
			}
		}

		/// <summary>
		/// Returns false on every path; callers get the outcome through finalSpinAdjustment and the
		/// tilt sensitivity.
		/// </summary>
		public bool CheckForSenstivityZone (float userForce)
		{
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) 
			{
					minGreen = MyBag.instance.GetMinForceForGreenZone (MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
					maxGreen = MyBag.instance.GetMaxForceForGreenZone (MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);

					randomSpinAdjustment = Random.Range (MyBag.instance.GetRandomMinSpinAdjustment (MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName), MyBag.instance.GetRandomMaxSpinAdjustment (MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName));
					// Integer Random.Range excludes the upper bound, so this is 0 or 1 and picks
					// the sign: an adjustment of 0.2 gives 1.2 on 0 and 0.8 on 1.
					randomSelected = Random.Range (0, 2);
					if (randomSelected == 0) {
						finalSpinAdjustment = 1 + randomSpinAdjustment;
					} else {
						finalSpinAdjustment = 1 - randomSpinAdjustment;
					}
					ClassReferencesUIModel.instance.canvasGamePlayScript.value_5.text = finalSpinAdjustment.ToString ();
					// Both ends of the band count as green.
					if (userForce >= minGreen && userForce <= maxGreen) {
						SetBehaviourForGreenZone (minGreen, maxGreen, userForce);
					} else {
						SetBehaviourForWrongZone (minGreen, maxGreen, userForce);
					}
				
			} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () == GameModel.GameType.MultiPlayer &&
					   ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_2) 
				{
					finalSpinAdjustment = 1;
				} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () == GameModel.GameType.MultiPlayer_Bot &&
					   ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_2) {
					finalSpinAdjustment = 1;
				}
			return false;
		}

		private void SetBehaviourForGreenZone (float minGreenValue,float maxGreenValue, float thisUserForce)
		{
			currentTiltSenstivityOfShot = MyBag.instance.GetTiltSenstivity (MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
		}

		/// <summary>
		/// Lowers the wrong-zone maximum by one tenth of the distance outside the band, then floors
		/// it at 0.05. Example: with a band of 4 to 10, a force of 15 is 5 over, so 0.5 comes off
		/// and a maximum of 0.8 becomes 0.3; a force of 2 takes off 0.2.
		/// </summary>
		private void SetBehaviourForWrongZone (float minGreenValue,float maxGreenValue, float thisUserForce)
		{
			float tempForFactoring = 0;
			float factoredValue = 0;
			if (thisUserForce > maxGreenValue) {
				tempForFactoring = thisUserForce - maxGreenValue;
				factoredValue = tempForFactoring / 10;
			} else if (thisUserForce < minGreenValue) {
				tempForFactoring = minGreenValue - thisUserForce;
				factoredValue = tempForFactoring / 10;
			} 
			currentTiltSenstivityOfShot = MyBag.instance.GetMaxTiltSenstivityForWrongZone (MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName) - factoredValue;
			// The floor keeps some tilt, since a large miss would otherwise drive the sensitivity
			// to zero or below.
			if (currentTiltSenstivityOfShot < 0.05f) {
				currentTiltSenstivityOfShot = 0.05f;
			}
		}
	}
}
