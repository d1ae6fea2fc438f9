using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	// Base of the upgrade controllers (BallUpgradeController)
	public class UpgradeModel : MonoBehaviour
	{
	}
}
