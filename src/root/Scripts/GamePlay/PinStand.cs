/*
 * Marks this stand's pin as out: when a PinCollider-tagged collider whose parent Pin has this
 * pin's id leaves the trigger, it flags the stand once and calls SetOutOfStand.
 */
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	public class PinStand : MonoBehaviour
	{
		public Pin pinScript;
		public bool isOutOfStand = false;

		private void OnTriggerExit(Collider col)
		{
			if (col.tag == "PinCollider")
			{
				if (!isOutOfStand)
				{
					if (pinScript.id == col.GetComponent<PinCollider>().parentObject.GetComponent<Pin>().id)
					{
						isOutOfStand = true;
						pinScript.SetOutOfStand();
					}
				}
			}
		}
	}
}
