using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
	// The video ads (Fyber). Here no ad is ever available.
	public class AdManagerScript : MonoBehaviour
	{
		void Awake ()
		{
			ClassReferencesUIModel.instance.adManagerScript = this;
		}
	}
}
