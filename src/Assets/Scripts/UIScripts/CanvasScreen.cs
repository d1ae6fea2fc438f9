using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
	// The root canvas of the full screens (shop, leaderboard, toasts), with its camera in the child "UICamera".
	// The first one lives on across scene loads (the shop and leaderboard made once stay under it).
	public class CanvasScreen : MonoBehaviour
	{
		public static CanvasScreen instance;

		void Awake ()
		{
			if (instance == null) {
				instance = this;
				DontDestroyOnLoad (gameObject);
			} else {
				DestroyImmediate (gameObject);
			}
		}
	}
}
