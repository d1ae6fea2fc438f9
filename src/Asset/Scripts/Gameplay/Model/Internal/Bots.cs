using System.Collections;
using UnityEngine;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.GameStateRecorder;

namespace Com.Quavovel.Bowling.Gameplay
{
	// The bot opponent: plays the shot that the AI engine recorded for this turn, as NetworkBot plays the network opponent's.
	// In automatic transmission it throws the user's ball straight from where the avatar stands, with the ball's green-zone force.
	public class Bots : MonoBehaviour
	{
		public static Bots instance;

		void Awake()
		{
			instance = this;
		}

		GameStateRecorderController.TurnAttributes GetTurn()
		{
			ArtificialIntelligenceController ai = ArtificialIntelligenceController.instance;
			return ai.aIRecordDatabase.frame[ai.GetRandomFrameFromDatabase()].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2];
		}

		bool IsBotTurn()
		{
			return ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2;
		}

		public void MoveThrowPositionByBots()
		{
			StopAvatarMovement();
			StartCoroutine(WaitAndPlayShot());
		}

		IEnumerator WaitAndPlayShot()
		{
			GameObject avatar = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatar;
			GameStateRecorderController.ShotRecordedState shot = IsBotTurn() ? GetTurn().shotRecordedState : new GameStateRecorderController.ShotRecordedState();
			if (!IsBotTurn())
			{
				BallData ballData = ClassReferencesData.instance.ballData;
				int control = ballData.ballDatabase[MyStats.instance.currentUsingBallType == BallType.Pro ? 1 : 0].ballInfoList[MyBag.instance.GetBallIndexInList(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName)].stats.control - 1;
				shot.shotPosition = avatar.transform.position.x;
				shot.shotForce = (ballData.ballStatsValue.control[control].greenZoneMinUserForce + ballData.ballStatsValue.control[control].greenZoneMaxUserForce) / 2f;
			}

			avatar.transform.position = new Vector3(shot.shotPosition, avatar.transform.position.y, avatar.transform.position.z);
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.ShowAvatar();
			yield return new WaitForSeconds(1f);
			ClassReferencesGamePlayModel.instance.bowlingAvatarScript.SetThrowDirection(new Vector3(0, shot.shotAngle, 0));

			ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
			ClassReferencesGamePlayModel.instance.gameControllerScript.PlayerIsReadyToThrowBall(shot.shotForce);
			ClassReferencesGamePlayModel.instance.playerControllerScript.SetSwingBehaviour(Vector2.zero, Vector2.zero, 0, shot.shotForce, PlayerModel.SwingDirection.Forward);
		}

		// Switching back to manual: the pending bot shot is not played
		public void StopAvatarMovement()
		{
			StopAllCoroutines();
		}

		public float GetSideForce()
		{
			return IsBotTurn() ? GetTurn().shotRecordedState.sideForce : 0f;
		}

		public PlayerStats.HandType GetHandType()
		{
			if (ArtificialIntelligenceController.instance && ArtificialIntelligenceController.instance.IsRecorded(ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2))
				return GetTurn().handType;
			return RivalProfile.instance.currentUsingHand;
		}
	}
}
