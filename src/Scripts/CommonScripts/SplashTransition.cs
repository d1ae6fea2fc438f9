/*
 * Plays the splash transition once per run. The static isLoaded flag lets only the first instance
 * to wake show the screen; later instances hide it at once. Start then runs StartInit. When
 * showing, StartInit waits animationStartDelay, enables the animator, waits animationTime and
 * hides the screen. On both paths it ends by setting GameReadyController.isSplashLoaded after one
 * more frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Data;

public class SplashTransition : MonoBehaviour
{
    public Animator splashAnimator;
    public static bool isLoaded;
    public bool isShowning;

    public GameObject splashTransitionScreen;
    public float animationStartDelay;
    public float animationTime;

    private void Awake()
    {
        // Disable the animator until the start delay has passed
        splashAnimator.enabled = false;

        // Check if the transition has already been shown
        if (isLoaded)
        {
            Debug.Log("Transition already Loaded");

            splashTransitionScreen.SetActive(false);
            isShowning = false;
        }
        else
        {
            splashTransitionScreen.SetActive(true);
            isLoaded = true;
            isShowning = true;
        }
    }
    void Start()
    {
        StopCoroutine("StartInit");
        StartCoroutine("StartInit");

    }
    IEnumerator StartInit()
    {
        
        if (isShowning)
        {
            yield return new WaitForSeconds(animationStartDelay);
            splashAnimator.enabled = true;
            yield return new WaitForSeconds(animationTime);
            splashTransitionScreen.SetActive(false);
        }

        yield return new WaitForEndOfFrame();

        GameReadyController.instance.isSplashLoaded = true;
    }

}
