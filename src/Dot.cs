/*
 * A component whose Start and Update callbacks are empty.
 */
using UnityEngine;

public class Dot : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
