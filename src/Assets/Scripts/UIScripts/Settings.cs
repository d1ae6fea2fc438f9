using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
	// The settings pop-up of the home screen.
	public class Settings : MonoBehaviour
	{
		public static Settings instance;

		void Awake ()
		{
			instance = this;
		}
	}
}
