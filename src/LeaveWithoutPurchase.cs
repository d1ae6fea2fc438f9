/*
 * Handles a leave-without-buying prompt: Yes passes the choice to GearManager when one exists, and
 * close destroys the prompt's object.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gear;

public class LeaveWithoutPurchase : MonoBehaviour
{
	

	#region Public Field
	public Image pants, shoes, shirt;
	[HideInInspector]
	public bool pantSelected, shoeSelected, tshirtSelected;
    #endregion
#region Public Method

	public void YesClick()
	{
		if (GearManager._instance != null) {
			GearManager._instance.OnNotPurchaseYesClicked ();
		}
	}

	public void CloseClick()
	{
		Destroy (gameObject);
	}

    #endregion

}
