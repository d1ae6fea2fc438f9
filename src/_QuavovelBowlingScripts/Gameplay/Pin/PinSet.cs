using System.Collections.Generic;
using UnityEngine;
using Com.Quavovel.Bowling.Data;

namespace Com.Quavovel.Bowling.Gameplay
{
	// The rack of pins: which pins still stand for each user, and the pin setter that lifts and lowers them between shots.
	public class PinSet : MonoBehaviour
	{
		public static PinSet instance;

		const float moveUpHeight = 1f;

		// Standing pins of user 1 and user 2 (the Modern rule engine keeps a rack per user)
		public List<int> pinList_1 = new List<int>();
		public List<int> pinList_2 = new List<int>();

		// Pins knocked out of their stand, waiting to be reset
		List<int> pinListToReset = new List<int>();

		public Vector3 headPinPosition { get; private set; }

		List<Pin> pins = new List<Pin>();
		Vector3 downPosition;

		void Awake()
		{
			instance = this;
			downPosition = transform.localPosition;
			Initialize();
		}

		public void Initialize()
		{
			if (pins.Count == 0)
				pins.AddRange(GetComponentsInChildren<Pin>(true));

			ResetPinList_ModernSystem();
			pinListToReset.Clear();
			MoveDown();

			headPinPosition = transform.position;
			for (int i = 0; i < pins.Count; i++)
			{
				if (i == 0 || pins[i].transform.position.z < headPinPosition.z)
					headPinPosition = pins[i].transform.position;
			}
		}

		public void Activate()
		{
			gameObject.SetActive(true);
		}

		public void Deactivate()
		{
			gameObject.SetActive(false);
		}

		public void MoveUp()
		{
			transform.localPosition = downPosition + Vector3.up * moveUpHeight;
		}

		public void MoveDown()
		{
			transform.localPosition = downPosition;
		}

		// The rack in play: user 2 has his own only under the Modern rule engine
		public List<int> CurrentPinList()
		{
			if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern
				&& ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
				return pinList_2;
			return pinList_1;
		}

		public void RemovePinFromListAtFallen(int id)
		{
			CurrentPinList().Remove(id);
			if (!pinListToReset.Contains(id))
				pinListToReset.Add(id);
		}

		public void RemovePinFromListToReset(int id)
		{
			pinListToReset.Remove(id);
		}

		public void ResetPinSet_1()
		{
			pinList_1 = AllPins();
			ShowPins(pinList_1);
		}

		public void ResetPinSet_1_ModernSystem()
		{
			ShowPins(pinList_1);
		}

		public void ResetPinSet_2_ModernSystem()
		{
			ShowPins(pinList_2);
		}

		public void ResetPinList_ModernSystem()
		{
			pinList_1 = AllPins();
			pinList_2 = AllPins();
		}

		List<int> AllPins()
		{
			List<int> ids = new List<int>();
			foreach (Pin pin in pins)
				ids.Add(pin.id);
			for (int i = 0; pins.Count == 0 && i < 10; i++)
				ids.Add(i);
			return ids;
		}

		// Stand up the pins of this rack, hide the others
		void ShowPins(List<int> rack)
		{
			pinListToReset.Clear();
			foreach (Pin pin in pins)
			{
				if (rack.Contains(pin.id))
				{
					pin.gameObject.SetActive(true);
					pin.ResetPin();
				}
				pin.gameObject.SetActive(rack.Contains(pin.id));
			}
		}
	}
}
