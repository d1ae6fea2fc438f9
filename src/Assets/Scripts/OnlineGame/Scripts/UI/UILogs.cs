/*
 * Shows the latest log message in one Text, through a static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILogs : MonoBehaviour 
{
	public static UILogs instance;

	public Text logMessage;

	void Start () {
		instance = this;
	}


	public void Log (string message) {
		logMessage.text = message;
	}

}
