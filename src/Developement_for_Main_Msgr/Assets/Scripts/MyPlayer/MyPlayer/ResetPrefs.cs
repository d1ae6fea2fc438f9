/*
 * A component that does nothing when attached: both its Start and Update bodies are empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetPrefs : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
