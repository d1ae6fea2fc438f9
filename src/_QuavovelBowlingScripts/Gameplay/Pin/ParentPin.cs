using System.Collections.Generic;
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	// Holder of the pins in the pin set: takes a pin back to its spot; a pin that no longer stands is hidden.
	public class ParentPin : MonoBehaviour
	{
		public static ParentPin instance;

		Dictionary<int, Vector3> pinPositions = new Dictionary<int, Vector3>();

		void Awake()
		{
			instance = this;
			foreach (Pin pin in GetComponentsInChildren<Pin>(true))
				pinPositions[pin.id] = pin.transform.localPosition;
		}

		public void ResetPinIntoList(GameObject thisPin)
		{
			Pin pin = thisPin.GetComponent<Pin>();
			thisPin.transform.SetParent(transform);
			if (pinPositions.ContainsKey(pin.id))
				thisPin.transform.localPosition = pinPositions[pin.id];
			thisPin.transform.localRotation = Quaternion.identity;

			pin.pinRigidbody.Sleep();
			pin.pinPhysics.transform.localPosition = pin.pinPhysicsStartingPosition;
			pin.pinPhysics.transform.localRotation = Quaternion.identity;

			thisPin.SetActive(PinSet.instance.CurrentPinList().Contains(pin.id));
		}
	}
}
