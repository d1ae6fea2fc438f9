using System;

namespace Com.Quavovel.Bowling.Api
{
	// The player's state of one promotion (ProfileData.PromotionsInfo): "1" or "0".
	[Serializable]
	public class promotionsInfo
	{
		public string PromotionID;
		public string HasSeen = "0";
		public string HasClaimed = "0";
	}
}
