/*
 * Runs the angle step of the tutorial. It keeps the ball locked until the player sets an angle,
 * then unlocks it and moves the controller to its last state. Awake blocks throwing and loads the
 * toast text from CanvasFTUE. Update blocks throwing again on every frame while canThrow is false,
 * so it overrides any other script that allows a throw. CanvasFTUE.SetAngle and RemoveTapAngle
 * pick between OnSetAngle and OnRemoveSetAngle by the controller state, and these are the only
 * methods that set canThrow.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using UnityEngine.UI;
using UnityEngine;
using System;

public class AngleUp : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. CanvasFTUE uses it to reach OnSetAngle and OnRemoveSetAngle.
    /// </summary>
    public static AngleUp instance;
    public GameObject hand;
    public GameObject blink;

    /// <summary>
    /// Starts false. Nothing here sets it back to false once a set-angle handler has run.
    /// </summary>
    private bool canThrow;
    public TweenPosition toastTweenPosition;
    /// <summary>
    /// Makes the button setup in OnAgnleShown run only on its first call.
    /// </summary>
    bool isPlayingForward;

    public Text AngleUpUpToastMessage;

    void Awake()
    {
        instance = this;

        ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = false;
        // Reads CanvasFTUE.instance, so CanvasFTUE's Awake must have run before this one.
        AngleUpUpToastMessage.text = CanvasFTUE.instance.angle_up_ToastMessage;
    }

    void Start()
    {
        CanvasFTUE.instance.buttonSetAngle.SetActive(false);
        CanvasFTUE.instance.buttonSetPosition.SetActive(false);
        ClassReferencesUIModel.instance.gamePlayUIScript.topPanel.SetActive(true);
    }

    public void OnAgnleShown()
    {
        if (!isPlayingForward)
        {
            isPlayingForward = true;
            // An exception from the dashboard data or a button is only logged, and the steps after
            // it are skipped.
            try
            {
                CanvasFTUE.instance.buttonSetAngle.SetActive(true);
                CanvasFTUE.instance.buttonSetPosition.SetActive(false);
                ClassReferencesUIModel.instance.canvasGamePlayScript.buttonSetAngle.SetActive(false);
                ClassReferencesUIModel.instance.canvasGamePlayScript.buttonSetPosition.SetActive(false);
                // The pause button is shown only when FTUE is not 1, the value CompletedUp treats
                // as the first run.
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
                {
                    ClassReferencesUIModel.instance.gamePlayUIScript.pauseButton.SetActive(true);
                }
            }
            catch (Exception ex)
            {
                Debug.Log(ex);

            }
        }
    }

    void Update()
    {
        // Runs on every frame, so a throw stays blocked until canThrow is set.
        if (!canThrow)
        {
            ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = false;
        }
    }

    public void OnSetAngle()
    {
        // After this, SetAngle no longer calls here, and RemoveTapAngle routes to
        // OnRemoveSetAngle.
        FTUEController.instance.ftueState = FTUEController.FTUE_STATE.Last_State;
        toastTweenPosition.PlayReverse();

        hand.SetActive(false);
        blink.SetActive(false);

        ClassReferencesUIModel.instance.canvasGamePlayScript.buttonSetAngle.SetActive(false);
        ClassReferencesUIModel.instance.canvasGamePlayScript.buttonSetPosition.SetActive(false);

        canThrow = true;
        ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = true;
        try
        {
            CanvasFTUE.instance.buttonSetAngle.SetActive(true);
            CanvasFTUE.instance.buttonSetPosition.SetActive(true);
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
            {
                ClassReferencesUIModel.instance.gamePlayUIScript.pauseButton.SetActive(true);
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex);

        }
        // Throwing is unlocked first, then the controller's no-interaction check is started.
        FTUEController.instance.CheckForNoInterAction(5);
    }

    /// <summary>
    /// Unlocks the same buttons and throwing as OnSetAngle, but keeps the state, hints and toast as
    /// they are.
    /// </summary>
    public void OnRemoveSetAngle()
    {
        try
        {
            CanvasFTUE.instance.buttonSetAngle.SetActive(true);
            CanvasFTUE.instance.buttonSetPosition.SetActive(true);
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
            {
                ClassReferencesUIModel.instance.gamePlayUIScript.pauseButton.SetActive(true);
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex);

        }
        canThrow = true;
        ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = true;
    }
}
