/*
 * Serializable data for a bowling score board: a turn holds pins knocked down and shot type, a
 * frame groups turns with a result and score, and a board groups frames with totals.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Com.Quavovel.Bowling.Gameplay
{
	public class RuleEngineModel : MonoBehaviour
	{
		public enum RuleBoardType
		{
			Frames_10,
			Frames_3,
			Frames_5,
			Frames_7,
			Frames_1
		}

		public RuleBoardType ruleBoardType;

		[System.Serializable]
		public class TurnAttributes
		{
			public int fallenPins;
			public GameModel.ShotType shotType;
		}

		[System.Serializable]
		public class FrameAttributes
		{
			public List<TurnAttributes> turn;
			public BotData.MatchCondition frameResult;
			public int totalScore;
		}

		[System.Serializable]
		public class RuleBoard
		{
			public List<FrameAttributes> frame;
			public int totalScore;
			public int bonusPinScore;
		}
	}
}
