/*
 * Animates the dashboard coin label counting up from zero toward a target, one step per frame.
 * Each step closes a deltaTime fraction of the remaining gap, and the exact total is written once
 * the loop ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;

public class CoinsNDiamondCounter : MonoBehaviour {

	public void AddCoins(float totalNumber)
	{
		StartCoroutine(ConisCounterAdding(totalNumber));
	}

	IEnumerator ConisCounterAdding(float totalNumber)
	{
		float _conis = 0;

		while(_conis < totalNumber)
		{
			float next = Mathf.Lerp(_conis, totalNumber, Time.deltaTime);
			// Stops once a lerp step makes no progress, so the loop cannot stall just below the
			// target.
			if (Time.deltaTime > 0f && next <= _conis)
				break;
			_conis = next;
			DashboardProfile.Instance.noOfcoins.text = string.Format("{0:#,###0}", _conis);
			yield return null;
		}

		DashboardProfile.Instance.noOfcoins.text = string.Format("{0:#,###0}", totalNumber);
	}
}
