using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
	// The pop-up shown after a video ad was watched.
	public class VideoAdSeenPopUp : MonoBehaviour
	{
		public static VideoAdSeenPopUp instance;

		void Awake ()
		{
			instance = this;
		}
	}
}
