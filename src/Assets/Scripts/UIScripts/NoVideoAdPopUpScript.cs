using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
	// The pop-up telling that no video ad is available.
	public class NoVideoAdPopUpScript : MonoBehaviour
	{
		public static NoVideoAdPopUpScript instance;

		void Awake ()
		{
			instance = this;
		}
	}
}
