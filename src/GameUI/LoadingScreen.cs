/*
 * Keeps one loading overlay alive across scene loads, showing a message with a cycling dot
 * animation. Show and hide each stop the other's pending coroutine first, so a hide queued just
 * before a show cannot blank the new message. Hiding waits one second before clearing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
namespace Com.Quavovel.Bowling.GameUI
{
    public class LoadingScreen : MonoBehaviour
    {
		public Text loadingMessage;
		public static LoadingScreen instance;

		public GameObject loadingAnimation;
		public Text dots;
		public float dotAnimationSpeed;

		/// <summary>
		/// Every copy starts hidden; any copy after the first is destroyed at once.
		/// </summary>
		void Awake()
		{
			OffLoading ();
			if (instance == null) {
				instance = this;
				DontDestroyOnLoad (gameObject);
			} else {
				DestroyImmediate (gameObject);
			}
		}
		public void ShowLoading(string thisLoadingMessage)
		{
			Debug.Log ("Show Loading");
			loadingMessage.text = thisLoadingMessage;
			loadingAnimation.SetActive (true);
			StopCoroutine ("WaitAndHide");
			StopCoroutine ("DotAnimation");
			StartCoroutine ("DotAnimation");
		}

		public void HideLoading()
		{
			Debug.Log ("Hide Loading");
			StopCoroutine ("DotAnimation");
			StopCoroutine ("WaitAndHide");
			StartCoroutine ("WaitAndHide");

		}

		public void OffLoading()
		{
			loadingAnimation.SetActive (false);
			loadingMessage.text = string.Empty;
		}

		IEnumerator WaitAndHide()
		{
			yield return new WaitForSeconds (1);
			loadingAnimation.SetActive (false);
			loadingMessage.text = string.Empty;
		}
		IEnumerator DotAnimation()
		{
			// Loops until stopped, cycling through one, two and three dots every dotAnimationSpeed
			// seconds.
			while (true) {
				dots.text = ".";
				yield return new WaitForSeconds (dotAnimationSpeed);
				dots.text = "..";
				yield return new WaitForSeconds (dotAnimationSpeed);
				dots.text = "...";
				yield return new WaitForSeconds (dotAnimationSpeed);	
			}

		}


		public void ShowFade()
		{
		}
		public void HideFade()
		{
		}
    }
}
