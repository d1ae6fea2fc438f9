/*
 * Hides its own popup object when either the buy or the cancel button is used.
 */
using UnityEngine;

public class SufficiantMoney : MonoBehaviour {
    void Start () {
		
	}
	
	public void OnBuy () 
    {
        this.transform.gameObject.SetActive(false);
	}

    public void OnCancel()
    {
        this.transform.gameObject.SetActive(false);
    }
}
