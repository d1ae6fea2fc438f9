/*
 * Moves a singleton follower onto a target ball. StartFollow snaps it to the target, starts the
 * mesh parent's follow and shows it. Update then copies the target position each frame while the
 * ball is running and canFollow is true. StopFollow undoes this and hides the trail, and
 * ShowBallTrail turns the trail on for a Pro ball.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	public class FollowBall : MonoBehaviour
	{
		public GameObject target;
		public static FollowBall instance;
		public PlayerMeshParent playerMeshParentScript;
		public GameObject ballTrailParticle;
		public bool canFollow { get; set;}

		// Use this for initialization
		void Awake ()
		{
			// Whichever instance wakes last becomes the static instance.
			instance = this;
			ballTrailParticle.SetActive (false);
		}

		// Update is called once per frame
		void Update ()
		{
			if (ClassReferencesGamePlayModel.instance.playerControllerScript.ballState == PlayerModel.BallState.Running && canFollow) {
				transform.position = target.transform.position;
			}
		}

		public void FollowMe (GameObject thisGameObject)
		{
			target = thisGameObject;
		}

		/// <summary>
		/// Does not set canFollow, so Update moves the follower only once canFollow is also true.
		/// </summary>
		public void StartFollow (float thisSwingSpeed)
		{
			transform.position = target.transform.position;
			playerMeshParentScript.StartFollow_1 (thisSwingSpeed);
			gameObject.SetActive (true);
		}

		public void StopFollow ()
		{
			canFollow = false;
			playerMeshParentScript.StopFollow_1 ();
			gameObject.SetActive (false);
			ballTrailParticle.SetActive (false);
		}

		public void ShowBallTrail ()
		{	

			// For User_1 the trail is only switched on, never off; for User_2, bot games check the
			// bot's dummy ball type instead of the rival's real one.
			if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_1) {
				if (MyStats.instance.currentUsingBallType == BallType.Pro) {
					ballTrailParticle.SetActive (true);
				}
			}
			else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser () == GameModel.CurrentUser.User_2) {

				if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () == GameModel.GameType.MultiPlayer
				    && RivalProfile.instance.currentUsingBallType == BallType.Pro) {
					ballTrailParticle.SetActive (true);
				} else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType () == GameModel.GameType.MultiPlayer_Bot
				           && RivalProfile.instance.dummyBallTypeForBot == BallType.Pro) {
					ballTrailParticle.SetActive (true);
				} else {
					ballTrailParticle.SetActive (false);
				}
			}
		}
	}
}
