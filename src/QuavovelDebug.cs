/*
 * Static wrapper that passes a message unchanged to Unity's Debug.Log.
 */
using UnityEngine;


public class QuavovelDebug {

	public QuavovelDebug()
	{}

	public static void Log(string message)
	{
		Debug.Log(message);
	}

}
