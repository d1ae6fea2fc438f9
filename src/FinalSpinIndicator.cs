/*
 * Forms a chain of spin markers. Initialize, which acts only once, caches each marker's forward
 * and backward neighbor components and takes its first child as its dot. Activate and Deactivate
 * toggle this dot and the backward neighbor's dot together. A dummy marker moves every frame to
 * the midpoint of its two neighbors, and any marker hides itself when a Player-tagged collider
 * enters it.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	public class FinalSpinIndicator : MonoBehaviour
	{
		public GameObject forwardIndicator;
		public GameObject backwardIndicator;
		public bool isDummy;

		float positionInX;
		float positionInZ;


		public FinalSpinIndicator forwardFinalSpinIndicator;
		public FinalSpinIndicator backwardFinalSpinIndicator;

		public GameObject objectDot;

		bool isInitialized;

		public void Initialize ()
		{
			if (!isInitialized) {
				if (forwardIndicator != null) {
					forwardFinalSpinIndicator = forwardIndicator.GetComponent<FinalSpinIndicator> ();
				}

				if (backwardIndicator != null) {
					backwardFinalSpinIndicator = backwardIndicator.GetComponent<FinalSpinIndicator> ();
				}

				if (transform.childCount != 0) {
					objectDot = transform.GetChild (0).gameObject;
				}
				isInitialized = true;
			}
		}

		void OnTriggerEnter (Collider col)
		{
			if (col.tag == "Player") {
				gameObject.SetActive (false);
			}
		}

		void Update ()
		{
			if (isDummy) {
				// Averages x and z and keeps its own y; with the forward at x 2 and the backward
				// at x 0, the dummy sits at x 1.
				positionInX = (forwardIndicator.transform.localPosition.x + backwardIndicator.transform.localPosition.x) / 2;
				positionInZ = (forwardIndicator.transform.localPosition.z + backwardIndicator.transform.localPosition.z) / 2;
				transform.localPosition = new Vector3 (positionInX, transform.localPosition.y, positionInZ);
			}
		}

		public void Deactivate ()
		{
			if (backwardFinalSpinIndicator != null) {
				// Relies on the backward neighbor having been initialized so that its objectDot is
				// set.
				backwardFinalSpinIndicator.objectDot.SetActive (false);
			}
			if (objectDot != null) {
				objectDot.SetActive (false);
			}
		}

		public void Activate ()
		{
			if (backwardFinalSpinIndicator != null) {
				backwardFinalSpinIndicator.objectDot.SetActive (true);
			}
			if (objectDot != null) {
				objectDot.SetActive (true);
			}
		}
	}
}
