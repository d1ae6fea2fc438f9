/*
 * Each guide segment stays active only when it is placed beyond the spin area's z position, and it
 * switches itself off when a Player-tagged collider enters its trigger.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;

namespace Com.Quavovel.Bowling.Gameplay
{
public class GuideLine : MonoBehaviour {

	void Awake ()
	{
		Vector3 temporaryPosition;
		temporaryPosition = transform.position;

		if (temporaryPosition.z > Platform.instance.spinArea.transform.position.z) {
			gameObject.SetActive (true);
		}
		else {
			gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter (Collider col)
	{
		if(col.tag == "Player")
		{
			gameObject.SetActive (false);
		}
	}

}
}
