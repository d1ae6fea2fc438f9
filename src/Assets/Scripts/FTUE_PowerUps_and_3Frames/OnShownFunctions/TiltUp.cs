using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI.ClassObjectsGameUIModel;
using Com.Quavovel.Bowling.GameUI.ShopMenuUISnippets;
using Com.Quavovel.Bowling.Api;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityEngine;
using Com.Quavovel.Bowling.GameUI.StoryModeSnippet;

/// <summary>
/// This script is for enabling tilt feature.Called by the <see cref="ToolTTCTweener">ToolTTCTweener</see>
/// script for the ToolTTC animation game Object.
/// </summary>
public class TiltUp : MonoBehaviour
{
    // Variables

    #region Public Variables

    public TweenPosition toastTweenPosition; // holds ref. of Toast Transition Tween
    public TweenPosition toastTTCTweenPosition; // holds ref. of Tooltip TTC Transition Tween
    public static TiltUp instance; // holds ref. of TiltUp

    public float tiltStopWaitTime; // holds time for which player has to wait before tilt appears.
    public TweenRotation phoneTweenRotationToLet; // holds ref. of TweenRotation
    public TweenRotation phoneTweenRotationToRight; // holds ref. of TweenRotation
    public bool tiltToLeft; // check if player has beeb tilt left

    public GameObject continueButton; // holds ref. of continue button game object
    [SerializeField]
    public Text TiltUpUpToastMessage; // holds ref. of toast tilt up message

    #endregion


    private void Awake()
    {
        // Static reference to the most recently awakened TiltUp; a later instance replaces it.
        instance = this;
        // Reads CanvasFTUE.instance, so CanvasFTUE must already have set its instance before this
        // Awake runs.
        TiltUpUpToastMessage.text = CanvasFTUE.instance.tilt_up_ToastMessage;
    }

    // Use this for initialization
    void Start()
    {
        continueButton.SetActive(false);
        StartCoroutine(WaitAndEaseIn());
    }

    /// <summary>
    /// Waits for sec and transition toast from right
    /// </summary>
    /// <returns>The and ease in.</returns>
    private IEnumerator WaitAndEaseIn()
    {
        // The total delay before the toast is tiltStopWaitTime plus 0.7s; for example, 2 gives
        // 2.7s.
        yield return new WaitForSeconds(tiltStopWaitTime);
        yield return new WaitForSeconds(.7f);
        // Audio is paused before the player controller is deactivated. ContinueAfterTilt
        // reactivates the controller before resuming audio.
        ClassReferencesGamePlayModel.instance.playerControllerScript.PauseAudio();
        ClassReferencesGamePlayModel.instance.playerControllerScript.gameObject.SetActive(false);
        FollowBall.instance.canFollow = false;
        toastTweenPosition.PlayForward();
        toastTweenPosition.gameObject.SetActive(true);
        ShowTiltPhone();
        // After 3s the tilt step completes by itself, without the continue button.
        yield return new WaitForSeconds(3f);

        CanvasFTUE.instance.buttonTilt.SetActive(false);
        CanvasFTUE.instance.doneTilt.SetActive(true);
        ContinueAfterTilt();
    }

    public void ContinueAfterTilt()
    {

        toastTweenPosition.gameObject.SetActive(false);
        toastTTCTweenPosition.gameObject.SetActive(false);
        phoneTweenRotationToRight.gameObject.SetActive(false);
        phoneTweenRotationToLet.gameObject.SetActive(false);
        FollowBall.instance.canFollow = true;

        ClassReferencesGamePlayModel.instance.playerControllerScript.gameObject.SetActive(true);
        ClassReferencesGamePlayModel.instance.playerControllerScript.PlayAudio();

        // Moves the tutorial on to the first shot once the tilt step is closed.
        FTUEController.instance.ftueState = FTUEController.FTUE_STATE.First_Shot;
        continueButton.SetActive(false);

    }
    public void OnTiltUpShown()
    {
        try
        {
            CanvasFTUE.instance.buttonSetAngle.SetActive(false);
            CanvasFTUE.instance.buttonSetPosition.SetActive(false);
            // The pause button is shown only when the FTUE stat is not 1. ShowTiltPhone logs
            // analytics only when it is 1.
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
            {
                ClassReferencesUIModel.instance.gamePlayUIScript.pauseButton.SetActive(true);
            }
        }
        catch (Exception e)
        {
            // Failures are only logged. Buttons hidden before the throw stay hidden.
            Debug.Log(e);
        }
    }

    // Tween End - called from the editor
    public void OnToastTransitionCompleted()
    {
    }

    public void ShowTiltPhone()
    {
        Debug.Log("ShowTiltPhone");

        phoneTweenRotationToRight.gameObject.SetActive(false);

        // The phone swings from -15 to 15 degrees about Z, 30 degrees in all.
        phoneTweenRotationToLet.from = new Vector3(0, 0, -15f);
        phoneTweenRotationToLet.to = new Vector3(0, 0, 15f);
        phoneTweenRotationToLet.gameObject.SetActive(true);
        phoneTweenRotationToLet.PlayForward();
        if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE==1)
        {
            DashboardManager.Instance.AnalyticsScreenEvent("TILT TUTORIAL");
            // The analytics singleton may be absent, so the screen log is skipped when it is null.
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("TILT TUTORIAL");
            }
        }
    }

}
