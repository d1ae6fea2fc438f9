/*
 * Holds a buy button reference and switches that button on when ButtonSetActive runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;

public class BasicBallPurchasePopUpTransition : MonoBehaviour {

    public GameObject buyButton;

    public void ButtonSetActive()
    {
        buyButton.SetActive(true);
    }
}
