/*
 * Registers itself with ClassReferencesGamePlayModel on Awake. Boost then reads the selected
 * booster kind and calls the player controller's matching jump, swing or acceleration boost, and
 * it returns without effect for NoBooster.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	public class PlayerBooster : MonoBehaviour
	{
		public enum BallBooster
		{
			NoBooster,
			Jump,
			Swing,
			Acceleration
		}


		public float jumpBoosterForce ;
		public float accelerateBoosterForce;
		public float swingBoosterForce;
		public BallBooster ballBooster = BallBooster.NoBooster;
		// Use this for initialization
		void Awake ()
		{
			// Needs ClassReferencesGamePlayModel.instance to be set before this Awake runs.
			ClassReferencesGamePlayModel.instance.playerBoosterScript = this;
		}

		public void Boost ()
		{
			if (ballBooster == BallBooster.NoBooster) {
				return;
			} else if (ballBooster == BallBooster.Jump) {
				ClassReferencesGamePlayModel.instance.playerControllerScript.BoostWithJump ();
			} else if (ballBooster == BallBooster.Swing) {
				ClassReferencesGamePlayModel.instance.playerControllerScript.BoostWithSwing ();
			} else if (ballBooster == BallBooster.Acceleration) {
				ClassReferencesGamePlayModel.instance.playerControllerScript.BoostWithAcceleration ();
			}
		}
	}
}
