using Com.Quavovel.Bowling.Gameplay;
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	//Disable IDE warning for unused code, was generating warnings
#pragma warning disable 0169

	public class TriggerDetector : MonoBehaviour
	{
		public Pin pinScript;

		private void OnTriggerEnter(Collider col)
		{
			// Only colliders tagged Player start the pin sound; other triggers are ignored.
			if (col.tag == "Player")
			{
                pinScript.pinAudioSource.Play();
			}
		}
	}
}
