using System;

namespace Com.Quavovel.Bowling.Api
{
	// The opponent's profile as the server sends it: ProfileData with the Opponent* types.
	[Serializable]
	public class OpponentData
	{
		public OpponentStatsData UserStats;
		public OpponentGameData UserGameData;
		public OpponentStash MyStash;
		public OpponentAchievementStatusData AchievementStatusData;
	}
}
